/*
 * Turns fields of a ContactItemPELRINOR contact into parameters on an unmanaged CCommand. A text
 * field contributes only its first value. Email adds one parameter per EmailAddress entry. Each
 * home or business postal address becomes six tagged string parameters. Every helper returns the
 * outcome of its last add, not an overall success. PrepareNames stores two file names in static
 * fields shared by the whole class.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using TalleMex.Util;
using TalleMex.Devices;
using TalleMex.Media.ContactItems;


namespace IxvaRex
{
	/// <summary>
	/// Summary description for CContactsHandler.
	/// </summary>
	internal partial class CContactsHandler
	{
		private static string m_CmdFileName;
		private static string m_AnsFileName;

		public CContactsHandler(){}


		/// <summary>
		/// The names go into static fields, so each call replaces them for every instance.
		/// </summary>
		public static void PrepareNames(string aCmdFileName, string aAnsFileName)
		{
			m_CmdFileName = aCmdFileName;
			m_AnsFileName = aAnsFileName;
		}

		/// <summary>
		/// Only p[0] is used, and only if it is a string. An empty or missing field returns false
		/// and adds nothing.
		/// </summary>
		unsafe private static bool AddTextField(ContactItemPELRINOR aContact, int FieldId, CCommand* cmd)
		{
			CParameter *pParam;
			string fieldValue;
			bool isAdded = false;
			ArrayList p = aContact.getField(FieldId) as ArrayList;
			if (p != null && p.Count != 0)
			{
				CParameter *pMemory = (CParameter *)UnmanagedFunction.@new(20u);
				bool constructed = false;
				// The raw block is freed only if newParameter throws. In that case constructed
				// stays false. On success the block belongs to the new parameter.
				try
				{
					if (pMemory != null)
					{
						pParam = CParameter.newParameter(pMemory, cmd->i_parameterCount);
					}
					else
					{
						pParam = null;
					}
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						UnmanagedFunction.delete((void *)pMemory);
					}
				}
				pParam->i_nameId = FieldId;
				fieldValue = p[0] as string;
				if (fieldValue != null)
				{
					IntPtr pStr = Marshal.StringToHGlobalUni(fieldValue);
					ushort *t = (ushort *)((void *)pStr);
					// The byte count is two per UTF-16 code unit, without the terminating null.
					// For example, "Anna" gives 8.
					pParam->setValue((void *)t, fieldValue.Length * 2);

					IntPtr ptrTmp = new IntPtr((void *)t);
					Marshal.FreeHGlobal(ptrTmp);
					isAdded = cmd->addParameter(pParam);
				}
			}
			return isAdded;
		}

		/// <summary>
		/// Entries that are not EmailAddress objects still get a parameter allocated, but it is
		/// never added. The result reflects only the last added address. With three addresses where
		/// the third add fails, the method returns false.
		/// </summary>
		unsafe private static bool AddEmailField(ContactItemPELRINOR aContact, CCommand* cmd)
		{
			CParameter *pParam;
			ushort *fieldValue;
			bool isAdded = false;
			ArrayList p = aContact.getField((int)ContactItemPELRINOR.FieldTypes.Email) as ArrayList;
			if (p != null)
			{
				for (int j = 0; j < p.Count; j++)
				{
					CParameter *pMemory = (CParameter *)UnmanagedFunction.@new(20u);
					bool constructed = false;

					try
					{
						if (pMemory != null)
						{
							pParam = CParameter.newParameter(pMemory, cmd->i_parameterCount);
						}
						else
						{
							pParam = null;
						}
						constructed = true;
					}
					finally
					{
						if (!constructed)
						{
							UnmanagedFunction.delete((void *)pMemory);
						}
					}

					pParam->i_nameId = (int)ContactItemPELRINOR.FieldTypes.Email;
					EmailAddress EmailAddr = p[j] as EmailAddress;
					if (EmailAddr != null)
					{
						IntPtr pStr = Marshal.StringToHGlobalUni(EmailAddr.Address);
						fieldValue = (ushort *)((void *)pStr);
						pParam->setValue((void *)fieldValue, EmailAddr.Address.Length * 2);
						IntPtr ptrTmp = new IntPtr((void *)fieldValue);
						Marshal.FreeHGlobal(ptrTmp);
						isAdded = cmd->addParameter(pParam);
					}
				}
			}
			return isAdded;
		}

		/// <summary>
		/// Returns true for an empty list. The loop stops early once the final region add for a
		/// home or business address returns false. Other address types add nothing and keep the
		/// previous result. For two home addresses where the first region add fails, the second
		/// address is never visited.
		/// </summary>
		unsafe private static bool AddAddressField(ContactItemPELRINOR aContact, CCommand* cmd)
		{
			bool isAdded = false;
			int fieldCount;
			ArrayList p = aContact.getField((int)ContactItemPELRINOR.FieldTypes.PostalAddress) as ArrayList;
			if (p != null)
			{
				isAdded = true;
				fieldCount = 0;
				if (0 < p.Count)
				{
					while (isAdded)
					{
						PostalAddress Addr = p[fieldCount] as PostalAddress;
						PostalAddress.PostalAddressType addrType = Addr.AddressType;

						if (addrType != PostalAddress.PostalAddressType.BusinessAddress)
						{
							if (addrType == PostalAddress.PostalAddressType.HomeAddress)
							{
								UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldAdrLocality, Addr.City);
								UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldAdrCountry, Addr.Country);
								UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldAdrStreet, Addr.StreetAddress);
								UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldAdrPobox, Addr.PostOfficeBox);
								UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldAdrZipCode, Addr.PostalCode);
								isAdded = UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldAdrRegion, Addr.State);
							}
						}
						else
						{
							UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldWorkAdrLocality, Addr.City);
							UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldWorkAdrCountry, Addr.Country);
							UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldWorkAdrStreet, Addr.StreetAddress);
							UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldWorkAdrPobox, Addr.PostOfficeBox);
							UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldWorkAdrZipCode, Addr.PostalCode);
							isAdded = UnmanagedFunction.AddStringParameter(cmd, (int)Tags.KUidContactFieldWorkAdrRegion, Addr.State);
						}
						fieldCount++;
						if (fieldCount >= p.Count)
						{
							break;
						}
					}
				}
			}
			return isAdded;
		}
	}
}
