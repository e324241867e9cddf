/*
 * Represents a contact keyed by this class's numeric FieldTypes ids, held in the inherited sorted
 * fields list. ToString produces a bordered text dump headed by the runtime type name. Each entry
 * is printed in ascending key order under its FieldTypes name, and list-valued entries are
 * expanded into a count line plus one line per element. The ids and the layout are the same as in
 * the Blackberry contact class.
 */
using System;
using System.Text;
using System.Collections;

namespace TalleMex.Media.ContactItems
{
    public class ContactItemBREW : UniversalContactItem
    {
        public ContactItemBREW()
            : base()
        {

        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("------------------------------------\n");
            // GetType gives the full runtime type name, so a subclass reports its own type here.
            s.AppendFormat("Contact {0}\n", GetType());
            foreach( DictionaryEntry entry in fields )
            {
                // Only ArrayList values are expanded. Any other collection is printed as one line
                // through its own ToString.
                if( entry.Value is ArrayList )
                {
                    s.AppendFormat("{0}.Count\t\t{1}\n",(FieldTypes)entry.Key, ((ArrayList)entry.Value).Count);
                    foreach( object o in (ArrayList)entry.Value )
                    {
                        s.AppendFormat("{0}:\t\t{1}\n", (FieldTypes)entry.Key, o);
                    }
                    continue;
                }
                // Keys missing from FieldTypes print as bare numbers, for example 10, which has no
                // name.
                s.AppendFormat("{0}:\t\t{1}\n",(FieldTypes)entry.Key, entry.Value);
            }
            s.Append("------------------------------------");
            return s.ToString();
        }

        /// <summary>
        /// Values are explicit because the numbering is not contiguous. For example, URL jumps from
        /// 8 to 13, and RESERVED_SIRIUS_150 is 196, not 48.
        /// </summary>
        public enum FieldTypes
        {
            NONE = 0,
            FIRSTNAME = 1,
            MIDDLENAME = 2,
            LASTNAME = 3,
            NICKNAME = 4,
            NAME = 5,
            ORG = 6,
            JOBTITLE = 7,
            ADDRESS = 8,
            URL = 13,
            DEPARTMENT = 14,
            EMAIL = 15,
            GENDER = 16,
            PHONE_WORK = 17,
            PHONE_HOME = 18,
            PHONE_FAX = 19,
            PHONE_VOICE = 20,
            PHONE_PREF = 21,
            PHONE_CELL = 22,
            PHONE_PAGER = 23,
            PHONE_GENERIC = 24,
            PHONE_OTHER = 25,
            BDAY = 26,
            SORTSTRING = 27,
            NOTES = 28,
            SIP_URL = 29,
            DIAL_STRING = 30,
            INDEX = 31,
            VOICETAG = 32,
            RINGTONE = 33,
            SPEED_DIAL = 34,
            NAMESUFFIX = 35,
            NAMEPREFIX = 36,
            OTHERNAME = 37,
            PHOTO = 38,
            PHOTOURL = 39,
            UID = 43,
            PUBLICKEY = 44,
            PUBLICKEYSTRING = 45,
            UNIQUE_ID = 46,
            RESERVED_SIRIUS_1 = 47,
            RESERVED_SIRIUS_150 = 196,
            FIELDID_PRIMARY_PHONE = 197,
        };
    }
}
