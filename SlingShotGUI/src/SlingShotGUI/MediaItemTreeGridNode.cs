/*
 * Tree grid node for one media item, showing the item's display name. It keeps a complete id,
 * either built from the parent collection node's id or passed in directly. It also stores the file
 * size read once at construction, so later file changes are not reflected.
 */
using TalleMex.Engine.MediaItems;
using TalleMex.Media;

namespace SlingShotGUI
{
	public class MediaItemTreeGridNode : TreeContainer.Item
	{
		private CompleteMediaItemId completeId;
		public CompleteMediaItemId CompleteId
		{
			get
			{
				return completeId;
			}
		}

		private long size;

		public double SizeMB
		{
			get
			{
				// Converts bytes to binary megabytes; for example, 5,242,880 bytes gives 5.0.
				return (size)/1048576.0;
			}
		}

		public long Size
		{
			get
			{
				return size;
			}
		}

		public MediaItemTreeGridNode(MediaCollectionItem mediaCollectionItem, MediaCollectionTreeGridNode parentMediaCollectionNode) : base()
		{
			base.Data.Value=mediaCollectionItem;
			base.Data.Text=mediaCollectionItem.displayName;
			// The id stays null when there is no parent node or the parent has no complete id.
			if (parentMediaCollectionNode!=null && parentMediaCollectionNode.CompleteId!=null)
			{
				completeId = new CompleteMediaItemId(parentMediaCollectionNode.CompleteId, mediaCollectionItem.ID);
			}			
			FileProperties fi = mediaCollectionItem.location.getFileInfo();
			// When getFileInfo returns null, the size stays 0, so Size and SizeMB report zero.
			if (fi!=null)
			{
				size=fi.Size;
			}
		}

		public MediaItemTreeGridNode(MediaCollectionItem mediaCollectionItem, CompleteMediaItemId completeId) : base()
		{
			base.Data.Value=mediaCollectionItem;
			base.Data.Text=mediaCollectionItem.displayName;
			this.completeId=completeId;		
			FileProperties fi = mediaCollectionItem.location.getFileInfo();
			if (fi!=null)
			{
				size=fi.Size;
			}
		}
	}
}
