// Stand-in for the BlackBerry phone core (desktop access library: device id, storage, address
// book): the phone is the folder blackberry/<id>/ (see PhoneFolders.cs).
using System;
using System.Collections;
using System.IO;
using TalleMex.Media.ContactItems;

namespace IxvaRex
{
	public class CDeviceCoreBlackBerry : CDeviceCoreGeneric
	{
		public string getDeviceId()
		{
			return Path.GetFileName(m_phoneFolder);
		}

		public bool getContacts(ArrayList list)
		{
			return ContactFiles.ListIds(PhonePath("contacts"), list);
		}

		public bool loadContact(int id, int addressBookId, ContactItemBlackberry contact)
		{
			return ContactFiles.Load(PhonePath("contacts"), id, contact);
		}

		public bool saveContact(ref object id, int addressBookId, ContactItemBlackberry contact)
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
