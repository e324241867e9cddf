using System;

namespace SlingShotMusicPlugIn.CheckBoxList
{
    public delegate void SelectdItemChangeHandler(object sender, SelectdItemChangeEventArgs arg);

    /// <summary>
    /// The song that became the selected row.
    /// </summary>
    public class SelectdItemChangeEventArgs : EventArgs
    {
        public MediaItemDisplay item;

        public SelectdItemChangeEventArgs(MediaItemDisplay item)
        {
            this.item = item;
        }
    }
}
