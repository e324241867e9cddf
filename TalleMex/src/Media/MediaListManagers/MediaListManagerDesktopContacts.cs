/*
 * Base for contact list managers on the desktop side. A contact is read by checking its location
 * out to a universal contact path and fetching the stored object by file ID. When that object is a
 * ContactItemMBOX, e-mail, phone and name are filled from its numbered fields, with fallbacks in a
 * fixed order. addContactItem turns the result into a collection item with contact media
 * properties.
 */
using System;
using System.Collections;

using TalleMex.Media.MediaLocations;
using TalleMex.Media.Exceptions;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.Formats;

using TalleMex.Media.ContactItems;
using TalleMex.DeviceManager;

namespace TalleMex.Media.MediaListManagers
{                                          
	/// <summary>
	/// Summary description for MediaListManagerDesktopContacts.
	/// </summary>
	public abstract class MediaListManagerDesktopContacts : MediaListManagerGeneric
	{
		public MediaListManagerDesktopContacts()
		{
        }

        /// <summary>
        /// Always returns true; when checkout fails or the fetched object is not a ContactItemMBOX,
        /// the ref arguments are left as passed in.
        /// </summary>
        public virtual bool getContactAdditionalInfo(UniversalLocation location, ref string email, ref string phone, ref string itemName, ref ExceptionList errorList)
        {
            bool res = true;

            PathGeneric tempFileName = new PathUniversalContact(location.nativePath.deviceID);
            // The stored object is only read between this checkout and the checkIn below.
            if (location.checkOutForRead(ref tempFileName, false, int.MaxValue, ref errorList))
            {
                object fileObject = VirtualSpace.GetObject(((PathUniversalContact)tempFileName).FileID);
                if (fileObject is ContactItemMBOX)
                {
                    ContactItemMBOX item = fileObject as ContactItemMBOX;

                    email = item.getField(4) as string;
                    if (email == null || email == string.Empty)
                    {
                        // When field 4 is blank, the first entry of the list in field 29 that is
                        // an EmailAddress with a non-empty address is used.
                        ArrayList mediaEmails = item.getField(29) as ArrayList;
                        if (mediaEmails != null && mediaEmails.Count > 0)
                        {
                            foreach (Object obj in mediaEmails)
                            {
                                EmailAddress email2 = obj as EmailAddress;
                                if (email2 != null)
                                {
                                    email = email2.Address;
                                    if (email != null && email != String.Empty)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // E-mail and phone come out as empty strings rather than null, so callers can
                    // use them directly.
                    if (email == null)
                    {
                        email = string.Empty;
                    }

                    phone = item.getField(6) as string;
                    // Fields 6, 7 and 10 are tried in that order, and the first non-empty one is
                    // taken.
                    if (phone == null || phone == string.Empty)
                    {
                        phone = item.getField(7) as string;
                    }
                    if (phone == null || phone == string.Empty)
                    {
                        phone = item.getField(10) as string;
                    }
                    if (phone == null)
                    {
                        phone = string.Empty;
                    }

                    // Name fallback order: fields 5, 20 and 3, then the e-mail, then the phone,
                    // then field 13. With field 5 empty, 20 null, 3 empty and e-mail "a@b", the
                    // name is "a@b". After field 13 the name can still be null or empty.
                    itemName = item.getField(5) as string;
                    if (itemName == null || itemName == string.Empty)
                    {
                        itemName = item.getField(20) as string;
                    }
                    if (itemName == null || itemName == string.Empty)
                    {
                        itemName = item.getField(3) as string;
                    }
                    if (itemName == null || itemName == string.Empty)
                    {
                        itemName = email;
                    }
                    if (itemName == null || itemName == string.Empty)
                    {
                        itemName = phone;
                    }
                    if (itemName == null || itemName == string.Empty)
                    {
                        itemName = item.getField(13) as string;
                    }
                }
                // Checked in whether or not the object was a ContactItemMBOX.
                location.checkIn();
            }

            return res;
        }

        /// <summary>
        /// Adds the contact at itemPath, named itemName or, when that is blank, by the contact's own
        /// name, with its phone and e-mail.
        /// </summary>
        protected void addContactItem(PathGeneric itemPath, string itemName, MediaCollection items, ref ExceptionList errorList)
        {
            MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
            mediaCollectionItem.location = new UniversalLocation(itemPath);

            string email = string.Empty;
            string phone = string.Empty;
            string name = string.Empty;
            // The returned flag is not used; the three strings start empty, so they stay empty if
            // nothing could be read.
            getContactAdditionalInfo(mediaCollectionItem.location, ref email, ref phone, ref name, ref errorList);

            // A null or whitespace-only itemName such as "  " falls back to the contact's own
            // name, which can itself be null.
            mediaCollectionItem.displayName = (itemName != null && itemName.Trim().Length > 0) ? itemName : name;
            mediaCollectionItem.MediaProps = new MediaPropsContact(mediaCollectionItem.displayName, phone, email);
            mediaCollectionItem.MediaProps.MediaType = MediaTypeFlags.Contacts;

            items.AddItem(ref mediaCollectionItem);
        }
	}
}
