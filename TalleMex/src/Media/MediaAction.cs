namespace TalleMex.Media
{
	/// <summary>
	/// Describes filter action: store files or remove.
	/// </summary>
	public enum MediaAction
	{
		/// <summary>
		/// Zero is the default of an unset field, so none is what an uninitialized filter holds.
		/// </summary>
		none		=	0,
		store		=	1,
		remove		=	2
	}
}
