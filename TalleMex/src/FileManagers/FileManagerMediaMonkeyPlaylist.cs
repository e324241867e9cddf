/*
 * Exposes playlists read through the MediaMonkeyUtils singleton as a device, with listing and
 * existence checks keyed by the path's playlist ID. Copies are reported valid only between two
 * playlist paths. Moves and deletes are never valid, and no file information or text form is
 * given.
 */
using System.Collections;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;
using TalleMex.Media.ApiManagers;

namespace TalleMex.FileManagers
{
    public class FileManagerMediaMonkeyPlaylist : FileManagerGeneric
    {
        public FileManagerMediaMonkeyPlaylist(DeviceIdGeneric _DeviceId)
            : base(_DeviceId)
        {
        }

        /// <summary>
        /// Fills list with the playlist's entries and returns whatever ReadPlaylist reports, and
        /// other path types give false. Passing list by ref lets ReadPlaylist rebind only this
        /// method's parameter, so the caller sees only the items added to its own list.
        /// </summary>
        public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
        {
            bool bResult = false;
            PathMediaMonkeyPlaylist path = nativePath as PathMediaMonkeyPlaylist;

            if (path != null)
            {
                bResult = MediaMonkeyUtils.Instance.ReadPlaylist(path.playlistId, ref list);
            }

            return bResult;
        }


        /// <summary>
        /// Both ends must be playlist paths, and their device IDs are not compared.
        /// </summary>
        public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            bool bResult = false;
            PathMediaMonkeyPlaylist fromPath = from as PathMediaMonkeyPlaylist;
            PathMediaMonkeyPlaylist toPath = to as PathMediaMonkeyPlaylist;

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
        /// Asks the singleton whether the playlist ID exists, and other path types give false.
        /// </summary>
        public override bool t_Exists(PathGeneric nativePath)
        {
            bool bResult = false;
            PathMediaMonkeyPlaylist path = nativePath as PathMediaMonkeyPlaylist;

            if (path != null)
            {
                bResult = MediaMonkeyUtils.Instance.PlaylistExists(path.playlistId);
            }

            return bResult;
        }

        /// <summary>
        /// The given playlist path comes back unchanged, so no new playlist is made, and other path
        /// types give null.
        /// </summary>
        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            PathGeneric path = null;

            if (nativePath is PathMediaMonkeyPlaylist)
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
