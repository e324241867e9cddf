namespace TalleMex.FileManagers {
	using TalleMex.Media;
	using TalleMex.Media.Exceptions;
	using TalleMex.Media.Pathes;
	

	/// <summary>
	/// This class is a file manager to support
	/// quicktime file manager.
	/// </summary>
   	public class FileManagerQuickTimePlaylist : FileManagerGeneric {
		///<summary>
		///Constructor of the filemanager with device ID
		///</summary>		
		public FileManagerQuickTimePlaylist(TalleMex.DeviceManager.DeviceIdGeneric _DeviceId) : base(_DeviceId){
		}
		
		
		/**
		 * is copying from to to valid? return true if valid, otherwise false
		 */
		public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to) {
			
			bool retVal = false;
			
			PathQuickTimePlaylist playlistFrom = from as PathQuickTimePlaylist;
			PathQuickTimePlaylist playlistTo = to as PathQuickTimePlaylist;
			// Both ends must be playlist paths; a null on either side fails the cast and gives
			// false.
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
		 * return true, if it is a playlist path, false otherwise
		 */
		public override bool t_Exists(PathGeneric nativePath) {
			bool retVal = false;
			
			PathQuickTimePlaylist path = nativePath as PathQuickTimePlaylist;
			if(path != null) {
				// Any playlist path is reported as existing; nothing on disk or in a database is
				// checked.
				retVal = true;
			}
			
			return retVal;
		}

		/**
		 * return the native path itself if it is a playlist path, otherwise return null
		 */
		public override PathGeneric t_createUniqueFileName(PathGeneric nativePath) {
		
			PathGeneric retVal = null;
			
			// The playlist path is returned as is, so a copy onto it reuses the same target rather
			// than making a new name.
			if(nativePath is PathQuickTimePlaylist) {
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
