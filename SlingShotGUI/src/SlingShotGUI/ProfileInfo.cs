namespace SlingShotGUI
{
	/// <summary>
	/// Item counts and sizes (MB) of a profile per media type, as the media buttons and the sync
	/// dialog show them.
	/// </summary>
	public class ProfileInfo
	{
		public int PhotosCount;
		public int MusicCount;
		public int VideoCount;
		public int ContactsCount;
		public double PhotosSizeMB;
		public double MusicSizeMB;
		public double VideoSizeMB;
	}
}
