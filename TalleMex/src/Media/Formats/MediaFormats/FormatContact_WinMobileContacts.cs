/*
 * Contact format whose items use the PathWinMobileContactItem path type; everything else comes
 * from FormatContact.
 */
using System;

using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.MediaProps;
using TalleMex.Capabilities;
using TalleMex.Media.Pathes;
using TalleMex.Media;

namespace TalleMex.Media.Formats.MediaFormats
{
    public class FormatContact_WinMobileContacts : FormatContact
    {
        public override Type GetPathType()
        {
            return typeof(PathWinMobileContactItem);
        }
    }
}
