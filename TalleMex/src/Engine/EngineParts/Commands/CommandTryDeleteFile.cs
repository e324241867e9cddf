/*
 * Attempts deletion of a native path through the file manager without a wait argument, carrying
 * the caller's error list and storing the manager's answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandTryDeleteFile : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;

		public CommandTryDeleteFile(FileManagerGeneric _fileManager, PathGeneric _nativePath, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			// The local lets the cast list go by ref; copying back keeps a replaced list.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_tryDeleteFile(nativePath, ref tmpErrorList);
			m_error = tmpErrorList;
			
			return true;
		}
	}
}
