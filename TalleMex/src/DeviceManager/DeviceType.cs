using System;
using TalleMex.Util;

namespace TalleMex.DeviceManager
{				
	/// <summary>
	/// Describes device type
	/// </summary>
	[Flags]
	public enum DeviceType
	{
		none			=	0x00000000,
		Computer		=	0x00000001,
		FlashDrive		=	0x00000002,
		WinMobile		=	0x00000004,
		Symbian			=	0x00000008, //Series60
		PELRINOR				=	0x00000010,
		BREW			=	0x00000020,
		BlackBerry		=	0x00000040,
		/// <summary>
		/// Combined mask: test with (value &amp; Phone) != 0 to detect any phone type.
		/// </summary>
		Phone = WinMobile | Symbian | BlackBerry, // Any of three is phone
		/// <summary>
		/// Covers the low eight bits, more than the defined types use.
		/// </summary>
		All				=	0x000000ff,
	}

}
