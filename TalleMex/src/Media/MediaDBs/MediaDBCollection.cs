/*
 * Keeps an ordered list of media databases and finds them by ID through CompareTo. Lookups and
 * removal scan the list from the front, so the first database with a matching ID wins. Clone gives
 * a new list that holds the same database objects.
 */
using System;
using System.Collections;

using TalleMex.Media.IDS;

namespace TalleMex.Media.MediaDBs
{
	public class MediaDBCollection : ICloneable
	{
		public ArrayList MediaDBs
		{
			get 
			{ 
				// The list is created on first access, so every member can use MediaDBs without a
				// null check.
				if (mediaDBs == null)
				{
					mediaDBs = new ArrayList();
				}

				return mediaDBs; 
			}
		}
		
		private ArrayList mediaDBs = null;
		
		public MediaDBCollection()
		{
		}

		/// <summary>
		/// Duplicates are not checked; the same database or ID can be added twice.
		/// </summary>
		public void AddMediaDB(MediaDBGeneric mediaDB)
		{
			MediaDBs.Add(mediaDB);
		}

		public void RemoveMediaDB(MediaDBGeneric mediaDB)
		{
			// Removal goes by ID, not by reference, so a different object with the same ID removes
			// the first stored match; an unknown ID is ignored.
			int mediaDBIndex = GetMediaDBIndex(mediaDB.ID);
			if (mediaDBIndex != -1)
			{
				MediaDBs.RemoveAt(mediaDBIndex);
			}
		}

		public MediaDBGeneric GetMediaDB(MediaDBId mediaDBId)
		{
			MediaDBGeneric resultingMediaDB = null;

			foreach (MediaDBGeneric mediaDB in MediaDBs)
			{
				if (mediaDB.ID.CompareTo(mediaDBId) == 0)
				{
					resultingMediaDB = mediaDB;
					break;
				}
			}

			// Null when no database's ID compares equal.
			return resultingMediaDB;
		}

		public int GetMediaDBIndex(MediaDBId mediaDBId)
		{
			int resultingIndex = -1;

			for (int mediaDBsIndex = 0; mediaDBsIndex < MediaDBs.Count; mediaDBsIndex++)
			{
				// Reading the field directly is fine here because the MediaDBs call in the loop
				// condition has already created the list.
				MediaDBGeneric mediaDB = (MediaDBGeneric)mediaDBs[mediaDBsIndex];
				if (mediaDB.ID.CompareTo(mediaDBId) == 0)
				{
					resultingIndex = mediaDBsIndex;
					break;
				}
			}

			return resultingIndex;
		}

		public bool IsEmpty()
		{
			return (MediaDBs.Count == 0);
		}

		#region ICloneable Members

		public Object Clone()
		{
			MediaDBCollection mediaDBCollection = new MediaDBCollection();
			// ArrayList.Clone is shallow: the copy has its own list, but both collections share
			// the same database objects.
			mediaDBCollection.mediaDBs = (ArrayList)this.MediaDBs.Clone();

			return mediaDBCollection;
		}

		#endregion
	}
}
