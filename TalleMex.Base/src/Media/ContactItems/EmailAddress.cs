using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TalleMex.Media.ContactItems
{
	/// <summary>
	/// Serializable object that contains a valid email address - does not check well formedness.
	/// </summary>
    public class EmailAddress : IComparable, ICloneable
    {
		#region Public enums
        #region EmailAddressType
		/// <summary>
		/// EmailAddressType represents work address versus home address.
		/// </summary>
        public enum EmailAddressType
        {
            /// <summary>
            /// Address is 0 and is the default; the constructor also sets it explicitly.
            /// </summary>
            Address = 0,
            HomeAddress,
            BusinessAddress
        };
        #endregion
        #endregion

		#region Public members
        /// <summary>
        /// AddressType is free text and separate from CurrentType; neither one sets the other.
        /// </summary>
        public string Address;
        public string AddressType;
        public string EmailDisplayName;
        /// <summary>
        /// EmailDisplayName and EMailDisplayName are two separate fields; both are printed,
        /// compared and cloned.
        /// </summary>
        public string EMailDisplayName;
        public EmailAddressType CurrentType;
        public int Number;
		#endregion

		#region Constructor
        /// <summary>
        /// Constructor sets the default address type
        /// </summary>
        public EmailAddress()
        {
            CurrentType = EmailAddressType.Address;
        }
		#endregion

		#region ToString
        /// <summary>
        /// Standard ToString method without formatting
        /// </summary>
        /// <returns>String with Address, Type, DisplayName</returns>
        public override string ToString()
        {
            // Parts are joined with no separator; Number and CurrentType are left out, so they do
            // not affect CompareTo.
            return string.Format("{0}{1}{2}{3}", Address, AddressType, EmailDisplayName, EMailDisplayName);
        }

        #endregion

        #region ICOMPARABLE and ICLONEABLE
        public int CompareTo(object obj)
        {
            EmailAddress paOther = obj as EmailAddress;
            if (paOther == null)
            {
                return -1;
            }
            return (this.ToString().CompareTo(paOther.ToString()));
        }

        /// <summary>
        /// All members are strings, an enum or an int, so this copy shares nothing with the
        /// original.
        /// </summary>
        public object Clone()
        {
            EmailAddress ea = new EmailAddress();
            ea.Address = this.Address;
            ea.AddressType = this.AddressType;
            ea.EMailDisplayName = this.EMailDisplayName;
            ea.EmailDisplayName = this.EmailDisplayName;
            ea.Number = this.Number;
            ea.CurrentType = this.CurrentType;
            return ea;
        }
        #endregion
    }
}
