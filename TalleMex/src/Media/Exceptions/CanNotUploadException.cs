/*
 * Signals that a media item could not be uploaded and carries that item. ToString appends the
 * item's display name after the base exception text, or 'null' when no item was given.
 */
using System;
using TalleMex.DeviceManager;

namespace TalleMex.Media.Exceptions
{
    public class CanNotUploadException: ApplicationException
	{
        private MediaCollectionItemDisplay m_item;
        public MediaCollectionItemDisplay item
        {
            get
            {
                return m_item;
            }
        }
        public CanNotUploadException(MediaCollectionItemDisplay _item)
        {
            m_item = _item;
        }
        public override string ToString()
        {
            String ret = String.Format("{0}.\nItem: {1}.", base.ToString(), m_item != null? m_item.displayName : "null");
            return ret;
        }
    }
}
