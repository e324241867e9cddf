/*
 * Implements the file-manager operations for paths in the Windows Media Player library, where
 * almost nothing is a real file operation. Copy is allowed only between two library paths, and
 * moves and deletes are always refused. File info and data strings are null, a path exists when it
 * has a playlist, and a library path serves as its own unique name.
 */
using System;
using TalleMex.Media.Pathes;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Util;
using TalleMex.DeviceManager;

namespace TalleMex.FileManagers
{
    public class FileManagerWMPLibrary : FileManagerGeneric
    {
        public FileManagerWMPLibrary(DeviceIdGeneric _DeviceId) : base(_DeviceId)
        {
        }

        /// <summary>
        /// Both ends must be PathWMPLibrary. If either is another path type or null, the 'as' casts
        /// yield null and the copy is refused.
        /// </summary>
        public override Boolean t_isValidCopyOperation(PathGeneric from, PathGeneric to)
        {
            Boolean ret = false;
            PathWMPLibrary fromWMP = from as PathWMPLibrary;
            PathWMPLibrary toWMP = to as PathWMPLibrary;
            if (fromWMP != null && toWMP != null)
            {
                ret = true;
            }
            return ret;
        }

        public override Boolean t_isValidMoveOperation(PathGeneric from, PathGeneric to)
        {
            return false;
        }

        public override bool t_isValidDeleteOperation(PathGeneric path)
        {
            return false;
        }


        public override Media.FileProperties t_getFileInfo(PathGeneric nativePath)
        {
            return null;
        }

        public override Boolean t_Exists(PathGeneric nativePath)
        {
            PathWMPLibrary wmpPath = nativePath as PathWMPLibrary;
            Boolean ret = false;
            if (wmpPath != null)
                ret = wmpPath.playlist != null;

            return ret;
        }


        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
        {
            PathGeneric ret = null;

            if (nativePath is PathWMPLibrary)
                ret = nativePath;

            return ret;
        }

        protected override String _getDataString(PathGeneric nativePath)
        {
            return null;
        }
    }
}
