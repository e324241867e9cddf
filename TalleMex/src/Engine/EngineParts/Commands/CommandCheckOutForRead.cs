/*
 * Runs a read check-out through the file manager, passing the caller's error list in and out and
 * keeping the answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandCheckOutForRead : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;
		/// <summary>
		/// Public and passed by ref, so after doAction a caller can read any path written back.
		/// </summary>
		public PathGeneric accessiblePath = null;
		bool forcePath = false;
		int waitFor = 0;

		public CommandCheckOutForRead(FileManagerGeneric _fileManager, PathGeneric _nativePath, PathGeneric _accessiblePath, bool _forcePath, int _waitFor, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
			accessiblePath = _accessiblePath;
			forcePath = _forcePath;
			waitFor = _waitFor;
		}

		public override bool doAction(AppEngine engine)
		{
			// A cast expression cannot be passed by ref, so a local carries the list and is copied
			// back.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_checkOutForRead(nativePath, ref accessiblePath, forcePath, waitFor, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
