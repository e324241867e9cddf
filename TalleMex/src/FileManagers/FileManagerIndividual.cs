/*
 * Device file manager that supports no file operations: every listing, copy, move, delete and
 * touch returns false, and it gives no file information or text form. It answers only existence
 * and unique-name queries, and only for PathIndividual paths.
 */
using System.Collections;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;

namespace TalleMex.FileManagers
{
	public class FileManagerIndividual : FileManagerGeneric
	{
		public FileManagerIndividual(DeviceIdGeneric _DeviceId) : base(_DeviceId)
		{
		}

		public override FileProperties t_getFileInfo(PathGeneric nativePath)
		{
			return null;
		}

		public override bool t_listFilesAndFolders(PathGeneric nativePath, bool recursive, ArrayList list)
		{
			return false;
		}

		public override bool t_listFiles(PathGeneric nativePath, bool recursive, ArrayList list)
		{
			return false;
		}

		public override bool t_listFolders(PathGeneric nativePath, bool recursive, ArrayList list)
		{
			return false;
		}

		protected override bool doCopy(PathGeneric from, PathGeneric to, ref ExceptionList errorList)
		{
			return false;
		}

		protected override bool doMove(PathGeneric from, PathGeneric to, ref ExceptionList errorList)
		{
			return false;
		}

		protected override bool doDelete(PathGeneric path, ref ExceptionList errorList)
		{
			return false;
		}

		protected override bool touch(PathGeneric nativePath, ref ExceptionList errorList)
		{
			return false;
		}

        public override PathGeneric t_createUniqueFileName(PathGeneric nativePath)
		{
			// Nothing is created, so a PathIndividual comes back unchanged and any other path type
			// gives null.
			if (!(nativePath is PathIndividual)) return null;
			return nativePath;
		}

		public override bool t_Exists(PathGeneric nativePath)
		{
			// Existence is assumed for any PathIndividual whose device ID equals this manager's
			// under ==, and nothing is looked up.
			if (nativePath is PathIndividual && nativePath.deviceID == deviceID) return true;
			return false;	
		}

		/// <summary>
		/// No copy, move or delete is ever reported as valid, which matches the do-methods above
		/// that all return false.
		/// </summary>
		public override bool t_isValidCopyOperation(PathGeneric from, PathGeneric to)
		{
			return false;
		}

		public override bool t_isValidMoveOperation(PathGeneric from, PathGeneric to)
		{
			return false;
		}

		public override bool t_isValidDeleteOperation(PathGeneric path)
		{
			return false;
		}

		protected override string _getDataString(PathGeneric nativePath)
		{
			return null;
		}
	}
}
