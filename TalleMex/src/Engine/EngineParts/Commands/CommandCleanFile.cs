/*
 * Cleans a native path through the file manager, routing the caller's error list through the call
 * and keeping the manager's answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandCleanFile : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;

		public CommandCleanFile(FileManagerGeneric _fileManager, PathGeneric _nativePath, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			// The local lets the list go by ref; writing it back keeps any list the manager
			// replaced.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_CleanFile(nativePath, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
