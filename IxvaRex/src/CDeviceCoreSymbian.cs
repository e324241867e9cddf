/*
 * Wraps a native device connection for Symbian-family phones and exposes device details and
 * contact operations. Serial number and display name are read straight from a native device record
 * through a raw pointer. Public load, save and create calls for Series 40 and Series 60 pass to
 * shared helpers, each with a fixed device type. PrepareContact chooses how a contact is filled in
 * by that type. Two overloads translate postal address kinds to and from numeric field codes, and
 * CloseContactsConnection releases the native handles it holds.
 */
namespace IxvaRex;
using System.Collections;
using System.Runtime.CompilerServices;
public partial class CDeviceCoreSymbian : CDeviceCoreGeneric
{
    /// <summary>
    /// Only Series 40 and the two Series 60 editions map to an operating system tag in
    /// getOperatingSystemVersion, and every other value yields null there.
    /// </summary>
    public enum DeviceType : uint
    {
        UNKNOWN_DEVICE = 0,
        SERIES80_DEVICE = 33554688,
        SERIES60_2ED_DEVICE = 33554448,
        SERIES60_3ED_DEVICE = 33554464,
        SERIES40_DEVICE = 16777217,
        NOKIA7710_DEVICE = 33558528,
    }
    private DeviceType deviceType;
    /// <summary>
    /// Points at a native device record whose first two fields are pointers to null-terminated
    /// 8-bit strings: serial number, then display name.
    /// </summary>
    private unsafe CONAPI_DEVICE* pDevice;
    private uint dwMedia;
    private uint dwDeviceID;
    /// <summary>
    /// Native handles that CloseContactsConnection closes and then clears, with null meaning not
    /// open.
    /// </summary>
    private unsafe void* m_hDMHandle;
    private unsafe void* m_hContacts;
    private bool initialized;
    private TalleMex.Devices.SymbianDeviceInfo m_deviceInfo;
    private ArrayList contactIDs;
    private object m_CS;
    public virtual unsafe string getSerialNumber()
    {
        if (pDevice != null)
        {
            // Takes the first pointer in the record and copies the null-terminated string it
            // points to into a new managed string.
            return new string(*(sbyte**) pDevice);
        }
        return (null);
    }
    public override unsafe string getDisplayName()
    {
        if (pDevice != null)
        {
            // The display-name pointer follows the serial-number pointer in the native record.
            return new string(*(sbyte**) ((byte*) pDevice + sizeof(sbyte*)));
        }
        return (null);
    }
    public override TalleMex.Size.Size getScreenSize()
    {
        TalleMex.Size.Size dummy = default(TalleMex.Size.Size);
        return dummy;
    }
    public DeviceType getDeviceType()
    {
        return deviceType;
    }
    public override object getOperatingSystemVersion()
    {
        // For example, SERIES80_DEVICE or NOKIA7710_DEVICE matches no case and returns null.
        switch (getDeviceType())
        {
            case DeviceType.SERIES40_DEVICE:
                return (TalleMex.Devices.Tags.S40);
            case DeviceType.SERIES60_2ED_DEVICE:
            case DeviceType.SERIES60_3ED_DEVICE:
                return (TalleMex.Devices.Tags.SymbianS60);
        }
        return (null);
    }
    public override object getPhoneModel()
    {
        if (m_deviceInfo != null)
        {
            return (m_deviceInfo.TypeName);
        }
        return (null);
    }
    virtual public bool getContactsS60(ArrayList ItemsList)
    {
        return (getContacts(ItemsList, true));
    }
    virtual public bool loadContactS60(CSymbianContactId aContactId, TalleMex.Media.ContactItems.ContactItemS60 aContact)
    {
        return (loadContact(aContactId, aContact));
    }
    virtual public bool saveContactS60(CSymbianContactId aContactId, TalleMex.Media.ContactItems.ContactItemS60 aContact)
    {
        // The device type is fixed to SERIES60_3ED_DEVICE whatever the stored deviceType holds.
        return (saveContact(aContactId, aContact, DeviceType.SERIES60_3ED_DEVICE));
    }
    virtual public bool getContactsS40(ArrayList ItemsList)
    {
        return (getContacts(ItemsList, true));
    }
    virtual public bool loadContactS40(CSymbianContactId aContactId, TalleMex.Media.ContactItems.ContactItemS60 aContact)
    {
        return (loadContact(aContactId, aContact));
    }
    virtual public bool saveContactS40(CSymbianContactId aContactId, TalleMex.Media.ContactItems.ContactItemS60 aContact)
    {
        // The device type is fixed to SERIES40_DEVICE whatever the stored deviceType holds.
        return (saveContact(aContactId, aContact, DeviceType.SERIES40_DEVICE));
    }
    virtual public bool createContactS40(CSymbianContactId aContactId)
    {
        return (createContact(aContactId, DeviceType.SERIES40_DEVICE));
    }
    virtual public bool createContactS60(CSymbianContactId aContactId)
    {
        return (createContact(aContactId, DeviceType.SERIES60_3ED_DEVICE));
    }
    virtual protected unsafe void CloseContactsConnection()
    {
        // Each handle is closed only if set and then nulled, so a second call, or a call with
        // nothing open, does nothing.
        if (m_hDMHandle != null)
        {
            UnmanagedFunction.CONACloseDM(m_hDMHandle);
            m_hDMHandle = null;
        }
        if (m_hContacts != null)
        {
            UnmanagedFunction.DACloseCA(m_hContacts);
            m_hContacts = null;
        }
    }
    /// <summary>
    /// Maps to field codes 256, 257 and 258, and any unlisted kind falls back to 258, the same code
    /// as Address.
    /// </summary>
    private uint GetAddressType(TalleMex.Media.ContactItems.PostalAddress.PostalAddressType postalAddressType)
    {
        switch (postalAddressType)
        {
            case TalleMex.Media.ContactItems.PostalAddress.PostalAddressType.HomeAddress:
                return (256u);
            case TalleMex.Media.ContactItems.PostalAddress.PostalAddressType.BusinessAddress:
                return (257u);
            case TalleMex.Media.ContactItems.PostalAddress.PostalAddressType.Address:
                return (258u);
        }
        return (258u);
    }
    /// <summary>
    /// Inverse of the overload above: 256 gives home, 257 gives business, and 258 or any other code
    /// gives Address, so each kind round-trips.
    /// </summary>
    private TalleMex.Media.ContactItems.PostalAddress.PostalAddressType GetAddressType(uint SymbianFieldType)
    {
        switch (SymbianFieldType)
        {
            case 256u:
                return (TalleMex.Media.ContactItems.PostalAddress.PostalAddressType.HomeAddress);
            case 257u:
                return (TalleMex.Media.ContactItems.PostalAddress.PostalAddressType.BusinessAddress);
        }
        return (TalleMex.Media.ContactItems.PostalAddress.PostalAddressType.Address);
    }
    private unsafe bool PrepareContactS40(CA_DATA_CONTACT* DestContact, TalleMex.Media.ContactItems.ContactItemS60 aContact)
    {
        bool ret;
        // Runs the three-argument overload in two passes, first with true and then with false. The
        // second pass runs only if the first succeeds, and the first failure is what gets
        // returned.
        ret = PrepareContactS40(DestContact, aContact, true);
        if (ret)
        {
            ret = PrepareContactS40(DestContact, aContact, false);
        }
        return (ret);
    }
    private unsafe bool PrepareContact(CA_DATA_CONTACT* DestContact, TalleMex.Media.ContactItems.ContactItemS60 aContact, DeviceType type)
    {
        // Series 40 goes through the two-pass preparation and both Series 60 editions go through
        // PrepareContactS60. Any other type, including UNKNOWN_DEVICE, returns false without
        // touching DestContact.
        switch (type)
        {
            case DeviceType.SERIES40_DEVICE:
                return (PrepareContactS40(DestContact, aContact));
            case DeviceType.SERIES60_2ED_DEVICE:
            case DeviceType.SERIES60_3ED_DEVICE:
                return (PrepareContactS60(DestContact, aContact));
        }
        return (false);
    }
}
