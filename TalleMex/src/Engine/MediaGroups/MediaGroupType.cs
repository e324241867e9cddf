namespace TalleMex.Engine.MediaGroups
{
	/// <summary>
	/// This values stored inside MediaGroup field MediaGroupType to recognize the type of group
	/// at run-time
	/// </summary>
	public enum MediaGroupType
	{
		/// <summary>
		/// Not a flags enum; values are compared directly.
		/// </summary>
		none			=	0, //may be only in Excludes
		UserChoiced		=	1, //if playlist has simple name inside <root mglevel="0">
	}
}
