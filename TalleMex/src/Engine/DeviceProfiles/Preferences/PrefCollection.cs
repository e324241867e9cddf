/*
 * Groups a profile's sync preferences into three sorted tables, one each for lists, items and
 * media databases. Each table is keyed by the pref's own id and is created the first time it is
 * accessed. The add methods insert a pref only when the pref and its id are non-null and the id is
 * not already present, and they return whether it was added. The update methods change one media
 * type's check state on a list or database pref, creating the pref if none is stored, and let that
 * pref work out its sync choice again. Serialize and the Serializer constructor use one layout:
 * lists, then items, then databases, each as a count followed by its prefs.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TalleMex.Util;
using TalleMex.Engine.MediaItems;
using TalleMex.Engine.MediaLists;
using TalleMex.Media;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.DeviceProfiles.Preferences
{
	/// <summary>
	/// This class stores the user's sync preferences
	/// </summary>
	public class PrefCollection : IALTSerializable
	{
		SortedList m_itemPrefs;
		SortedList m_listPrefs;
		SortedList m_dbPrefs;
		public PrefCollection()
		{
		}

		public SortedList itemPrefs
		{
			get
			{
				if (m_itemPrefs == null)
				{
					m_itemPrefs = new SortedList();
				}
				return m_itemPrefs;
			}
		}

		public SortedList listPrefs
		{
			get
			{
				if (m_listPrefs == null)
				{
					m_listPrefs = new SortedList();
				}
				return m_listPrefs;
			}
		}

		public SortedList dbPrefs
		{
			get
			{
				if (m_dbPrefs == null)
				{
					m_dbPrefs = new SortedList();
				}
				return m_dbPrefs;
			}
		}

		public bool addListPref(MediaListPref mediaListPref)
		{
			bool result = false;

			if (mediaListPref == null || mediaListPref.completeId == null)
			return result;

			// IndexOfKey returns -1 for an absent id, so an existing pref is left in place and the
			// method returns false instead of Add throwing on the duplicate.
			int pos = this.listPrefs.IndexOfKey(mediaListPref.completeId);
			if (pos == -1)
			{
				listPrefs.Add(mediaListPref.completeId,mediaListPref);
				result = true;
			}

			return result;
		}

		public bool addItemPref(MediaItemPref mediaItemPref)
		{
			bool result = false;
			if (mediaItemPref == null || mediaItemPref.completeId == null)
				return result;

			int pos = this.itemPrefs.IndexOfKey(mediaItemPref.completeId);
			if (pos == -1)
			{
				itemPrefs.Add(mediaItemPref.completeId,mediaItemPref);
				result = true;
			}

			return result;
		}

		public bool addDBPref(MediaDBPref mediaDBPref)
		{
			bool result = false;
			if (mediaDBPref == null || mediaDBPref.mediaDBId == null)
				return result;

			int pos = this.dbPrefs.IndexOfKey(mediaDBPref.mediaDBId);
			if (pos == -1)
			{
				dbPrefs.Add(mediaDBPref.mediaDBId,mediaDBPref);
				result = true;
			}

			return result;
		}

		public void updateDBCheckState(MediaDBId mediaDBId,CheckState checkState,MediaTypeFlags mediaType)
		{
			MediaDBPref pref = this.dbPrefs[mediaDBId] as MediaDBPref;
			if (pref == null) //we should NOT get here
			{
				// A pref created here starts as not selected; SetCheckState below then sets its
				// choice from this single state.
				pref = new MediaDBPref(mediaDBId);
				this.dbPrefs.Add(mediaDBId,pref);
			}
			
			pref.SetCheckState(mediaType,checkState);
		}


		public void updateListCheckState(CompleteMediaListId completeId,CheckState checkState,MediaTypeFlags mediaType)
		{
			MediaListPref pref = this.listPrefs[completeId] as MediaListPref;
			if (pref== null) //we should NOT get here
			{
				pref = new MediaListPref(completeId);
				this.listPrefs.Add(completeId,pref);
			}
			pref.SetCheckState(mediaType,checkState);
		}

		public PrefCollection(Serializer serializer)
		{

			// The sections must be read in the same order Serialize writes them, and a repeated id
			// within a section makes Add throw.
			int count = serializer.reader.ReadInt32();
			while (count > 0)
			{
				MediaListPref list = (MediaListPref)serializer.Deserialize();
				listPrefs.Add(list.completeId,list);
				--count;
			}

			count = serializer.reader.ReadInt32();
			while (count > 0)
			{
				MediaItemPref item = (MediaItemPref)serializer.Deserialize();
				itemPrefs.Add(item.completeId,item);
				--count;
			}

			count = serializer.reader.ReadInt32();
			while (count > 0)
			{
				MediaDBPref db = (MediaDBPref)serializer.Deserialize();
				dbPrefs.Add(db.mediaDBId,db);
				--count;
			}
		}

		public void Serialize(Serializer serializer)
		{
			// Each section is written in key order, because the Values of a SortedList follow its
			// sorted keys.
			serializer.writer.Write(this.listPrefs.Count);
			foreach (MediaListPref pref in this.listPrefs.Values)
			{
				serializer.Serialize(pref);
			}

			serializer.writer.Write(this.itemPrefs.Count);
			foreach (MediaItemPref pref in this.itemPrefs.Values)
			{
				serializer.Serialize(pref);
			}

			serializer.writer.Write(this.dbPrefs.Count);
			foreach (MediaDBPref pref in this.dbPrefs.Values)
			{
				serializer.Serialize(pref);
			}

		}

	}


}
