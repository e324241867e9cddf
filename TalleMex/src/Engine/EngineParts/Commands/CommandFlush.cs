/*
 * Flushes a native path through the file manager, passing the caller's error list in and out and
 * storing the manager's answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandFlush : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;

		public CommandFlush(FileManagerGeneric _fileManager, PathGeneric _nativePath, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			// The local lets the cast list be passed by ref; copying it back keeps a replaced
			// list.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_flush(nativePath, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
