/*
 * Declares a contact gender enumeration and a set of media kind flags that combine bitwise.
 */
using System;

namespace TalleMex.Media
{
    namespace ContactItems
    {
        public enum Gender
        {
            UNSPECIFIED,
            FEMALE,
            MALE
        }
    }


    [FlagsAttribute]
    public enum MediaTypeFlags
    {
        none = 0,

        Audio = 1,
        Video = 2,
        Pictures = 4,
        URLs = 8,
        Contacts = 16,
        Dummy = 32,

        /// <summary>
        /// Sets all low 16 bits, so it covers every flag above.
        /// </summary>
        All = 0xffff
    }
}
