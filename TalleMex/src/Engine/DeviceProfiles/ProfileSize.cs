using TalleMex.Media;
namespace TalleMex.Engine.DeviceProfiles	
{								
	/// <summary>
	/// This structure is responsible for keeping size and quantity of mediafiles, prepared as source list
	/// (checked tracks from left panel)
	/// </summary>
	public struct ProfileSize
	{

		public MediaTypeFlags mediaType;
		public int nFiles; // Number of media files
		/// <summary>
		/// Size in MB as a fractional value, not bytes.
		/// </summary>
		public double sizeMB; // Total media filesize in MB
		
	}
}
