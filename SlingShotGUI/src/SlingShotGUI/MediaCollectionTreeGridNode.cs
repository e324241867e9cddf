/*
 * Tree grid node holding a media collection as its value, with its expander shown. It builds a
 * combined database and collection id only when the collection has a parent database.
 */
using TalleMex.Engine.MediaLists;
using TalleMex.Media;

namespace SlingShotGUI
{
	public class MediaCollectionTreeGridNode : TreeContainer.Item
	{
		private CompleteMediaListId completeId;
		public CompleteMediaListId CompleteId
		{
			get
			{
				return completeId;
			}
		}

		public MediaCollectionTreeGridNode(MediaCollection mediaCollection) : base()
		{
			base.Data.Value=mediaCollection;
			base.Data.ExpandedVisible=true;
			// Without a parent database, CompleteId stays null, and MediaItemTreeGridNode's first
			// constructor then leaves its item id null too.
			if (mediaCollection.parentMediaDB!=null)
			{
				completeId = new CompleteMediaListId(mediaCollection.parentMediaDB.ID, mediaCollection.ID);
			}
		}
	}
}
