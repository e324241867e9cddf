/*
 * Treats playlists as a device whose paths carry the playlist object itself. Copies are valid only
 * between two playlist paths, moves and deletes never are, and no file information or text form is
 * given.
 */
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using TalleMex.Media.ApiManagers;

namespace TalleMex.FileManagers
{
    public class FileManageriTunesPlaylist : FileManagerGeneric
    {
        public FileManageriTunesPlaylist(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        /// <summary>
        /// Both ends must be playlist paths, and their device IDs are not compared.
        /// </summary>
        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            bool bResult = false;
            PathiTunesPlayList fromPath = from as PathiTunesPlayList;
            PathiTunesPlayList toPath = to as PathiTunesPlayList;

            if (fromPath != null && toPath != null)
            {
                bResult = true;
            }

            return bResult;
        }


        public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;
        }

        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            return false;
        }

        public override FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            return null;
        }

        /// <summary>
        /// Existence is only whether the path holds a playlist object, so nothing is looked up, and
        /// other path types give false.
        /// </summary>
        public override bool t_Exists(PathGeneric nativePath)
        {
            PathiTunesPlayList path = nativePath as PathiTunesPlayList;
            bool bResult = false;

            if(path != null)
            {
                bResult = path.playlist != null;
            }

            return bResult;
        }

        /// <summary>
        /// A playlist path comes back unchanged and no new playlist is made, while other path types
        /// give null.
        /// </summary>
        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            PathGeneric path = null;

            if(nativePath is PathiTunesPlayList)
            {
                path = nativePath;
            }

            return path;
        }

        protected override string _getDataString(PathGeneric nativePatherrorList)
        {
            return null;
        }
    }
}
