/*
 * Adds one media item by path as a command: it passes the path to the engine's media database, can
 * notify the engine when done, and keeps the returned pair as the result.
 */
namespace TalleMex.Engine.EngineParts.Commands {
    public class CommandAddIndividualItem : CommandGeneric {
        private string path;
        public CommandAddIndividualItem(string path) {
            this.path = path;
        }

        public override bool doAction(AppEngine engine) {
            // m_error is passed by ref, so the database call can write into the command's own
            // error state.
            Util.Pair result = engine.mediaDBMembers._addIndividualItem(path, ref m_error, sendNotification);
            if (sendNotification)
            {
                engine._onAddIndividualItemComplete(error, path, result);
            }
            this.result = result;
            // Returns true even when the add fails.
            return true;
        }
    }
}
