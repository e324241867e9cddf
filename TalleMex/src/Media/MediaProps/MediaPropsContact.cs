/*
 * Carries a contact's display name, phone and email, all set by the constructor. SetMediaInfo does
 * nothing, so media analysis never overwrites these values.
 */
using TalleMex.Util;
using TalleMex.Util.Transcoder;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Media.MediaProps
{
	public class MediaPropsContact : MediaPropsGeneric
	{
        public string   DisplayName;         // display name of contact
		public string   Phone;               // phone number of contact
        public string   Email;               // email account of contact

		public MediaPropsContact(string displayName, string phone, string email)
		{
            DisplayName = displayName;
			Phone = phone;
			Email = email;
		}

		override public void SetMediaInfo(MediaInfo mediaInfo)
		{
		}

	}
}
