using System;
using System.Collections;

using TalleMex.Media;
using TalleMex.Media.IDS;

namespace TalleMex.Util.CustomData
{
	/// <summary>
	/// What the GUI keeps with a profile: the target media DB chosen for each media type. It is
	/// saved through the engine's Serializer, which finds types by name in this assembly.
	/// </summary>
	public class ProfileCustomData : IALTSerializable
	{
		private ProfileCustomDataCollection m_targetData = new ProfileCustomDataCollection();

		public ProfileCustomData()
		{
		}

		public ProfileCustomData(Serializer serializer)
		{
			int count = serializer.reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				m_targetData.Items.Add(new ProfileCustomDataCollectionItem(serializer));
			}
		}

		public ProfileCustomDataCollection TargetData
		{
			get { return m_targetData; }
		}

		public void Serialize(Serializer serializer)
		{
			serializer.writer.Write(m_targetData.Items.Count);
			foreach (ProfileCustomDataCollectionItem item in m_targetData.Items)
			{
				item.Serialize(serializer);
			}
		}
	}

	public class ProfileCustomDataCollection
	{
		private ArrayList m_items = new ArrayList();

		public ArrayList Items
		{
			get { return m_items; }
		}

		/// <summary>
		/// The first item whose media types include mediaType, or null.
		/// </summary>
		public ProfileCustomDataCollectionItem FindItemByMediaType(MediaTypeFlags mediaType)
		{
			foreach (ProfileCustomDataCollectionItem item in m_items)
			{
				if (((int)item.MediaTypeFlags & (int)mediaType) != 0)
				{
					return item;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// One target: a display name, the target media DB and the media types it receives.
	/// </summary>
	public class ProfileCustomDataCollectionItem
	{
		private string m_displayName;
		private MediaDBId m_mediaDBId;
		private MediaTypeFlags m_mediaTypeFlags;

		public ProfileCustomDataCollectionItem(string displayName, MediaDBId mediaDBId, MediaTypeFlags mediaTypeFlags)
		{
			m_displayName = displayName;
			m_mediaDBId = mediaDBId;
			m_mediaTypeFlags = mediaTypeFlags;
		}

		public ProfileCustomDataCollectionItem(Serializer serializer)
		{
			m_displayName = serializer.reader.ReadString();
			m_mediaDBId = (MediaDBId)serializer.Deserialize();
			m_mediaTypeFlags = (MediaTypeFlags)serializer.reader.ReadInt32();
		}

		public string DisplayName
		{
			get { return m_displayName; }
		}

		public MediaDBId MediaDBId
		{
			get { return m_mediaDBId; }
		}

		public MediaTypeFlags MediaTypeFlags
		{
			get { return m_mediaTypeFlags; }
		}

		/// <summary>
		/// The name a target of mediaType is kept under.
		/// </summary>
		public static string GetDisplayNameByMediaType(MediaTypeFlags mediaType)
		{
			switch (mediaType)
			{
				case MediaTypeFlags.Audio:
					return "MusicDevice2PC";
				case MediaTypeFlags.Pictures:
					return "PhotosDevice2PC";
				case MediaTypeFlags.Video:
					return "VideosDevice2PC";
				case MediaTypeFlags.Contacts:
					return "ContactsDevice2PC";
			}
			return mediaType.ToString();
		}

		public void Serialize(Serializer serializer)
		{
			serializer.writer.Write(m_displayName);
			serializer.Serialize(m_mediaDBId);
			serializer.writer.Write((int)m_mediaTypeFlags);
		}

		/// <summary>
		/// Two items are the same target when they name the same media DB for the same media types.
		/// </summary>
		public override bool Equals(object obj)
		{
			ProfileCustomDataCollectionItem other = obj as ProfileCustomDataCollectionItem;
			return other != null && m_mediaTypeFlags == other.m_mediaTypeFlags &&
				(m_mediaDBId == null ? other.m_mediaDBId == null : other.m_mediaDBId != null && m_mediaDBId.CompareTo(other.m_mediaDBId) == 0);
		}

		public override int GetHashCode()
		{
			return (int)m_mediaTypeFlags;
		}
	}
}
