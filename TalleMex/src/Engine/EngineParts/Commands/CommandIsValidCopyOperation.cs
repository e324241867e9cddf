/*
 * Asks the file manager whether copying from one path to another is allowed and stores its answer
 * as the result; doAction itself always returns true.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.Media;
using TalleMex.Util;
using TalleMex.Media.Exceptions;
using TalleMex.FileManagers;
using TalleMex.Media.Pathes;

namespace TalleMex.Engine.EngineParts.Commands
{
	class CommandIsValidCopyOperation : FileManagerCommandGeneric
	{
		PathGeneric from = null;
		PathGeneric to = null;

		public CommandIsValidCopyOperation(FileManagerGeneric _fileManager, PathGeneric _from, PathGeneric _to) : base (_fileManager)
		{
			from = _from;
			to = _to;
		}

		public override bool doAction(AppEngine engine)
		{
			result = fileManager.t_isValidCopyOperation(from, to);
			return true;
		}
	}
}
