/*
 * Records one media item's sync preference: its complete id, the user's choice, its media type and
 * its size in bytes. The Serializer constructor reads the fields back in the order Serialize
 * writes them: the id through the serializer, then the choice and the type as ints, and the size
 * as a 64-bit value.
 */
using System;
using TalleMex.Util;
using TalleMex.Media;
using TalleMex.Engine.MediaLists;
using TalleMex.Engine.MediaItems;

namespace TalleMex.Engine.DeviceProfiles.Preferences
{
	/// <summary>
	///		 This class is the Media Item preference
	/// </summary>
	public class MediaItemPref : IALTSerializable
	{
		private CompleteMediaItemId m_completeId;
		private UserChoice m_userChoice;
		private MediaTypeFlags m_mediaType;
		private Int64 m_size;

		public CompleteMediaItemId completeId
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

		public MediaTypeFlags mediaType
		{
			get
			{
				return m_mediaType;
			}
		}

		public Int64 size
		{
			get
			{
				return m_size;
			}
		}

		public double sizeMB
		{
			get
			{
                // Divides the byte count by 1048576 as a double, so 5,242,880 bytes gives 5.0 and
                // 1,572,864 bytes gives 1.5.
                return m_size / (1024 * 1024 * 1.0);
			}
		}

        public MediaItemPref(CompleteMediaItemId completeId, UserChoice userChoice, MediaTypeFlags mediaType,Int64 size)
		{
			m_completeId = completeId;
			m_userChoice = userChoice;
			m_mediaType = mediaType;
			m_size = size;
		}

		/// <summary>
		/// An item starts as not selected to sync unless a choice is passed in.
		/// </summary>
		public MediaItemPref(CompleteMediaItemId completeId, MediaTypeFlags mediaType,Int64 size)
			:this(completeId,UserChoice.notSelectedToSync,mediaType,size)
		{
			
		}

        /// <summary>
        /// Returns the same value as completeId; UserChoice below likewise returns the same value
        /// as userChoice but has no setter.
        /// </summary>
        public CompleteMediaItemId ID
		{
			get
			{
				return m_completeId;
			}
		}

		public UserChoice UserChoice
		{
			get
			{
				return m_userChoice;
			}
		}

		public MediaItemPref(Serializer serializer)
		{
			m_completeId = (CompleteMediaItemId)serializer.Deserialize();
			m_userChoice = (UserChoice)serializer.reader.ReadInt32();
			m_mediaType = (MediaTypeFlags)serializer.reader.ReadInt32();
			m_size = serializer.reader.ReadInt64();
		}

		public void Serialize(Serializer serializer)
		{
			serializer.Serialize(this.m_completeId);
			serializer.writer.Write((int)m_userChoice);
			serializer.writer.Write((int)m_mediaType);
			serializer.writer.Write(m_size);
		}
	}
}
