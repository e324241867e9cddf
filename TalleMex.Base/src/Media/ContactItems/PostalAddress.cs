using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TalleMex.Media.ContactItems
{
	/// <summary>
	/// Serializable class that represents a postal address
	/// </summary>
    public class PostalAddress : IComparable, ICloneable
    {
		#region Public enums
        #region PostalAddressType
		/// <summary>
		/// PostalAddressType represents work addresses, home addresses, etc.
		/// </summary>
        public enum PostalAddressType
        {
            ///<summary>
            /// Home address
            ///</summary>
            HomeAddress,
            ///<summary>
            /// Work address
            ///</summary>
            BusinessAddress,
            ///<summary>
            /// Other address
            ///</summary>
			Address
        };
        #endregion
		#endregion

		#region Public members
        /// <summary>
        /// Fields are public and may be null; ToString and Clone handle null because string.Format
        /// prints nulls as empty text.
        /// </summary>
        public string City;
        public string Country;
        public string StreetAddress;
        public string PostOfficeBox;
        public string PostalCode;
        public string State;
        ///<summary>
        /// Other data strings
        ///</summary>
        public string ExtendedData;
        ///<summary>
        /// Work address or home address when used widihin the FieldType.POSTAL SortedList
        ///</summary>
        public PostalAddressType AddressType;
		#endregion

		#region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PostalAddress()
        {
        }

		#endregion

		#region ToString
        /// <summary>
        /// Standard ToString method that does minimal formatting
        /// </summary>
        /// <returns>String containing the PostalAddress</returns>
        public override string ToString()
        {
            // The parts are joined with no separator, so different addresses can print the same
            // text, e.g. City "AB" and Country "" against City "A" and Country "B". ExtendedData
            // and AddressType are not printed.
            return string.Format("{0}{1}{2}{3}{4}{5}",
                City,
                Country,
                StreetAddress,
                PostOfficeBox,
                PostalCode,
                State);
        }
		#endregion

        #region ICOMPARABLE and ICLONEABLE
        public int CompareTo(object obj)
        {
            // Any non-address, including null, sorts before this one.
            PostalAddress paOther = obj as PostalAddress;
            if (paOther == null)
            {
                return -1;
            }
            // Since ExtendedData and AddressType are not in ToString, addresses that differ only
            // in them compare as 0.
            return (this.ToString().CompareTo(paOther.ToString()));
        }

        /// <summary>
        /// Every field is a string or an enum, so copying the members gives a fully independent
        /// copy.
        /// </summary>
        public object Clone()
        {
            PostalAddress pa = new PostalAddress();
            pa.City = this.City;
            pa.Country = this.Country;
            pa.StreetAddress = this.StreetAddress;
            pa.PostOfficeBox = this.PostOfficeBox;
            pa.PostalCode = this.PostalCode;
            pa.State = this.State;
            pa.ExtendedData = this.ExtendedData;
            pa.AddressType = this.AddressType;
            return pa;
        }
        #endregion
	}
}
