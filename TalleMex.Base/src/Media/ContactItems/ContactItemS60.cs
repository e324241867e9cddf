/*
 * Represents a contact keyed by this class's block-numbered FieldTypes ids in the inherited sorted
 * fields list. ToString renders a bordered dump headed by the runtime type. It lists entries in
 * ascending key order, so name fields come before phones and notes come last. It also expands
 * ArrayList values into a count line plus one line per element.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;

namespace TalleMex.Media.ContactItems
{
    public class ContactItemS60 : UniversalContactItem
    {
        public ContactItemS60()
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
                s.AppendFormat("{0}:\t\t{1}\n", (FieldTypes)entry.Key, entry.Value);
            }
            s.Append("------------------------------------");
            return s.ToString();
        }

        /// <summary>
        /// No member has the value 0, so a stored key of 0 prints as a bare number.
        /// </summary>
        public enum FieldTypes
        {
            NAME = 1,
            FN,
            MN,
            LN,
            TITLE,
            SUFFIX,
            COMPANY,
            JOB_TITLE_LIST,
            BIRTHDAY,
            PICTURE,
            NICKNAME,
            FORMAL_NAME,
            /// <summary>
            /// The ids are grouped in blocks of sixteen. Each family's home and work variants
            /// follow its base id, so TEL_HOME_LIST is 33 and TEL_WORK_LIST is 34. Names run from 1
            /// to 12.
            /// </summary>
            TEL_LIST = 32,
            TEL_HOME_LIST,
            TEL_WORK_LIST,
            TEL_PREF_LIST,
            TEL_CAR_LIST,
            TEL_DATA_LIST,
            PAGER_LIST = 48,
            MOBILE_LIST = 64,
            MOBILE_HOME_LIST,
            MOBILE_WORK_LIST,
            FAX_LIST = 80,
            FAX_HOME_LIST,
            FAX_WORK_LIST,
            VIDEO_LIST = 96,
            VIDEO_HOME_LIST,
            VIDEO_WORK_LIST,
            VOIP_LIST = 112,
            VOIP_HOME_LIST,
            VOIP_WORK_LIST,
            /// <summary>
            /// 257 and 258 have no names, so EMAIL_LIST at 259 follows a gap.
            /// </summary>
            POSTAL_LIST = 256,
            EMAIL_LIST = 259,
            WEB_LIST = 272,
            WEB_HOME_LIST,
            WEB_WORK_LIST,
            PTT_LIST = 288,
            SIP_FOR_VIDEO_LIST,
            SWIS = 304,
            /// <summary>
            /// NOTE_LIST is 512, and DTMF_LIST, UID and WIRELESS_VILLAGE follow as 513, 514 and
            /// 515.
            /// </summary>
            NOTE_LIST = 512,
            DTMF_LIST,
            UID,
            WIRELESS_VILLAGE
        }
    }
}
