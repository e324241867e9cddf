using System;
using System.Drawing;

namespace VelraLor.Preview.CustomControls
{
    /// <summary>
    /// This control representate simple file folder
    /// </summary>
    public class FolderPreview : CustomControl
    {
        /// <summary>
        /// Stores all PhotoPreview Item located on folder
        /// </summary>
        private System.Collections.ArrayList _photoItems;
        /// <summary>
        /// Calculate current control size
        /// </summary>
        private void CalculateTrueSize()
        {
            // Allows one row per 6 items plus a spare row; each row is 109 high and 10 is added
            // for padding, so 14 items give (2 + 1) * 109 + 10 = 337.
            int height = ((_photoItems.Count / 6) + 1) * 109 + 10;
            int width = 738;

            this.Size = new Size(width, height);
        }

        /// <summary>
        /// Correct PhotoPreview positions
        /// </summary>
        private void SetUpItemsPosition()
        {
            // X comes from the _location field but Y from the Location property; both are offset
            // by the 5 pixel margin.
            System.Drawing.Point firstItem = new Point(_location.X + 5, this.Location.Y + 5);
            PhotoPreview item;
            byte n = 0;
            for (int i = 0; i < _photoItems.Count; i++)
            {
                item = (PhotoPreview)_photoItems[i];
                // Wraps after 6 items per row, matching the row count used by CalculateTrueSize.
                if (n >= 6)
                {
                    n = 0;
                    // The row step uses the height of the item that starts the new row, so items
                    // are assumed to share one size.
                    firstItem.Y += item.Size.Height + 5;
                    firstItem.X = _location.X + 5;
                }
                item.Location = firstItem;
                firstItem.X += item.Size.Width + 5;
                n++;
            }
            // Size is recalculated after every layout, so adding an item or moving the folder both
            // resize it.
            CalculateTrueSize();
        }

        /// <summary>
        /// Add new PhotoPreview Item on Folder
        /// </summary>
        /// <param name="item"></param>
        public void AddPhotoItem(PhotoPreview item)
        {
            // Parent is set before the item is placed, so the item is already attached when
            // SetUpItemsPosition sets its location.
            item.Parent = this;

            _photoItems.Add(item);
            SetUpItemsPosition();
        }

        /// <summary>
        /// Processes mouse move
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>true if need redrawing</returns>
        public bool ProcessMouseMove(System.Drawing.Point mousePosition)
        {
            for (int i = 0; i < _photoItems.Count; i++)
            {
                PhotoPreview item = (PhotoPreview)_photoItems[i];
                // Stops at the first item that reports a change, so items later in the list are
                // not updated on that move.
                if (item.ProcessMouseMove(mousePosition))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Process mouse click
        /// </summary>
        /// <param name="mousePosition">mouse position</param>
        /// <returns>true if need repatining</returns>
        public bool ProcessMouseClick(System.Drawing.Point mousePosition)
        {
            for (int i = 0; i < _photoItems.Count; i++)
            {
                PhotoPreview item = (PhotoPreview)_photoItems[i];
                // Only the first item that takes the click is handled; the others never see it.
                if (item.ProcessMouseClick(mousePosition))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Executes painting
        /// </summary>
        public override void Paint()
        {
            // The folder area is cleared to black first, so items painted afterwards sit on top of
            // it.
            _utilite.Graphics.FillRectangle(Brushes.Black, _location.X, Location.Y, Size.Width, Size.Height);
            for (int i = 0; i < _photoItems.Count; i++)
                ((PhotoPreview)_photoItems[i]).Paint();
        }

        /// <summary>
        /// Correct items position if location is changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void FolderPreview_LocationChanged(object sender, EventArgs e)
        {
            SetUpItemsPosition();
        }
    }

}
