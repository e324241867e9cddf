// Stand-in for the BREW phone core (serial-port transactions with the phone, its file system
// under "/", its address book and the address-book client): the phone is the folder
// brew/<number>/ (see PhoneFolders.cs); its port name is that folder name.
using System;
using System.Collections;
using System.IO;
using TalleMex.Media.ContactItems;

namespace IxvaRex
{
	public class CDeviceCoreBREW : CDeviceCoreGeneric
	{
		public bool Initialize(string port)
		{
			int id;
			return int.TryParse(port, out id) && BindFolder(PhoneFolders.PhoneFolder(PhoneFolders.BREW, port));
		}

		public void __dtor()
		{
		}

		public int GetDeviceID()
		{
			return int.Parse(Path.GetFileName(m_phoneFolder));
		}

		public string getDeviceId()
		{
			return GetDeviceID().ToString();
		}

		public bool AbortDeviceTransactions(bool closing)
		{
			return true;
		}

		public bool UploadDeviceClient(ArrayList files)
		{
			bool result = true;
			foreach (string file in files)
				result &= InstallApp(file);
			return result;
		}

		/// <summary>The client is the service's module file among the installed applications.</summary>
		public bool checkDeviceClient(string serviceName)
		{
			return IsAppInstalled(serviceName.ToLower() + ".mod");
		}

		/// <summary>Reads the client's configuration file back from the phone to the given PC path.</summary>
		public bool LoadConfigFile(string configFile)
		{
			string onPhone = Path.Combine(PhonePath("apps"), Path.GetFileName(configFile).ToLower());
			if (!File.Exists(onPhone))
				return false;
			File.Copy(onPhone, configFile, true);
			return true;
		}

		public bool getContacts(ArrayList list)
		{
			return ContactFiles.ListIds(PhonePath("contacts"), list);
		}

		public bool loadContact(int id, int addressBookId, ContactItemBREW contact)
		{
			return ContactFiles.Load(PhonePath("contacts"), id, contact);
		}

		public bool saveContact(ref object id, int addressBookId, ContactItemBREW contact)
		{
			if (!ContactFiles.Exists(PhonePath("contacts"), (int)id))
				id = ContactFiles.Create(PhonePath("contacts"));
			return ContactFiles.Save(PhonePath("contacts"), (int)id, contact);
		}

		public void createContact(ref object contactId, ref object addressBookId)
		{
			contactId = ContactFiles.Create(PhonePath("contacts"));
		}
	}
}
