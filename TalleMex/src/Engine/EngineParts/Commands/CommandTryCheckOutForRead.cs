/*
 * Attempts a read check-out through the file manager, with no wait argument unlike the plain
 * check-out command, passing the error list in and out and storing the answer as result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandTryCheckOutForRead : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;
		/// <summary>
		/// Public and passed by ref so the caller can read any path written back.
		/// </summary>
		public PathGeneric accessiblePath = null;
		bool forcePath = false;

		public CommandTryCheckOutForRead(FileManagerGeneric _fileManager, PathGeneric _nativePath, PathGeneric _accessiblePath, bool _forcePath, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
			accessiblePath = _accessiblePath;
			forcePath = _forcePath;
		}

		public override bool doAction(AppEngine engine)
		{
			// A local is needed to pass the cast list by ref.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_tryCheckOutForRead(nativePath, ref accessiblePath, forcePath, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
