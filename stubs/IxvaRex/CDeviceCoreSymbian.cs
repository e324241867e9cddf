// Stand-in for the Nokia PC connectivity side of CDeviceCoreSymbian (device record, storage,
// application install, contacts API): the phone is the folder symbian/<serial>/ (see
// PhoneFolders.cs); device.ini type= names its DeviceType (SERIES40_DEVICE, SERIES60_3ED_DEVICE ...).
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using TalleMex.Media.ContactItems;

namespace IxvaRex
{
	public partial class CDeviceCoreSymbian
	{
		internal unsafe bool Initialize(string phoneFolder, string serialNumber)
		{
			if (!BindFolder(phoneFolder))
				return false;
			pDevice = (CONAPI_DEVICE*)UnmanagedFunction.@new((uint)sizeof(CONAPI_DEVICE));
			pDevice->pstrSerialNumber = (sbyte*)Marshal.StringToHGlobalAnsi(serialNumber);
			pDevice->pstrFriendlyName = (sbyte*)Marshal.StringToHGlobalAnsi(IniValue("name") != null ? IniValue("name") : serialNumber);
			deviceType = IniValue("type") != null ? (DeviceType)Enum.Parse(typeof(DeviceType), IniValue("type")) : DeviceType.SERIES60_3ED_DEVICE;
			m_deviceInfo = new TalleMex.Devices.SymbianDeviceInfo();
			m_deviceInfo.TypeName = IniValue("model");
			m_CS = new object();
			initialized = true;
			return true;
		}

		/// <summary>Drives as "\\C:\": the one-letter folders under files/ (C when there is none).</summary>
		public override bool enumStorages(ArrayList storages)
		{
			if (!MakeFolder(ToFolderPath("C:")))
				return false;
			foreach (string drive in Directory.GetDirectories(PhonePath("files")))
				if (Path.GetFileName(drive).Length == 1)
					storages.Add(@"\\" + Path.GetFileName(drive) + @":\");
			return true;
		}

		public bool installAppToS40(string jarPath, string jadPath)
		{
			return InstallApp(jarPath) && InstallApp(jadPath);
		}

		public bool isAppInstalledToS40(string jarPath, string jadPath)
		{
			return IsAppInstalled(jarPath) && IsAppInstalled(jadPath);
		}

		public bool installAppToS60(string sisPath)
		{
			return InstallApp(sisPath);
		}

		public bool isAppInstalledToS60(string sisPath)
		{
			return IsAppInstalled(sisPath);
		}

		private bool getContacts(ArrayList ItemsList, bool refresh)
		{
			if (!Directory.Exists(PhonePath("contacts")))
				return false;
			string[] files = Directory.GetFiles(PhonePath("contacts"));
			Array.Sort(files);
			foreach (string file in files)
			{
				CSymbianContactId id = new CSymbianContactId();
				id.StringToUid(Path.GetFileName(file));
				ItemsList.Add(id);
			}
			return true;
		}

		private bool createContact(CSymbianContactId aContactId, DeviceType type)
		{
			if (!MakeFolder(PhonePath("contacts")))
				return false;
			int number = 1;
			while (File.Exists(Path.Combine(PhonePath("contacts"), number.ToString())))
				number++;
			File.WriteAllText(Path.Combine(PhonePath("contacts"), number.ToString()), "");
			aContactId.StringToUid(number.ToString());
			return true;
		}

		private unsafe bool saveContact(CSymbianContactId aContactId, ContactItemS60 aContact, DeviceType type)
		{
			string file = Path.Combine(PhonePath("contacts"), aContactId.UidToString());
			if (aContactId.IsEmpty() || !File.Exists(file))
				return false;
			CA_DATA_CONTACT contact = default(CA_DATA_CONTACT);
			bool result = PrepareContact(&contact, aContact, type) && UnmanagedFunction.CAWriteContact(file, &contact);
			UnmanagedFunction.CAFreeContact(&contact);
			return result;
		}

		/// <summary>List fields (the FieldTypes named *_LIST) get a list; postal items become addresses.</summary>
		private unsafe bool loadContact(CSymbianContactId aContactId, ContactItemS60 aContact)
		{
			CA_DATA_CONTACT contact = default(CA_DATA_CONTACT);
			bool result = UnmanagedFunction.CAReadContact(Path.Combine(PhonePath("contacts"), aContactId.UidToString()), &contact);
			for (int i = 0; i < contact.bPICount + contact.bFieldCount; i++)
			{
				CA_DATA_ITEM* item = i < contact.bPICount ? contact.pPIFields + i : contact.pFields + (i - contact.bPICount);
				int field = (int)item->dwFieldId;
				object value = new string(item->pstrText);
				if (field == (int)ContactItemS60.FieldTypes.POSTAL_LIST)
				{
					string[] parts = ((string)value).Split('\n');
					PostalAddress address = new PostalAddress();
					address.AddressType = GetAddressType(item->dwFieldType);
					address.StreetAddress = parts[0];
					address.PostOfficeBox = parts[1];
					address.City = parts[2];
					address.State = parts[3];
					address.PostalCode = parts[4];
					address.Country = parts[5];
					address.ExtendedData = parts[6];
					value = address;
				}
				else if (field == (int)ContactItemS60.FieldTypes.EMAIL_LIST)
				{
					EmailAddress email = new EmailAddress();
					email.Address = (string)value;
					value = email;
				}
				if (!Enum.GetName(typeof(ContactItemS60.FieldTypes), field).EndsWith("_LIST"))
					aContact.setField(field, value);
				else
				{
					if (aContact.getField(field) == null)
						aContact.setField(field, new ArrayList());
					((ArrayList)aContact.getField(field)).Add(value);
				}
			}
			UnmanagedFunction.CAFreeContact(&contact);
			return result;
		}

		/// <summary>Adds the name fields (personalInfo) or all other fields of the contact.</summary>
		private unsafe bool PrepareContactS40(CA_DATA_CONTACT* DestContact, ContactItemS60 aContact, bool personalInfo)
		{
			foreach (DictionaryEntry field in aContact)
			{
				if (((int)field.Key < (int)ContactItemS60.FieldTypes.TEL_LIST) != personalInfo)
					continue;
				ArrayList values = field.Value as ArrayList;
				foreach (object value in values != null ? values : new ArrayList(new object[] { field.Value }))
				{
					uint type = 0;
					string text = value == null ? "" : value.ToString();
					PostalAddress address = value as PostalAddress;
					if (address != null)
					{
						type = GetAddressType(address.AddressType);
						text = string.Join("\n", new string[] { address.StreetAddress, address.PostOfficeBox, address.City, address.State, address.PostalCode, address.Country, address.ExtendedData });
					}
					else if (value is EmailAddress)
						text = ((EmailAddress)value).Address;
					if (personalInfo)
						UnmanagedFunction.CAAddItem(ref DestContact->bPICount, ref DestContact->pPIFields, (uint)(int)field.Key, type, text);
					else
						UnmanagedFunction.CAAddItem(ref DestContact->bFieldCount, ref DestContact->pFields, (uint)(int)field.Key, type, text);
				}
			}
			return true;
		}

		private unsafe bool PrepareContactS60(CA_DATA_CONTACT* DestContact, ContactItemS60 aContact)
		{
			return PrepareContactS40(DestContact, aContact, true) && PrepareContactS40(DestContact, aContact, false);
		}
	}
}
