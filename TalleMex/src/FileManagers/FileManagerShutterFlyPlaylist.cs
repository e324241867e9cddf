namespace TalleMex.FileManagers {
	using TalleMex.Media;
	using TalleMex.Media.MediaDBs;
	using TalleMex.Media.Pathes;
	

	/// <summary>
	/// This class is a file manager to support
	/// shutterfly file manager.
	/// </summary>
	public class FileManagerShutterFlyPlaylist : FileManagerGeneric {
		///<summary>
		///Constructor of the filemanager with device ID
		///</summary>		
		public FileManagerShutterFlyPlaylist(TalleMex.DeviceManager.DeviceIdGeneric _DeviceId) : base(_DeviceId){
		}
		
		/**
		 * is copying from to to valid? return true if valid, otherwise false
		 */
		public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to) {
			
			bool retVal = false;
			
			PathShutterFlyPlayList playlistFrom = from as PathShutterFlyPlayList;
			PathShutterFlyPlayList playlistTo = to as PathShutterFlyPlayList;
			// Copy is valid only between two playlist paths; a null on either side fails the cast
			// and gives false.
			if(playlistFrom != null && playlistTo != null)
			{
				retVal = true;
			}
			
			return retVal;
		}
		
		/**
		 * moving is never valid here, return false
		 */
		public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to) {
			return false;
		}

		/**
		 * deleting is never valid here, return false
		 */
		public override bool t_isValidDeleteOperation(PathGeneric path) {
			return false;
		}
				
		/**
		 * no file info is available, return null
		 */
		public override FileProperties t_getFileInfo(PathGeneric nativePath) {
			return null;
		}
		
		/**
		 * the native path does exists on device or PC?
		 * return true, if it exists, false if it does not
		 */
		public override bool t_Exists(PathGeneric nativePath) {
			bool retVal = false;
			
			if(nativePath is PathShutterFlyPlayList) {
				PathShutterFlyPlayList path = nativePath as PathShutterFlyPlayList;
				// Existence is decided by the ShutterFly media database lookup on the playlist ID,
				// not by the file system.
				retVal = MediaDBShutterFly.playListExists(path.shutterFlyPlayListID);
			}
			
			return retVal;
		}

		/**
		 * return the native path itself if it is a playlist path, otherwise return null
		 */
		public override PathGeneric t_createUniqueFileName(PathGeneric nativePath) {
		
			PathGeneric retVal = null;
			
			// The same path object is returned as the unique name; any other path type gives null.
			if(nativePath is PathShutterFlyPlayList) {
				retVal = nativePath;
			}
			
			return retVal;
		}
		
		/** 
		 * no data is read, return null
		 */
		protected override string _getDataString(PathGeneric nativePath){
			return null;
		}	
	}
}
