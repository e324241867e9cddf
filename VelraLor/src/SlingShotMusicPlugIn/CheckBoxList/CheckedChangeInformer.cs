using System;
using System.Collections;

namespace SlingShotMusicPlugIn.CheckBoxList
{
    public delegate void CheckedChangeHandler(object sender, CheckedChangeEventArgs args);

    /// <summary>
    /// The songs checked after a change of the list.
    /// </summary>
    public class CheckedChangeEventArgs : EventArgs
    {
        private IList mediaItemList;

        public CheckedChangeEventArgs(IList mediaItemList)
        {
            this.mediaItemList = mediaItemList;
        }

        public IList MediaItemList
        {
            get { return mediaItemList; }
        }
    }

    /// <summary>
    /// Tells the listeners of a check-box list which of its songs are checked, whenever a check
    /// changes.
    /// </summary>
    public class CheckedChangeInformer
    {
        private TalvetraCheckBoxList list;

        public event CheckedChangeHandler CheckedChangeEvent;

        public CheckedChangeInformer(TalvetraCheckBoxList list)
        {
            this.list = list;
        }

        public void Inform()
        {
            if (CheckedChangeEvent != null)
            {
                ArrayList checkedItems = new ArrayList();
                for (int i = 0; i < list.Count; i++)
                {
                    if (list.GetItemChecked(i))
                    {
                        checkedItems.Add(list[i]);
                    }
                }
                CheckedChangeEvent(list, new CheckedChangeEventArgs(checkedItems));
            }
        }
    }
}
