/*
 * Wraps a check-in of a native path on the given file manager as an engine command, storing the
 * manager's answer as the result.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandCheckIn : FileManagerCommandGeneric
	{
		PathGeneric nativePath = null;

		public CommandCheckIn(FileManagerGeneric _fileManager, PathGeneric _nativePath) : base (_fileManager)
		{
			nativePath = _nativePath;
		}

		public override bool doAction(AppEngine engine)
		{
			result = fileManager.t_checkIn(nativePath);
			// True is returned whatever the check-in outcome.
			return true;
		}
	}
}
