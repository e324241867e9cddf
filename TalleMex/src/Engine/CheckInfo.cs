namespace TalleMex.Engine
{
	/// <summary>
	/// Describes current check-state in GUI control.
	/// </summary>
	public enum CheckInfo
	{
		None 		= 0x00000000,    //no checks
		Checked 	= 0x00000001,    //file will be overwritten 
		SourceWins 	= 0x00000002,    //source file is newer than 
		/// <summary>
		/// 3 equals Checked | SourceWins, so these values are not flags and must be compared with
		/// equality.
		/// </summary>
		DestWins 	= 0x00000003,    //destination file 
	}
}
