/*
 * Volume file-system features as bit flags whose values match the Windows GetVolumeInformation
 * flags; one value may hold several bits, so test them with a mask.
 */
using System;

namespace TalleMex.Util.VolumeManagement
{
	/// <summary>
	/// File system flags.
	/// </summary>
	[Flags]
	public enum FileSystemFlags : uint
	{
		CaseSensitive			= 0x00000001,
		CaseIsPreserved			= 0x00000002,
		UnicodeStoredOnDisk		= 0x00000004,
		PersistentACLs			= 0x00000008,
		FileCompression			= 0x00000010,
		VolumeQuotas			= 0x00000020,
		SupportsSparseFiles		= 0x00000040,
		SupportsReparsePoints	= 0x00000080,
		/// <summary>
		/// Bits 0x100 through 0x4000 have no member here.
		/// </summary>
		VolIsCompressed			= 0x00008000,
		SupportsObjectIDs		= 0x00010000,
		FileEncryption			= 0x00020000,
		NamedStreams			= 0x00040000,
		ReadOnlyVolume			= 0x00080000,
	}
}
