using System;
using TalleMex.Util;

namespace TalleMex.Engine.DeviceProfiles
{
	/// <summary>
	/// This class wraps up the Preferences into the DeviceProfile.
	/// This class is an incomplete version of DeviceProfileContext
	/// Full version of Context will have reference to profile Object 
	/// </summary>
	public class DeviceProfile : System.ICloneable
	{
		private DeviceProfileId m_profileId;
		private string m_displayName;

		/// <summary>
		/// Copies only the id and display name out of the context.
		/// </summary>
		public DeviceProfile(DeviceProfileContext profile)
		{
			m_profileId = profile.profileId;
			m_displayName = profile.displayName;

		}

		/// <summary>
		/// Used by Clone so the copy keeps the same profile id.
		/// </summary>
		private DeviceProfile(DeviceProfileId profileId, string displayName)
		{
			m_profileId = profileId;
			m_displayName = displayName;
		}

		public DeviceProfileId profileId
		{
			get
			{
				return m_profileId;
			}
		}

		public string displayName
		{
			get
			{
				return m_displayName;
			}
			set
			{
				m_displayName = value;
			}
		}

		public override string ToString()
		{
			return m_displayName;
		}

		/// <summary>
		/// Returns a new profile with the same id and display name; later renaming one does not
		/// change the other.
		/// </summary>
		public Object Clone()
		{
			return new DeviceProfile(profileId,displayName);
		}
	}

	/// <summary>
	/// Holds one DeviceProfile per context, in the order the context collection's values enumerate.
	/// </summary>
	public class DeviceProfileCollection
	{
		System.Collections.ArrayList m_profiles;
		public DeviceProfileCollection(DeviceProfileContextCollection deviceProfileContextCollection)
		{
			foreach (DeviceProfileContext context in deviceProfileContextCollection.profiles.Values)
			{
				this.profiles.Add(new DeviceProfile(context));
			}
		}

		/// <summary>
		/// Created on first access, so the constructor can add to it.
		/// </summary>
		public System.Collections.ArrayList profiles
		{
			get
			{
				if (m_profiles != null)
					return m_profiles; 
				return m_profiles = new System.Collections.ArrayList();
			}
		}
	}
}
