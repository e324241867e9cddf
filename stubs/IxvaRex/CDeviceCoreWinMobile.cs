// Stand-in for the RAPI side of CDeviceCoreWinMobile (the Windows Mobile phone, its storage card
// and its Pocket Outlook contacts): the phone is the folder winmobile/<GUID>/ (see PhoneFolders.cs).
using System;
using System.Collections;
using System.IO;
using TalleMex.Media.ContactItems;

namespace IxvaRex
{
	public partial class CDeviceCoreWinMobile
	{
		public void getDeviceId(ref Guid deviceId)
		{
			deviceId = new Guid(Path.GetFileName(m_phoneFolder));
		}

		/// <summary>Root "\" and, when the phone has one, "\Storage Card".</summary>
		public override bool enumStorages(ArrayList storages)
		{
			storages.Add("\\");
			if (Directory.Exists(ToFolderPath("\\Storage Card")))
				storages.Add("\\Storage Card");
			return true;
		}

		/// <summary>Pocket Outlook is reached once the contacts DLL is installed, or when the phone already has an address book (contacts/).</summary>
		public bool CanInitializePOOM()
		{
			return Directory.Exists(PhonePath("contacts")) || checkContactsDll();
		}

		public bool uploadContactsDll(string cabPath)
		{
			return InstallApp(cabPath);
		}

		/// <summary>The contacts DLL is there once a cabinet is installed (names on the phone ignore case).</summary>
		public bool checkContactsDll()
		{
			return Directory.Exists(PhonePath("apps")) && Array.Exists(Directory.GetFiles(PhonePath("apps")), app => app.EndsWith(".cab", StringComparison.OrdinalIgnoreCase));
		}

		public bool getContacts(ArrayList list)
		{
			return ContactFiles.ListIds(PhonePath("contacts"), list);
		}

		public bool loadContact(int id, ContactItemWinMobile contact)
		{
			return ContactFiles.Load(PhonePath("contacts"), id, contact);
		}

		public bool saveContact(int id, ContactItemWinMobile contact)
		{
			return ContactFiles.Exists(PhonePath("contacts"), id) && ContactFiles.Save(PhonePath("contacts"), id, contact);
		}

		public int createContact(ContactItemWinMobile contact)
		{
			int id = ContactFiles.Create(PhonePath("contacts"));
			ContactFiles.Save(PhonePath("contacts"), id, contact);
			return id;
		}

		public bool contactExists(int id)
		{
			return ContactFiles.Exists(PhonePath("contacts"), id);
		}
	}
}
