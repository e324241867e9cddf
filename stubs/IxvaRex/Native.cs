// Stand-in for the native half of the device layer: the C++ runtime start/stop, the heap
// (operator new/delete), the PELRINOR command objects (CCommand, CParameter), the Nokia
// connectivity records (CONAPI_DEVICE, CA_DATA_CONTACT and the CONA/CA/FS/DM API calls), the
// RAPI session objects, the BREW serial-port list and the window handles. Phones are folders
// (see PhoneFolders.cs); these types only hold what the managed code reads and writes.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using TalleMex.Media.ContactItems;

namespace IxvaRex
{
	/// <summary>One parameter of a command sent to the PELRINOR client: a field id and a value.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public unsafe struct CParameter
	{
		public int i_index;
		public int i_valueLength;
		public int i_nameId;
		public byte* p_value;

		public static CParameter* newParameter(CParameter* memory, int index)
		{
			memory->i_index = index;
			memory->i_valueLength = 0;
			memory->i_nameId = 0;
			memory->p_value = null;
			return memory;
		}

		public void setValue(void* value, int length)
		{
			p_value = (byte*)UnmanagedFunction.@new((uint)length);
			Buffer.MemoryCopy(value, p_value, length, length);
			i_valueLength = length;
		}

		public string getValue()
		{
			return new string((char*)p_value, 0, i_valueLength / 2);
		}
	}

	/// <summary>A command for the PELRINOR client: a command id and its parameters.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public unsafe struct CCommand
	{
		public int i_commandId;
		public int i_parameterCount;
		public CParameter** p_parameters;

		public static CCommand* newCommand(int commandId)
		{
			CCommand* cmd = (CCommand*)UnmanagedFunction.@new((uint)sizeof(CCommand));
			cmd->i_commandId = commandId;
			cmd->i_parameterCount = 0;
			cmd->p_parameters = null;
			return cmd;
		}

		public bool addParameter(CParameter* param)
		{
			CParameter** grown = (CParameter**)UnmanagedFunction.@new((uint)(sizeof(CParameter*) * (i_parameterCount + 1)));
			for (int i = 0; i < i_parameterCount; i++)
				grown[i] = p_parameters[i];
			grown[i_parameterCount] = param;
			UnmanagedFunction.delete(p_parameters);
			p_parameters = grown;
			i_parameterCount++;
			return true;
		}

		public static void deleteCommand(CCommand* cmd)
		{
			for (int i = 0; i < cmd->i_parameterCount; i++)
			{
				UnmanagedFunction.delete(cmd->p_parameters[i]->p_value);
				UnmanagedFunction.delete(cmd->p_parameters[i]);
			}
			UnmanagedFunction.delete(cmd->p_parameters);
			UnmanagedFunction.delete(cmd);
		}
	}

	/// <summary>A connected Nokia phone: serial number and friendly name (ANSI strings).</summary>
	public unsafe struct CONAPI_DEVICE
	{
		public sbyte* pstrSerialNumber;
		public sbyte* pstrFriendlyName;
	}

	/// <summary>One contact field of the Nokia contacts API: field id, address type, text.</summary>
	public unsafe struct CA_DATA_ITEM
	{
		public uint dwFieldId;
		public uint dwFieldType;
		public char* pstrText;
	}

	/// <summary>A Nokia contact: personal-information fields and the other fields.</summary>
	public unsafe struct CA_DATA_CONTACT
	{
		public int bPICount;
		public CA_DATA_ITEM* pPIFields;
		public int bFieldCount;
		public CA_DATA_ITEM* pFields;
	}

	public struct IRAPIDesktop { }
	public struct IRAPIDevice { }
	public struct IRAPISession { }
	public struct gd { }
	public struct HINSTANCE__ { }
	public struct HWND__ { }

	internal static unsafe class UnmanagedFunction
	{
		public static int __crt_dll_initialize()
		{
			return 1;
		}

		public static int __crt_dll_terminate()
		{
			return 1;
		}

		public static void* @new(uint size)
		{
			return (void*)Marshal.AllocHGlobal((int)size);
		}

		public static void delete(void* memory)
		{
			if (memory != null)
				Marshal.FreeHGlobal((IntPtr)memory);
		}

