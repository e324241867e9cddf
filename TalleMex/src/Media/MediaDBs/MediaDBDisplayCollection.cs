/*
 * Builds a list of MediaDBDisplay entries from a MediaDBCollection, either for every database or
 * only for those enabled for a given device profile. GetMediaDB then picks the first entry whose
 * supported media types overlap a requested flag set.
 */
using System.Collections;

using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media.IDS;

namespace TalleMex.Media.MediaDBs
{
	/// <summary>
	/// Summary description for MediaDBDisplayCollection.
	/// </summary>
	public class MediaDBDisplayCollection
	{
		public ArrayList MediaDBs
		{
			get 
			{ 
				if (mediaDBs == null)
				{
					mediaDBs = new ArrayList();
				}

				return mediaDBs; 
			}
		}

		private ArrayList mediaDBs = null;

		public MediaDBDisplayCollection()
		{}

		public MediaDBDisplayCollection(MediaDBCollection mediaDBCollection)
		{
			foreach (MediaDBGeneric mediaDB in mediaDBCollection.MediaDBs)
			{
				AddMediaDBDisplay(new MediaDBDisplay(mediaDB));
			}
		}

		public MediaDBDisplayCollection(MediaDBCollection mediaDBCollection, DeviceProfileId profileId)
		{
			foreach (MediaDBGeneric mediaDB in mediaDBCollection.MediaDBs)
			{
				// Databases not enabled for this profile are left out, so the list can be shorter
				// than the source collection.
				if (mediaDB.isEnabledForProfile(profileId))
				{
					AddMediaDBDisplay(new MediaDBDisplay(mediaDB));
				}
			}
		}

		public void AddMediaDBDisplay(MediaDBDisplay mediaDBDisplay)
		{
			MediaDBs.Add(mediaDBDisplay);
		}

		public MediaDBDisplay GetMediaDB(MediaTypeFlags mediaType)
		{
			foreach (MediaDBDisplay mediaDBDisplay in MediaDBs)
			{
				// Any shared bit is enough: asking for Contacts combined with another type matches
				// a database that supports only Contacts.
				if ((mediaDBDisplay.supportedMediaTypes & mediaType) != MediaTypeFlags.none)
				{
					return mediaDBDisplay;
				}
			}

			// Null when no entry shares a bit with mediaType.
			return null;
		}
	}
}
