/*
 * Attempts to move a native path to a new one through the file manager without a wait argument,
 * carrying the caller's error list and storing the answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandTryMoveFile : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;
		PathGeneric newNativePath = null;

		public CommandTryMoveFile(FileManagerGeneric _fileManager, PathGeneric _nativePath, PathGeneric _newNativePath, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
			newNativePath = _newNativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			// The cast list goes through a local to be passed by ref, then is copied back into
			// m_error.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_tryMoveFile(nativePath, newNativePath, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