		/// <summary>
		/// Null and empty strings are skipped and count as success, so no empty parameter is ever
		/// added to the command.
		/// </summary>
		public static bool AddStringParameter(CCommand* cmd, int FieldId, string val)
		{
			if (val == null || val.Length == 0)
				return true;
			CParameter* param = CParameter.newParameter((CParameter*)@new((uint)sizeof(CParameter)), cmd->i_parameterCount);
			param->i_nameId = FieldId;
			fixed (char* text = val)
			{
				param->setValue(text, val.Length * 2);
			}
			return cmd->addParameter(param);
		}

		/// <summary>
		/// Field 24 holds the list of postal addresses. It is created on first use; the first
		/// address of the requested type is returned, or a new one of that type is added.
		/// </summary>
		public static PostalAddress GetOrAddPostalAddress(ContactItemPELRINOR aContact, PostalAddress.PostalAddressType AddrType)
		{
			ArrayList addresses = aContact.getField((int)ContactItemPELRINOR.FieldTypes.PostalAddress) as ArrayList;
			if (addresses == null)
			{
				addresses = new ArrayList();
				aContact.setField((int)ContactItemPELRINOR.FieldTypes.PostalAddress, addresses);
			}
			foreach (PostalAddress existing in addresses)
				if (existing.AddressType == AddrType)
					return existing;
			PostalAddress address = new PostalAddress();
			address.AddressType = AddrType;
			addresses.Add(address);
			return address;
		}

		/// <summary>The BREW serial ports with a phone on them: the folders under brew/.</summary>
		public static int GetBREWPortList(ArrayList portList)
		{
			ArrayList ids = PhoneFolders.ListIds(PhoneFolders.BREW);
			portList.AddRange(ids);
			return ids.Count;
		}

		/// <summary>Writes a Nokia contact to its file: one line per item, P (personal) or F, id, type, text.</summary>
		public static bool CAWriteContact(string file, CA_DATA_CONTACT* contact)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < contact->bPICount; i++)
				AppendItem(text, "P", contact->pPIFields + i);
			for (int i = 0; i < contact->bFieldCount; i++)
				AppendItem(text, "F", contact->pFields + i);
			File.WriteAllText(file, text.ToString());
			return true;
		}

		public static bool CAReadContact(string file, CA_DATA_CONTACT* contact)
		{
			if (!File.Exists(file))
				return false;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts[0] == "P")
					CAAddItem(ref contact->bPICount, ref contact->pPIFields, uint.Parse(parts[1]), uint.Parse(parts[2]), ContactFiles.Unescape(parts[3]));
				else
					CAAddItem(ref contact->bFieldCount, ref contact->pFields, uint.Parse(parts[1]), uint.Parse(parts[2]), ContactFiles.Unescape(parts[3]));
			}
			return true;
		}

		public static void CAAddItem(ref int count, ref CA_DATA_ITEM* items, uint fieldId, uint fieldType, string text)
		{
			CA_DATA_ITEM* grown = (CA_DATA_ITEM*)@new((uint)(sizeof(CA_DATA_ITEM) * (count + 1)));
			for (int i = 0; i < count; i++)
				grown[i] = items[i];
			delete(items);
			items = grown;
			items[count].dwFieldId = fieldId;
			items[count].dwFieldType = fieldType;
			items[count].pstrText = (char*)Marshal.StringToHGlobalUni(text);
			count++;
		}

		public static void CAFreeContact(CA_DATA_CONTACT* contact)
		{
			for (int i = 0; i < contact->bPICount; i++)
				delete(contact->pPIFields[i].pstrText);
			for (int i = 0; i < contact->bFieldCount; i++)
				delete(contact->pFields[i].pstrText);
			delete(contact->pPIFields);
			delete(contact->pFields);
		}

		private static void AppendItem(StringBuilder text, string kind, CA_DATA_ITEM* item)
		{
			text.Append(kind).Append('\t').Append(item->dwFieldId).Append('\t').Append(item->dwFieldType).Append('\t').Append(ContactFiles.Escape(new string(item->pstrText))).Append('\n');
		}

		public static void CONACloseDM(void* handle) { }
		public static void DACloseCA(void* handle) { }
		public static void CAAPI_Terminate(int reserved) { }
		public static void FSAPI_Terminate(int reserved) { }
		public static void DMAPI_Terminate(int reserved) { }
	}
}
