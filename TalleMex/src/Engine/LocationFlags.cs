namespace TalleMex.Engine
{
	/// <summary>
	/// Describes object location state
	/// </summary>
	public enum LocationFlags
	{
		None		=	0x00000000,
	Source		=	0x00000001,
	Destination	=	0x00000002,
	/// <summary>
	/// Both marks an object present on both sides; Conflict can be combined with it.
	/// </summary>
	Both = Source | Destination,
	Conflict		=	0x00000004
	}

}
