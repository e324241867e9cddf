/*
 * Deletes a native path through the file manager, passing waitFor, and carries the caller's error
 * list through the call.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandDeleteFile : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;
		/// <summary>
		/// Defaults to zero and is handed to t_deleteFile as is.
		/// </summary>
		int waitFor = 0;

		public CommandDeleteFile(FileManagerGeneric _fileManager, PathGeneric _nativePath, int _waitFor, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
			waitFor = _waitFor;
		}

		public override bool doAction(AppEngine engine)
		{
			// A local is needed to pass the cast list by ref, then it is copied back.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_deleteFile(nativePath, waitFor, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
