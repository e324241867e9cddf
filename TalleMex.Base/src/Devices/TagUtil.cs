/*
 * Converts a Tags value into a fixed name string through an explicit switch over nine tags.
 */
using System;
using System.Windows.Forms;
using TalleMex.Util.Localization;

namespace TalleMex.Devices
{
    public class TagUtil
    {
        public TagUtil()
        {
        }
        /// <summary>
        /// Because the names are written out here rather than taken from Enum.ToString, renaming an
        /// enum member does not change the text returned.
        /// </summary>
        public static String TagToString(Tags tag)
        {
            // Starts empty, so a tag with no case in the switch, such as a newly added enum
            // member, yields an empty string instead of throwing.
            String retVal = "";
            switch (tag)
            {
                case Tags.Phone:
                    retVal = "Phone";
                    break;
                case Tags.Default:
                    retVal = "Default";
                    break;
                case Tags.Drive:
                    retVal = "Drive";
                    break;
                case Tags.PELRINOR:
                    retVal = "PELRINOR";
                    break;
                case Tags.Symbian:
                    retVal = "Symbian";
                    break;
                case Tags.S40:
                    retVal = "S40";
                    break;
                case Tags.SymbianS60:
                    retVal = "SymbianS60";
                    break;
                case Tags.WindowsMobile:
                    retVal = "WindowsMobile";
                    break;
                case Tags.BREW:
                    retVal = "BREW";
                    break;
            }
            return retVal;
        }
    }
}
