/*
 * Asks the file manager whether moving from one path to another is allowed and stores its answer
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
	class CommandIsValidMoveOperation : FileManagerCommandGeneric
	{
		PathGeneric from = null;
		PathGeneric to = null;

		public CommandIsValidMoveOperation(FileManagerGeneric _fileManager, PathGeneric _from, PathGeneric _to) : base (_fileManager)
		{
			from = _from;
			to = _to;
		}

		public override bool doAction(AppEngine engine)
		{
			result = fileManager.t_isValidMoveOperation(from, to);
			return true;
		}
	}
}
