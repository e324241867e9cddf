namespace TalleMex.Media.IDS
{
	using System;
	using TalleMex.Util;
	using TalleMex.Media.MediaLocations;


	/// <summary>Detailed Id for MediaCollectionList. Contaitan the location of the source media</summary>
	public class MediaListId: IALTSerializable , System.IComparable
	{
		private UniversalLocation m_location;

		/// <summary>Default ctor</summary>
		/// <param name="location">Location Id</param>
		public MediaListId(UniversalLocation location)
		{
			m_location = location;
		}

		/// <summary>Getter and setter for location of the source media.</summary>
		public UniversalLocation location 
		{
			get { return m_location; }
			// Changing the location changes how this id compares, so an id that is already kept in
			// a sorted collection must not be changed.
			set { m_location = value; }
		}


		/// <summary>Constructor, which uses serializer.</summary>
		/// <param name="serializer">Serializer object to get all informations.</param>
		public MediaListId(TalleMex.Util.Serializer serializer)
		{
			m_location = (TalleMex.Media.MediaLocations.UniversalLocation)serializer.Deserialize();
		}

		/// <summary>Serializes this object's informations.</summary>
		public void Serialize(TalleMex.Util.Serializer serializer)
		{
			serializer.Serialize(m_location);	
		}

		/// <summary>Compares objects using the location.</summary>
		/// <param name="obj">Object to compare</param>
		public int CompareTo(object obj)
		{
			// Null sorts before this list; any other type than MediaListId throws on the cast.
			if (obj == null) 
				return 1;
			return location.CompareTo(((MediaListId)obj).location);
		}
	}
}
