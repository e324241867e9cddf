/*
 * Represents a contact whose fields are keyed by this class's FieldTypes numbers and stored in the
 * inherited sorted fields list. ToString writes a bordered dump headed by the runtime type. It
 * walks the entries in ascending key order and expands ArrayList values into a count line plus one
 * line per element.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;

namespace TalleMex.Media.ContactItems
{
    public class ContactItemMBOX : UniversalContactItem
    {
        public ContactItemMBOX()
            : base()
        {

        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("------------------------------------\n");
            s.AppendFormat("Contact {0}\n", GetType());
            foreach( DictionaryEntry entry in fields )
            {
                if( entry.Value is ArrayList )
                {
                    s.AppendFormat("{0}.Count\t\t{1}\n",(FieldTypes)entry.Key, ((ArrayList)entry.Value).Count);
                    foreach( object o in (ArrayList)entry.Value )
                    {
                        s.AppendFormat("{0}:\t\t{1}\n", (FieldTypes)entry.Key, o);
                    }
                    continue;
                }
                // Non-list values print through their own ToString. An EmailAddress or
                // PostalAddress stored here, for instance, shows its fields run together without
                // separators.
                s.AppendFormat("{0}:\t\t{1}\n",(FieldTypes)entry.Key, entry.Value);
            }
            s.Append("------------------------------------");
            return s.ToString();
        }

        /// <summary>
        /// FIRST_NAME is 0 and each later member is one higher, so EMAIL_ADDRESSES is 29. Inserting
        /// a member mid-list changes the number of every member after it. Key 0 here is a real
        /// field, not a NONE marker.
        /// </summary>
        public enum FieldTypes
        {
            FIRST_NAME = 0,
            MIDDLE_NAME,
            LAST_NAME,
            NICKNAME,
            EMAIL_ADDRESS,
            DISPLAY_NAME,
            BUSINESS_TELEPHONE_NUMBER,
            HOME_TELEPHONE_NUMBER,
            BUSINESS_FAX_NUMBER,
            HOME_FAX_NUMBER,
            CELLULAR_TELEPHONE_NUMBER,
            MESSAGE_SIZE,
            JOB_TITLE,
            COMPANY_NAME,
            PREFIX,
            SUFFIX,
            BIRTHDAY,
            WEDDING_ANNIVERSARY,
            SPOUSE_NAME,
            GENDER,
            FILE_AS,
            BEEPER_PHONE,
            ISDN_PHONE,
            DEPARTMENT,
            OFFICE_LOCATION,
            MANAGER_NAME,
            ASSISTANT_NAME,
            PROFESSION,
            POSTAL_ADDRESSES,
            EMAIL_ADDRESSES
        };    
    }
}
