namespace TalleMex.FileManagers {
	using TalleMex.Media;
	using TalleMex.Media.Pathes;
	using TalleMex.Util;
	using System.Collections;
	

	/// <summary>
	/// This class is a file manager to support
	/// picasa file manager.
	/// </summary>
	public class FileManagerPicasaAlbum : FileManagerGeneric {
		///<summary>
		///Constructor of the filemanager with device ID
		///</summary>		
		public FileManagerPicasaAlbum(TalleMex.DeviceManager.DeviceIdGeneric _DeviceId) : base(_DeviceId){
		}
		
		/**
		 * list files in the path as ArrayList of PathGeneric
		 * return false if failed
		 */
		public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list) {
			bool retVal = false;
			PathPicasaAlbum path = nativePath as PathPicasaAlbum;
			if(path != null) {
			
				// A missing album file leaves the list untouched and returns false, as does a path
				// that is not an album path.
				if(TalleMex.Util.SafeIO.FileExists(path.AlbumFilePath)) {
					
					string albumId = string.Empty;
					// ReadAlbum fills the caller's list with the album's pictures and returns the
					// album name; albumId starts empty and is set through the ref.
					string albumName = PicasaUtils.ReadAlbum(path.AlbumFilePath, ref albumId, ref list);
					// Default album paths keep their own name and ID; only other album paths take
					// what was read from the file.
					if(!(path is PathPicasaDefaultAlbum)) {
						path.AlbumName = albumName;
						path.AlbumID = albumId;
					}
				
					retVal = true;
				}
			}
		
			return retVal;
		}
		
		/**
		 * is copying from to to valid? return true if valid, otherwise false
		 */
		public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to) {
			// Copy is allowed only when both ends are album paths; a null on either side fails the
			// type test and gives false.
			return ((from is PathPicasaAlbum) && (to is PathPicasaAlbum));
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
			PathPicasaAlbum path = nativePath as PathPicasaAlbum;
			if(path != null) {
				// Existence here means the album file is on disk, not that the album is known to
				// the service.
				retVal = SafeIO.FileExists(path.AlbumFilePath);
			}
			return retVal;
		}

		/**
		 * return the native path itself if it is an album path, otherwise return null
		 */
		public override PathGeneric t_createUniqueFileName(PathGeneric nativePath) {
			PathGeneric retVal = null;
			// A default album path counts here too, and the same path object comes back unchanged
			// rather than a new name.
			if(nativePath is PathPicasaAlbum || nativePath is PathPicasaDefaultAlbum){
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
