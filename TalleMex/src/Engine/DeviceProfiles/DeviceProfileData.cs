using System.Xml.Serialization;
using System.Windows.Forms;

namespace TalleMex.Engine.DeviceProfiles
{
	/// <summary>
	/// Describes device profile
	/// </summary>
	/// <remarks>
	/// Shouldn't be used - support using DeviceProfile.readProfiles instead (like in iPod controller)
	/// </remarks>
	public class DeviceProfileData
	{

		/// <summary>
		/// id in collection sorting
		/// </summary>
		DeviceProfileId m_profileId;
		/// <summary>
		/// name of the profile to display in the list
		/// </summary>
		string	m_displayName;

		/// <summary>
		/// Constructs profile data entry
		/// </summary>
		/// <param name="context">context to derive data from</param>
		public DeviceProfileData(DeviceProfileContext context)
		{
			// Only the id and display name are copied; later changes to the context are not
			// reflected here.
			this.m_profileId = context.profileId;
			this.m_displayName = context.displayName;
		}
	}
}
