// Stand-in for MapiDotNet, the managed wrapper (part 003 is its native half) over the mail
// program's contact folders (CMapi, Extended MAPI) and the Windows Address Book (CWab), with the
// members that TalleMex calls. Contacts are files <n>.txt (the format of the phones' address
// books, ContactFiles) read and written as ContactItemMBOX:
// - MAPI: the message store is a folder ($MAPI_STORE_DIR, else <Local Application Data>/Outlook);
//   each folder in it is a contact folder (IPF.Contact); entry ids are "<folder>" and "<folder>/<n>".
//   The first log-on makes the store with a Contacts folder.
// - WAB: the address book is the .wab file named in the registry (HKCU Software\Microsoft\WAB\WAB4\
//   Wab File Name), as for the real address book; its contacts are in the folder of that path
//   without the extension.
using System;
using System.Collections;
using System.IO;
using IxvaRex;
using Microsoft.Win32;
using TalleMex.Media;
using TalleMex.Media.ContactItems;

namespace MapiDotNet
{
	public class _MapiFolderInfo
	{
		public string folderID = string.Empty;
		public string folderName = string.Empty;
		public string storeID = string.Empty;
	}

	public class _MapiItemInfo
	{
		public _MapiFolderInfo folder = new _MapiFolderInfo();
		public string itemID = string.Empty;
		public string itemName = string.Empty;
		public MediaTypeFlags mediaType = MediaTypeFlags.Contacts;
	}

	public class _WabItemInfo
	{
		public string itemID = string.Empty;
		public string itemName = string.Empty;
	}

	public class CMapi
	{
		private readonly string store = Environment.GetEnvironmentVariable("MAPI_STORE_DIR")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Outlook");

		/// <summary>Logs on; the first log-on makes the store with its Contacts folder.</summary>
		public bool Initialize()
		{
			if (!Directory.Exists(store))
				Directory.CreateDirectory(Path.Combine(store, "Contacts"));
			return true;
		}

		/// <summary>Lists the folders of that container class; the store holds contact folders only.</summary>
		public bool ListFolders(string containerClass, ArrayList folders)
		{
			if (!Directory.Exists(store))
				return false;
			if (containerClass == "IPF.Contact")
				foreach (string dir in Directory.GetDirectories(store))
				{
					_MapiFolderInfo folder = new _MapiFolderInfo();
					folder.folderID = folder.folderName = Path.GetFileName(dir);
					folder.storeID = store;
					folders.Add(folder);
				}
			return true;
		}

		public bool ListItems(_MapiFolderInfo folder, ArrayList items)
		{
			ArrayList ids = new ArrayList();
			if (!ContactFiles.ListIds(Path.Combine(store, folder.folderID), ids))
				return false;
			foreach (int id in ids)
			{
				_MapiItemInfo item = new _MapiItemInfo();
				item.folder = folder;
				item.itemID = folder.folderID + "/" + id;
				item.itemName = DisplayName(LoadContact(item));
				items.Add(item);
			}
			return true;
		}

		/// <summary>Whether a folder or an item of that entry id is there.</summary>
		public bool Exists(string id)
		{
			int slash = id.LastIndexOf('/');
			if (slash < 0)
				return Directory.Exists(Path.Combine(store, id));
			int n;
			return int.TryParse(id.Substring(slash + 1), out n) && ContactFiles.Exists(Path.Combine(store, id.Substring(0, slash)), n);
		}

		/// <summary>Creates an empty contact in the item's folder and returns its entry id.</summary>
		public string CreateContact(_MapiItemInfo item)
		{
			return item.folder.folderID + "/" + ContactFiles.Create(Path.Combine(store, item.folder.folderID));
		}

		public ContactItemMBOX LoadContact(_MapiItemInfo item)
		{
			ContactItemMBOX contact = new ContactItemMBOX();
			return ContactFiles.Load(Path.Combine(store, item.folder.folderID), Number(item.itemID), contact) ? contact : null;
		}

		public bool SaveContact(_MapiItemInfo item, ContactItemMBOX contact)
		{
			return Exists(item.itemID) && ContactFiles.Save(Path.Combine(store, item.folder.folderID), Number(item.itemID), contact);
		}

		public bool compareEntryIDs(string id1, string id2)
		{
			return id1 == id2;
		}

		private static int Number(string itemID)
		{
			return int.Parse(itemID.Substring(itemID.LastIndexOf('/') + 1));
		}

		/// <summary>The display name, else the file-as name, as the address books show a contact.</summary>
		internal static string DisplayName(ContactItemMBOX contact)
		{
			if (contact == null)
				return string.Empty;
			return (contact.getField((int)ContactItemMBOX.FieldTypes.DISPLAY_NAME) ?? contact.getField((int)ContactItemMBOX.FieldTypes.FILE_AS) ?? string.Empty).ToString();
		}
	}

	public class CWab
	{
		private string folder;

		/// <summary>Opens the address book of that file name, found through the registry as the real one is.</summary>
		public bool Initialize(string wabFileName)
		{
			string path = null;
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\WAB\WAB4\Wab File Name"))
				if (key != null)
					path = key.GetValue(null) as string;
			if (path == null || Path.GetFileName(path) != wabFileName)
				path = wabFileName;
			if (!File.Exists(path))
				return false;
			folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileNameWithoutExtension(path));
			Directory.CreateDirectory(folder);
			return true;
		}

		public bool ListItems(ArrayList items)
		{
			ArrayList ids = new ArrayList();
			if (folder == null || !ContactFiles.ListIds(folder, ids))
				return false;
			foreach (int id in ids)
			{
				_WabItemInfo item = new _WabItemInfo();
				item.itemID = id.ToString();
				item.itemName = CMapi.DisplayName(LoadContact(item));
				items.Add(item);
			}
			return true;
		}

		public bool Exists(string id)
		{
			int n;
			return folder != null && int.TryParse(id, out n) && ContactFiles.Exists(folder, n);
		}

		public string CreateContact()
		{
			return ContactFiles.Create(folder).ToString();
		}

		public ContactItemMBOX LoadContact(_WabItemInfo item)
		{
			ContactItemMBOX contact = new ContactItemMBOX();
			return Exists(item.itemID) && ContactFiles.Load(folder, int.Parse(item.itemID), contact) ? contact : null;
		}

		public bool SaveContact(_WabItemInfo item, ContactItemMBOX contact)
		{
			return Exists(item.itemID) && ContactFiles.Save(folder, int.Parse(item.itemID), contact);
		}
	}
}
