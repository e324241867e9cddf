/*
 * Asks the file manager for the data string of a native path and stores it as the result; no error
 * list is passed and doAction always returns true.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandGetDataString : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;

		public CommandGetDataString(FileManagerGeneric _fileManager, PathGeneric _nativePath) : base (_fileManager)
		{
			nativePath = _nativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			result = fileManager.t_getDataString(nativePath);
			return true;
		}
	}
}
