/*
 * Runs a write check-out through the file manager with the given force, copy and wait options,
 * keeping the error list and result for the caller.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandCheckOutForWrite : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;
		/// <summary>
		/// Public and passed by ref, so a caller can read any path the manager writes back.
		/// </summary>
		public PathGeneric accessiblePath = null;
		bool forcePath = false;
		int waitFor = 0;
		bool doCopy = false;

		public CommandCheckOutForWrite(FileManagerGeneric _fileManager, PathGeneric _nativePath, PathGeneric _accessiblePath, bool _forcePath, bool _doCopy, int _waitFor, ExceptionList _errorList) : base (_fileManager)
		{
			m_error = _errorList;

			nativePath = _nativePath;
			accessiblePath = _accessiblePath;
			forcePath = _forcePath;
			waitFor = _waitFor;
			doCopy = _doCopy;
		}

		public override bool doAction(AppEngine engine)
		{
			// The cast value cannot go by ref directly, so a local carries it and is copied back
			// into m_error.
			ExceptionList tmpErrorList = (ExceptionList)error;
			result = fileManager.t_checkOutForWrite(nativePath, ref accessiblePath, forcePath, doCopy, waitFor, ref tmpErrorList);
			m_error = tmpErrorList;

			return true;
		}
	}
}
