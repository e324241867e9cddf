/*
 * Sets whether a media database is saved into the snapshot, looking it up only among the
 * computer's databases; an unknown ID does nothing.
 */
using TalleMex.Media.MediaDBs;
using TalleMex.DeviceManager;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandMarkMediaDBToBeSavedInSnapshot : CommandGeneric
	{
		MediaDBId m_DBId = null;
		bool m_tobeSaved = false;
		
		public CommandMarkMediaDBToBeSavedInSnapshot (MediaDBId dbId, bool tobeSaved)
		{
			m_DBId = dbId;
			m_tobeSaved = tobeSaved;
		}
		
		public override bool doAction(AppEngine engine)
		{
			DeviceComputer computer = DeviceManager.DeviceManager.Instance.Computer;
			MediaDBGeneric mediaDB = computer.getMediaDB(m_DBId);
			if (mediaDB != null)
			{
				mediaDB.SaveDBIntoSnapshot = m_tobeSaved;
			}
			// No error is recorded and no event raised, even when no database matched.
			return true;
		}
	}
}
