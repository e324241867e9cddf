/*
 * Links a Windows Media Player playlist with the app's MediaCollection. Loading walks the playlist
 * held by a PathWMPLibrary location. Each entry's source URL becomes a file-system location on the
 * same device, and only entries whose file exists are kept. Saving passes each existing item file
 * to the player's media collection. tryLoad and trySave check the location type (and, for saving,
 * the format) before delegating. load and save both return false when the player API has not been
 * initialized.
 */
using System;
using System.IO;
using TalleMex.Util;
using TalleMex.Media.ApiManagers;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerWMPLibrary : MediaListManagerGeneric
	{

		public MediaListManagerWMPLibrary()
		{
		}

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.WMPLibrary;
        }
		
		public override bool load (
			TalleMex.Media.MediaLocations.UniversalLocation from,
			MediaCollection items,
			ref ExceptionList errorList)
		{
			bool success = false;
			// Without an initialized player there is no playlist to read, so the call reports
			// failure and leaves items untouched.
			if (!WMPApiManager.WMPInitialized) {
				return success;
			}


            // tryLoad rejects locations that are not PathWMPLibrary before calling here, so the
            // cast is expected to succeed.
            PathWMPLibrary path = from.nativePath as PathWMPLibrary;
            WMPLib.IWMPPlaylist playlist = path.playlist;
			// The entry count is read once, before the loop starts.
			for (int i = 0, count = playlist.count; i < count; i++) {
				WMPLib.IWMPMedia media = playlist[i];
				// Each entry is re-rooted as a plain file path on the source device, so later code
				// handles it like any other file.
				PathFileSystem pathFileSystem =
					new PathFileSystem(
					from.nativePath.deviceID,
					media.sourceURL);
				MediaLocations.UniversalLocation location = new MediaLocations.UniversalLocation(pathFileSystem);
				// Entries whose file is missing are dropped silently; nothing is added to
				// errorList.
				if (location.Exists()) {
	                MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
	                mediaCollectionItem.location = location;
	                // The display name keeps the extension: a sourceURL of "C:\Music\a.mp3" gives
	                // "a.mp3".
	                mediaCollectionItem.displayName = System.IO.Path.GetFileName(pathFileSystem.devicePath);
	                items.AddItem(mediaCollectionItem);
				}
			}
				// The collection takes the playlist's name, and the load counts as successful even
				// if no entry survived the existence check.
				items.displayName = playlist.name;
                success = true;
			
			return success;
			
		}
		
		public override bool save (
			TalleMex.Media.MediaLocations.UniversalLocation to,
			MediaCollection items,
			ref ExceptionList errorList)
		{
			bool success = false;
			if (WMPApiManager.WMPInitialized) {
				WMPLib.WindowsMediaPlayerClass app = WMPApiManager.GetWMPApp();
				foreach (MediaCollectionItem item in items.mediaCollectionItems.Values) {
					// Each item is expected to carry a PathFileSystem location, and its device
					// path is what the player receives.
					string devicePath = ((PathFileSystem)item.location.nativePath).devicePath;
					if (SafeIO.FileExists(devicePath)) {
						// A failure on one file is only logged, so the loop goes on with the rest
						// and the overall result is unchanged.
						try {
							app.mediaCollection.add(devicePath);
							Logger.VerboseWrite ("Added {0} file into Windows Media Library", 
								TalleMex.Util.Logger.LogStyle.none, devicePath);
						} catch (Exception e) {
							Logger.VerboseWrite ("FAILED to save {0} file into Windows Media Library\n{1}", 
								Logger.LogStyle.Red | Logger.LogStyle.none, devicePath, e.Message);
						}
					}
				}

                    // Here success means the player was available, not that every file was added.
                    success = true;
			}
			
			return success;

		}
		
		public override bool tryLoad (
			TalleMex.Media.MediaLocations.UniversalLocation from,
			MediaCollection items,
			ref ExceptionList errorList,
			bool withOutActualLoading)
		{
            PathWMPLibrary path = from.nativePath as PathWMPLibrary;
			if (path == null) {
				return false;
			} else {
				// Passing withOutActualLoading as true only probes whether this manager handles
				// the location, without touching items.
				return withOutActualLoading || load (from, items, ref errorList);
			}
		}
		
		public override bool trySave (
			TalleMex.Media.MediaLocations.UniversalLocation to,
			MediaCollection items,
			MediaListFormat format,
			ref ExceptionList errorList)
		{
			PathWMPLibrary path = to.nativePath as PathWMPLibrary;
			// Both the location type and the requested format must match before anything is
			// written.
			if (path == null || format != getSupportedFormat ()) {
				return false;
			} else {
				return save (to, items, ref errorList);
			}
		}
		
	}

}
