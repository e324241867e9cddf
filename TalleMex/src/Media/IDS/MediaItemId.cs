namespace TalleMex.Media.IDS
{
	using System;
	using TalleMex.Util;
	using TalleMex.Media.MediaLocations;

	/// <summary>Detailed Id for MediaCollectionItem's. Contaitan the location
	/// of the source media</summary>
	public class MediaItemId: IALTSerializable , System.IComparable
	{
		private UniversalLocation m_location;

		/// <summary>Default ctor.</summary>
		/// <param name="location">Location for this media.</param>
		public MediaItemId(UniversalLocation location)
		{
			m_location = location;
		}

		/// <summary>Returns the location of this media item.</summary>
		/// <value>Location of the items source media.</value>
		public UniversalLocation location 
		{ 
			get { return m_location; }
		}

		/// <summary>Contructor from serializer.</summary>
		/// <param name="serializer"></param>
		public MediaItemId(TalleMex.Util.Serializer serializer)
		{
			// The serialized object must be a UniversalLocation; the cast throws otherwise.
			m_location = (TalleMex.Media.MediaLocations.UniversalLocation)serializer.Deserialize();
		}

		/// <summary>Used for serializing to db.</summary>
		public void Serialize(TalleMex.Util.Serializer serializer)
		{
			serializer.Serialize(m_location);	
		}


		/// <summary>Implementation of IComparable</summary>
		/// <param name="obj">OIbject to compare with.</param>
		public int CompareTo(object obj)
		{
			// Null sorts before this item; any other type than MediaItemId throws on the cast.
			if (obj == null) 
				return 1;
			// Ordering rests entirely on the location, so two ids with equal locations compare as
			// the same item.
			return location.CompareTo(((MediaItemId)obj).location);
		}

	}
}
