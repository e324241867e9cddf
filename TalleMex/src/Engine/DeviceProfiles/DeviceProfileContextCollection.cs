using System.Collections;
using System.Xml.Serialization;
using TalleMex.Util.Xml;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.DeviceProfiles
{
	/// <summary>
	/// Holds set of DeviceProfileContext objects
	/// </summary>
	public class DeviceProfileContextCollection
	{
		/// <summary>
		/// Accesses profiles sorted list
		/// </summary>
		public SortedList profiles
		{
			get
			{
				if (this.m_profiles == null)
				{
					this.m_profiles = new SortedList();
				}
				return this.m_profiles;
			}
		}
		/// <summary>
		/// List of profiles bound to this device
		/// </summary>
		private SortedList m_profiles;

		/// <summary>
		/// Adds new profile to collection
		/// </summary>
		/// <param name="profile"></param>
		public void addProfile(DeviceProfileContext profile)
		{
			// SortedList.Add throws on a duplicate profile id, so a profile can be added only
			// once.
			this.profiles.Add(profile.profileId, profile);
		}

		/// <summary>
		/// Retrieves profile for the specified id
		/// </summary>
		/// <param name="id">profile id to retrieve content for</param>
		/// <returns>Returns DeviceProfileContext if successful; null, if not </returns>
		public DeviceProfileContext GetProfile(DeviceProfileId id)
		{
			// The as cast returns null for a missing id instead of throwing.
			return this.profiles[id] as DeviceProfileContext;
		}

		/// <summary>
		/// Removes the profile refferenced by profile id
		/// </summary>
		/// <param name="id">profile id to remove</param>
		/// <returns>Returns true on success</returns>
		public bool RemoveProfile(DeviceProfileId id)
		{
			bool result = false;
			// IndexOfKey returns -1 for an unknown id, so removing a missing profile returns false
			// instead of throwing.
			int pos = profiles.IndexOfKey(id);
			if (pos != -1)
			{
				this.profiles.RemoveAt(pos);				
				result = true;
			}
			return result;
		}
	}
}
