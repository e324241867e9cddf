// Stand-in for the native half of CWindowsContacts (part 010): the members that TalleMex calls on
// the OS contacts store. The store is a folder ($WINDOWS_CONTACTS_DIR, else <home>/Contacts); each
// contact is a file <n>.txt (the format of the phones' address books, ContactFiles) read and
// written as ContactItemMBOX.
using System;
using System.Collections;
using System.IO;
using IxvaRex;
using TalleMex.Media.ContactItems;

namespace WindowsContactsDotNet
{
	public partial class CWindowsContacts
	{
		internal static string Folder
		{
			get
			{
				return Environment.GetEnvironmentVariable("WINDOWS_CONTACTS_DIR")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Contacts");
			}
		}

		public string getContactsPath()
		{
			return Folder;
		}

		public bool ListItems(ArrayList items)
		{
			ArrayList ids = new ArrayList();
			if (!ContactFiles.ListIds(Folder, ids))
				return false;
			for (int i = 0; i < ids.Count; i++)
				items.Add(Info((int)ids[i], i));
			return true;
		}

		public ContactItemMBOX LoadContact(_WindowsContactInfo info)
		{
			ContactItemMBOX contact = new ContactItemMBOX();
			return ContactFiles.Load(Folder, int.Parse(info.itemID), contact) ? contact : null;
		}

		public bool SaveContact(_WindowsContactInfo info, ContactItemMBOX contact)
		{
			int id = int.Parse(info.itemID);
			return ContactFiles.Exists(Folder, id) && ContactFiles.Save(Folder, id, contact);
		}

		/// <summary>Creates an empty contact, the last of the list.</summary>
		public _WindowsContactInfo CreateContact()
		{
			int id = ContactFiles.Create(Folder);
			ArrayList ids = new ArrayList();
			ContactFiles.ListIds(Folder, ids);
			return Info(id, ids.IndexOf(id));
		}

		private static _WindowsContactInfo Info(int id, int index)
		{
			_WindowsContactInfo info = new _WindowsContactInfo();
			info.itemID = id.ToString();
			info.itemIndex = index;
			info.filePath = Path.Combine(Folder, id + ".txt");
			ContactItemMBOX contact = new ContactItemMBOX();
			if (ContactFiles.Load(Folder, id, contact))
				info.itemName = (contact.getField((int)ContactItemMBOX.FieldTypes.DISPLAY_NAME) ?? contact.getField((int)ContactItemMBOX.FieldTypes.FILE_AS) ?? string.Empty).ToString();
			return info;
		}
	}
}
