/*
 * Gathers artwork images from an audio file through AudioFileInfo services registered once by the
 * static constructor; a service whose constructor throws is skipped, so the list may hold zero to
 * two.
 */
using System;
using System.Collections;
using System.Drawing;

namespace TalleMex.Util.ArtWork
{
	public class ArtWork {
		static ArrayList services = new ArrayList();
		public ArtWork() {
		}

		static ArtWork ()
		{
			try {
				AudioFileInfo serv = new AudioFileInfoWMP();
				services.Add (serv);
			} catch (Exception) {
			}
			try {
				AudioFileInfo serv = new AudioFileInfoMM();
				services.Add (serv);
			} catch (Exception) {
			}
		}
		/// <summary>
		/// Concatenates artwork from every service that opens the file, in registration order,
		/// keeping duplicates.
		/// </summary>
		public static ArrayList getAllArtWork(string fileName) {
			ArrayList result = new ArrayList();
			bool dummy = false;
			foreach (AudioFileInfo service in services) {
				if (service.openFile (fileName)) {
					ArrayList ret = service.getArtWorkCollection (ref dummy, false);
					result.AddRange (ret);
					service.closeFile();
				}
			}
			return result;
		}
		/// <summary>
		/// Returns null when no service opens the file or yields an image.
		/// </summary>
		public static Image getArtWork(string fileName) {
			foreach (AudioFileInfo service in services) {
				if (service.openFile(fileName)) {
					bool dummy = false;
					ArrayList ret = service.getArtWorkCollection (ref dummy, true);
					service.closeFile();
					if (ret.Count > 0) {
						return (Image)ret[0];
					}
				}
			}
			return null;
		}
	}
}
