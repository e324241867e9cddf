/*
 * Treats a file-system folder as a media list whose items are its children, each named after its
 * file or folder name without extension. Saving writes nothing and reports success. tryLoad
 * accepts only file-system directories, and trySave accepts only the fileSystem format on a
 * file-system path.
 */
using System;
using System.Collections;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.IDS;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Pathes;
using TalleMex.DeviceManager;

namespace TalleMex.Media.MediaListManagers
{
	/// <summary>
	/// Summary description for MediaListManagerFileSystem.
	/// </summary>
	public class MediaListManagerFileSystem : MediaListManagerGeneric
	{
		public MediaListManagerFileSystem()
		{
		}

		public override MediaListFormat getSupportedFormat()
		{
			return MediaListFormat.fileSystem;
		}

		public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
		{
			bool res = false;

			ArrayList dirs = new ArrayList();
			if (from.listFilesAndFolders(false, dirs))
			{
				foreach (PathFileSystem childPath in dirs)
				{
					MediaCollectionItem	item			= new MediaCollectionItem();
					item.location						= new UniversalLocation(childPath);
					// A trailing backslash is trimmed first, so "\Music\Rock\" gives "Rock"; an
					// extension-like ending is also dropped, so a folder "a.b" gives "a".
					item.displayName					= System.IO.Path.GetFileNameWithoutExtension(childPath.devicePath.TrimEnd(new char[] { '\\' }));
					items.AddItem(ref item);
				}
				// True once the listing succeeded, even for an empty folder.
				res = true;
			}

			return res;
		}

		public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
		{
			// The folder contents are the list, so there is nothing to write.
			return true;
		}

		public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
		{
			bool result = false;

			PathFileSystem location = from.nativePath as PathFileSystem;
			if ((location != null) && from.isDirectory())
			{
				// With withOutActualLoading set, a file-system directory is accepted without
				// listing it.
				result = (withOutActualLoading ? true : load(from, items, ref errorList));
			}

			return result;
		}

		public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
		{
			bool result = false;

			if (format == getSupportedFormat())
			{
				PathFileSystem location = to.nativePath as PathFileSystem;
				if (location != null)
				{
					result = save(to, items, ref errorList);
				}
			}

			return result;
		}
	}
}
