/*
 * Asks the file manager whether a native path may be deleted and stores its answer as the result;
 * doAction itself always returns true.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandIsValidDeleteOperation : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;

		public CommandIsValidDeleteOperation(FileManagerGeneric _fileManager, PathGeneric _nativePath) : base (_fileManager)
		{
			nativePath = _nativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			result = fileManager.t_isValidDeleteOperation(nativePath);
			return true;
		}
	}
}
