/*
 * Holds a list of media items and a running total of their sizes in MB, kept in step by
 * AddMediaItem. The copy constructor and Clone build a new collection by adding each item's Clone
 * result, so the copy's total is summed again from those items.
 */
using System;
using System.Collections;

namespace SlingShotMusicPlugIn
{
    public class MediaItemCollectionDisplay : System.ICloneable
    {
        private ArrayList mediaItems = null;

        public ArrayList Items
        {
            get
            {
                // The list is created on first access, so Items never returns null.
                if (mediaItems == null)
                {
                    mediaItems = new ArrayList();
                }
                return mediaItems;
            }
        }

        private double totalSizeMB;

        public double TotalSizeMB
        {
            get { return totalSizeMB; }
        }

        public MediaItemCollectionDisplay()
        {
        }

        public MediaItemCollectionDisplay(MediaItemCollectionDisplay mediaCollection)
        {
            foreach (MediaItemDisplay mediaItem in mediaCollection.Items)
            {
                this.AddMediaItem((MediaItemDisplay)mediaItem.Clone());
            }
        }

        public void AddMediaItem(MediaItemDisplay mediaItem)
        {
            Items.Add(mediaItem);
            // Items added directly through Items.Add skip this sum, so TotalSizeMB counts only
            // items passed to this method.
            totalSizeMB += mediaItem.FileSizeMB;
        }

        #region ICloneable Members

        public object Clone()
        {
            return new MediaItemCollectionDisplay(this);
        }

        #endregion
    }

}
