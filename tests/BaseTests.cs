/*
 * Tests that UniversalContactItem.fillFields copies fields out of contacts of other kinds, that
 * its values and clones are independent of their sources, that Localizer looks up texts, and that
 * BrandingConfig's images and strings load. The first test fills one universal contact from two
 * sources in turn and checks every mapped field; the other two read static members only.
 */
using System.Collections;
using TalleMex.Media.ContactItems;
using TalleMex.Util.Localization;
using Xunit;
using U = TalleMex.Media.ContactItems.UniversalContactItem;

namespace LorreRen.Tests
{
    public class BaseTests
    {
        [Fact]
        public void ContactFieldsAreCarriedBetweenKindsAsCopies()
        {
            // The address and e-mail objects stay in local variables so that the test can change
            // them after copying and see whether the copies follow.
            PostalAddress home = new PostalAddress();
            home.City = "Lyon";
            home.AddressType = PostalAddress.PostalAddressType.HomeAddress;
            EmailAddress mail = new EmailAddress();
            mail.Address = "ann@example.org";

            ContactItemS60 phone = new ContactItemS60();
            phone.setField((int)ContactItemS60.FieldTypes.FN, "Ann");
            // TEL_LIST holds two numbers, so the TEL row below, which reads position 1, must give
            // "222" and shows that positions count from 0.
            phone.setField((int)ContactItemS60.FieldTypes.TEL_LIST, new ArrayList(new object[] { "111", "222" }));
            phone.setField((int)ContactItemS60.FieldTypes.MOBILE_LIST, "333");

            ContactItemMBOX desktop = new ContactItemMBOX();
            desktop.setField((int)U.FieldTypes.POSTAL, home);
            desktop.setField((int)U.FieldTypes.EMAIL, new ArrayList(new object[] { mail }));

            UniversalContactItem universal = new UniversalContactItem();
            // Each row names the destination field and its position, then the source field and its
            // position; U.ELEMENT takes a single value, U.ARRAY a whole list, and a number one
            // place in a list.
            universal.fillFields(phone, new int[][] {
                new int[] { (int)U.FieldTypes.FIRST_NAME, U.ELEMENT, (int)ContactItemS60.FieldTypes.FN, U.ELEMENT },
                new int[] { (int)U.FieldTypes.TEL, U.ELEMENT, (int)ContactItemS60.FieldTypes.TEL_LIST, 1 },
                new int[] { (int)U.FieldTypes.MOBILE, 0, (int)ContactItemS60.FieldTypes.MOBILE_LIST, U.ELEMENT },
                new int[] { (int)U.FieldTypes.NOTE, U.ELEMENT, (int)ContactItemS60.FieldTypes.NAME, U.ELEMENT } });
            // A second fillFields call on the same contact adds fields, and the asserts below show
            // that FIRST_NAME from the first call is still there.
            universal.fillFields(desktop, new int[][] {
                new int[] { (int)U.FieldTypes.POSTAL, U.ELEMENT, (int)U.FieldTypes.POSTAL, U.ELEMENT },
                new int[] { (int)U.FieldTypes.EMAIL, U.ARRAY, (int)U.FieldTypes.EMAIL, U.ARRAY } });

            Assert.Equal("Ann", universal.getField((int)U.FieldTypes.FIRST_NAME));
            Assert.Equal("222", universal.getField((int)U.FieldTypes.TEL));
            // MOBILE is filled at position 0 from a single value, so it becomes a one-item list
            // holding "333".
            Assert.Equal(new ArrayList(new object[] { "333" }), (ArrayList)universal.getField((int)U.FieldTypes.MOBILE));
            // NAME was never set on the phone contact, so NOTE stays null.
            Assert.Null(universal.getField((int)U.FieldTypes.NOTE));

            // Values are cloned: changing the source afterwards leaves the copy as it was.
            home.City = "Paris";
            mail.Address = "changed@example.org";
            PostalAddress copied = (PostalAddress)universal.getField((int)U.FieldTypes.POSTAL);
            Assert.Equal("Lyon", copied.City);
            Assert.Equal(PostalAddress.PostalAddressType.HomeAddress, copied.AddressType);
            Assert.Equal("ann@example.org", ((EmailAddress)((ArrayList)universal.getField((int)U.FieldTypes.EMAIL))[0]).Address);

            // A clone, as a contact conversion makes, has fields of its own.
            UniversalContactItem clone = (UniversalContactItem)universal.Clone();
            clone.setField((int)U.FieldTypes.FIRST_NAME, "Bob");
            Assert.Equal("Ann", universal.getField((int)U.FieldTypes.FIRST_NAME));
        }

        [Fact]
        public void LocalizerGivesTheTextOfAKeyAndEmptyForAnUnknownKey()
        {
            Assert.Equal("Cancel", Localizer.GetString("Cancel"));
            Assert.Equal("", Localizer.GetString("NoSuchKeyInTheStrings"));
        }

        [Fact]
        public void BrandingResourcesLoad()
        {
            // Only presence is checked: each image must load and each string must be non-empty,
            // whatever their content.
            Assert.NotNull(BrandingConfig.Images.ThirdPartyOfferButtonNormal);
            Assert.NotNull(BrandingConfig.Images.ThirdPartyOfferButtonMouseDown);
            Assert.NotNull(BrandingConfig.Images.ThirdPartyOfferButtonMouseEnter);
            Assert.NotEqual("", BrandingConfig.Strings.ThirdPartyOfferURL);
            Assert.NotEqual("", BrandingConfig.Strings.ThirdPartyOfferCaption);
        }
    }
}
