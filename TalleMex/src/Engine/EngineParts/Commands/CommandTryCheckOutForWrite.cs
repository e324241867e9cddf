/*
 * Attempts a write check-out with force and copy options but no wait argument, carrying the
 * caller's error list through the file manager and storing its answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandTryCheckOutForWrite : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;
		/// <summary>
		/// Public and passed by ref so the caller can read any path written back.
		/// </summary>
		public PathGeneric accessiblePath = null;
		bool forcePath = false;
		bool doCopy = false;

		public CommandTryCheckOutForWrite(FileManagerGeneric _fileManager, PathGeneric _nativePath, PathGeneric _accessiblePath, bool _forcePath, bool _doCopy, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
			accessiblePath = _accessiblePath;
			forcePath = _forcePath;
			doCopy = _doCopy;
		}

		public override bool doAction(AppEngine engine)
		{
			// A local is needed to pass the cast list by ref; it is then copied back.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_tryCheckOutForWrite(nativePath, ref accessiblePath, forcePath, doCopy, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
