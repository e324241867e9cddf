/*
 * Holds one media list's sync preference: its complete id, a sync choice and a private table of
 * check states keyed by media type. The table can only be reached through SetCheckState and
 * GetCheckState. Setting a state works out the choice again from all stored states, while the
 * userChoice setter and the constructors set the choice without touching the table. Serialize and
 * the Serializer constructor share one layout: the id, the choice as an int, the entry count, then
 * a key int and a state int for each entry.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TalleMex.Util;
using TalleMex.Media;
using TalleMex.Engine.MediaLists;

namespace TalleMex.Engine.DeviceProfiles.Preferences
{
	/// <summary>
	///		 This class is the list preference
	/// </summary>
	public class MediaListPref : IALTSerializable
	{
		CompleteMediaListId m_completeId;
		UserChoice m_userChoice;
		SortedList m_checkStateList;

		/// <summary>
		/// Created on first use, so a pref that never had a state set serializes a count of zero.
		/// </summary>
		private SortedList checkStateList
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
		
		public CompleteMediaListId completeId
		{
			get
			{
				return m_completeId;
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

            // Reset first so the loop can only raise the choice: one state that is not Unchecked,
            // either Checked or Indeterminate, makes the list selectedToSync.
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

			// A type with no entry comes back as null and is reported as Unchecked.
			Object aCheckState = this.checkStateList[mediaType];
			if (aCheckState != null)
			{
				cs = (CheckState)aCheckState;
			}

			return cs;
		}

		public MediaListPref(CompleteMediaListId _completeId, UserChoice _userChoice)
		{
			m_completeId = _completeId;
			m_userChoice = _userChoice;
		}

        public MediaListPref(CompleteMediaListId _completeId)
            : this(_completeId, UserChoice.notSelectedToSync)
        {

        }

		public CompleteMediaListId ID
		{
			get
			{
				return this.m_completeId;
			}
		}

		public UserChoice UserChoice
		{
			get
			{
				return m_userChoice;
			}
		}

		public MediaListPref(Serializer serializer)
		{
			m_completeId = (CompleteMediaListId)serializer.Deserialize();
			m_userChoice = (UserChoice)serializer.reader.ReadInt32();
			int count = serializer.reader.ReadInt32();
			while (count > 0)
			{
				MediaTypeFlags mediatype = (MediaTypeFlags)serializer.reader.ReadInt32();
				CheckState state = (CheckState) serializer.reader.ReadInt32();

				// Add throws if the stream repeats a media type.
				this.checkStateList.Add(mediatype,state);
				--count;
			}
		}

		public void Serialize(Serializer serializer)
		{
			serializer.Serialize(this.m_completeId);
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
