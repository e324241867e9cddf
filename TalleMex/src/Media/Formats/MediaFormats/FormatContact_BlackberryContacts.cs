/*
 * Contact format that overrides only the path type; settings, size, extensions and equality are
 * inherited from FormatContact.
 */
using System;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Media.Pathes;
using TalleMex.Media;

namespace TalleMex.Media.Formats.MediaFormats
{
    /// <summary>
    /// All instances compare equal to each other.
    /// </summary>
    public class FormatContact_BlackberryContacts : FormatContact
    {
        /// <summary>
        /// Contacts are stored as Blackberry contact items.
        /// </summary>
        public override Type GetPathType()
        {
            return typeof(PathBlackberryContactsItem);
        }
    }
}
