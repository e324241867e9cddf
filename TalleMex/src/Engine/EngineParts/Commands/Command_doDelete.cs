/*
 * Runs t__doDelete on a native path through the file manager, carrying the caller's error list
 * through the call and storing the manager's answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class Command_doDelete : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;

		public Command_doDelete(FileManagerGeneric _fileManager, PathGeneric _nativePath, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			// The local lets the cast list go by ref; copying back keeps any list the manager
			// replaced.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t__doDelete(nativePath, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
