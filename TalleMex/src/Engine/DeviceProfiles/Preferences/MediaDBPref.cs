/*
 * Holds one media database's sync preference: its id, a sync choice and a table of check states
 * keyed by media type. SetCheckState stores a state and then works out the choice again from the
 * whole table. The userChoice setter and the two-argument constructor set the choice directly and
 * leave the table alone. Serialize and the Serializer constructor share one layout: the id, the
 * choice as an int, the entry count, then a key int and a state int for each entry.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using TalleMex.Util;
using TalleMex.Media;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.DeviceProfiles.Preferences
{
	/// <summary>
	///		 This class is the Media Database preference
	/// </summary>
	public class MediaDBPref : IALTSerializable
	{
		private MediaDBId m_mediaDBId;
		private UserChoice m_userChoice;
		/// <summary>
		/// Created on first use by checkStateList; because the list is sorted, entries are
		/// serialized in key order.
		/// </summary>
		private SortedList m_checkStateList;

		public SortedList checkStateList
		{
			get
			{
				if (m_checkStateList == null)
				{
					m_checkStateList = new SortedList();
				}
				return m_checkStateList;
			}
		}

		public MediaDBId mediaDBId
		{
			get
			{
				return m_mediaDBId;
			}
		}

		public UserChoice userChoice
		{
			get
			{
				return m_userChoice;
			}
			set
			{
				this.m_userChoice = value;
			}
		}

		public void SetCheckState(MediaTypeFlags mediaType,CheckState state)
		{
			if (checkStateList.ContainsKey(mediaType))
			{
				checkStateList[mediaType] = state;
			}
			else
			{
				checkStateList.Add(mediaType,state);
			}

			// Any state other than Unchecked counts as selected: with one type Unchecked and
			// another Indeterminate the result is selectedToSync, and only a table where every
			// state is Unchecked gives notSelectedToSync.
			this.m_userChoice = UserChoice.notSelectedToSync;
			foreach (CheckState aState in this.checkStateList.Values)
			{
				if (aState != CheckState.Unchecked)
				{
                    this.m_userChoice = UserChoice.selectedToSync;
				}
			}

		}

		public CheckState GetCheckState(MediaTypeFlags mediaType)
		{
			CheckState cs = CheckState.Unchecked;

			// The indexer yields null for a type that was never set, and that is reported as
			// Unchecked.
			Object aCheckState = this.checkStateList[mediaType];
			if (aCheckState != null)
			{
				cs = (CheckState)aCheckState;
			}

			return cs;
		}

		public MediaDBPref(MediaDBId _mediaDBId,UserChoice _userChoice)
		{
			m_mediaDBId = _mediaDBId;
			m_userChoice = _userChoice;
		}

		public MediaDBPref(MediaDBId _mediaDBId)
		{
			m_mediaDBId = _mediaDBId; 
			m_userChoice = UserChoice.notSelectedToSync;
		}

		public MediaDBPref(Serializer serializer)
		{
			m_mediaDBId = (MediaDBId)serializer.Deserialize();
			m_userChoice = (UserChoice)serializer.reader.ReadInt32();
			int count = serializer.reader.ReadInt32();
			while (count > 0)
			{
				MediaTypeFlags mediatype = (MediaTypeFlags)serializer.reader.ReadInt32();
				CheckState state = (CheckState) serializer.reader.ReadInt32();

				this.checkStateList.Add(mediatype,state);
				--count;
			}
		}

		public void Serialize(Serializer serializer)
		{
			serializer.Serialize(this.m_mediaDBId);
			serializer.writer.Write((int)this.m_userChoice);
			serializer.writer.Write(this.checkStateList.Count);
			foreach (DictionaryEntry pair in this.checkStateList)
			{
				serializer.writer.Write((int)pair.Key);
				serializer.writer.Write((int)pair.Value);
			}
			
		}
	}
}
