/*
 * Asks the file manager for the size of a native path and stores the answer as the result, with no
 * error list involved.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandGetItemSize : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;

		public CommandGetItemSize(FileManagerGeneric _fileManager, PathGeneric _nativePath) : base (_fileManager)
		{
			nativePath = _nativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			result = fileManager.t_getItemSize(nativePath);
			// True is returned whatever the size lookup yields.
			return true;
		}
	}
}
