/*
 * Moves a native path to a new native path through the file manager, passing waitFor and the
 * caller's error list, and stores the manager's answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandMoveFile : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;
		PathGeneric newNativePath = null;
		int waitFor = 0;

		public CommandMoveFile(FileManagerGeneric _fileManager, PathGeneric _nativePath, PathGeneric _newNativePath, int _waitFor, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
			newNativePath = _newNativePath;
			waitFor = _waitFor;
		}

		public override bool doAction(AppEngine engine)
		{
			// The cast list goes through a local to be passed by ref, then is copied back so a
			// replaced list is kept.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_moveFile(nativePath, newNativePath, waitFor, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
