/*
 * Represents a contact keyed by this class's sequential FieldTypes numbers in the inherited sorted
 * fields list. ToString renders a bordered dump headed by the runtime type, listing entries in
 * ascending key order and expanding ArrayList values into a count line and one line per element.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;

namespace TalleMex.Media.ContactItems
{
    public class ContactItemPELRINOR : UniversalContactItem
    {
        public ContactItemPELRINOR()
            : base()
        {

        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("------------------------------------\n");
            s.AppendFormat("Contact {0}\n", GetType());
            foreach (DictionaryEntry entry in fields)
            {
                if (entry.Value is ArrayList)
                {
                    s.AppendFormat("{0}.Count\t\t{1}\n", (FieldTypes)entry.Key, ((ArrayList)entry.Value).Count);
                    foreach (object o in (ArrayList)entry.Value)
                    {
                        s.AppendFormat("{0}:\t\t{1}\n", (FieldTypes)entry.Key, o);
                    }
                    continue;
                }
                // A key outside 0 to 24 prints as its bare number.
                s.AppendFormat("{0}:\t\t{1}\n", (FieldTypes)entry.Key, entry.Value);
            }
            s.Append("------------------------------------");
            return s.ToString();
        }

        public enum FieldTypes
        {
            /// <summary>
            /// Unknown takes 0 and the rest count up from FieldId at 1, so GivenName is 2 and
            /// PostalAddress is 24. Reordering members changes the ids.
            /// </summary>
            Unknown = 0,
            FieldId = 1,
            GivenName,
            MiddleName,
            Surname,
            NickName,
            CompanyName,
            Email,
            Prefix,
            Suffix,
            Birthday,
            WeddingAnniversary,
            SpouseName,
            Department,
            OfficeLocation,
            AssistantName,
            JobTitle,
            CellularPhone,
            BusinessPhone,
            HomePhone,
            BusinessFax,
            HomeFax,
            BeeperPhone,
            ISDNPhone,
            PostalAddress
        };
    }
}
