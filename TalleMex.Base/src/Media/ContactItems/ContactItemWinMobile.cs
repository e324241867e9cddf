/*
 * Represents a contact keyed by this class's consecutive FieldTypes numbers in the inherited
 * sorted fields list. ToString renders a bordered dump headed by the runtime type. It walks the
 * entries in ascending key order, so FIRST_NAME at key 0 prints first. ArrayList values are
 * expanded into a count line and then one line per element.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;

namespace TalleMex.Media.ContactItems
{
	/// <summary>
	/// Serializable class that contains a wince contact.
	/// </summary>
	public class ContactItemWinMobile : UniversalContactItem
	{
		#region Constructor
    /// <summary>
    /// The base constructor creates the empty field list, so a new item prints only its header and
    /// borders.
    /// </summary>
    public ContactItemWinMobile() : base()
    {

    }
		#endregion

		#region ToString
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
                // A key above 33 has no name and prints as its bare number.
                s.AppendFormat("{0}:\t\t{1}\n", (FieldTypes)entry.Key, entry.Value);
            }
            s.Append("------------------------------------");
            return s.ToString();
        }
		#endregion

        #region FieldTypes
        /// <summary>
        /// FIRST_NAME is 0 and each member adds one, giving 34 members that end with YOMI_LAST_NAME
        /// at 33. POSTAL_ADDRESSES is 18 and EMAIL_ADDRESSES is 19.
        /// </summary>
        public enum FieldTypes
        {
            FIRST_NAME = 0,
            MIDDLE_NAME,
            LAST_NAME,
            BUSINESS_TELEPHONE_NUMBER,
            HOME_TELEPHONE_NUMBER,
            BUSINESS_FAX_NUMBER,
            HOME_FAX_NUMBER,
            MOBILE_TELEPHONE_NUMBER,
            TITLE,
            COMPANY_NAME,
            SUFFIX,
            BIRTHDAY,
            ANNIVERSARY,
            SPOUSE,
            FILE_AS,
            DEPARTMENT,
            OFFICE_LOCATION,
            ASSISTANT_NAME,
            POSTAL_ADDRESSES,
            EMAIL_ADDRESSES,
            PAGER_NUMBER,
            JOB_TITLE,
            HOME2_TELEPHONE_NUMBER,
            CAR_TELEPHONE_NUMBER,
            ASSISTANT_TELEPHONE_NUMBER,
            CHILDREN,
            CATEGORIES,
            WEB_PAGE,
            BUSINESS2_TELEPHONE_NUMBER,
            RADIOTELEPHONE_NUMBER,
			BODY,
			YOMI_COMPANY_NAME,
			YOMI_FIRST_NAME,
			YOMI_LAST_NAME
        };
    #endregion
	}
}
