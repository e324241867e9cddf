/*
 * Exception raised when a media item cannot be converted. It carries the reason code and, when
 * given, the source format and the item's display name.
 */
using System;

using TalleMex.Media.Formats.MediaFormats;

namespace TalleMex.Engine.Exceptions
{
    public class ConvertionException : ApplicationException
    {
        public enum ExceptionType
        {
            NotConvertible
        }

        /// <summary>
        /// The three constructors fill more fields in turn, and fields left out stay null. No
        /// message is passed to ApplicationException, so the details can be read only through the
        /// properties below.
        /// </summary>
        public ConvertionException(ExceptionType _type)
        {
            m_type = _type;
        }

        public ConvertionException(ExceptionType _type, IFormatGeneric _sourceMediaFormat)
        {
            m_type = _type;
            m_sourceMediaFormat = _sourceMediaFormat;
        }

        public ConvertionException(ExceptionType _type, IFormatGeneric _sourceMediaFormat, string _itemDisplayName)
        {
            m_type = _type;
            m_sourceMediaFormat = _sourceMediaFormat;
            m_itemDisplayName = _itemDisplayName;
        }
        
        private ExceptionType m_type;
        private string m_itemDisplayName;
        /// <summary>
        /// Public as a field as well as through sourceMediaFormat; both give the same value.
        /// </summary>
        public  IFormatGeneric m_sourceMediaFormat = null;


        public ExceptionType    exceptionType    { get { return m_type; } }
        public IFormatGeneric   sourceMediaFormat { get { return m_sourceMediaFormat; } }
        public string           itemDisplayName { get { return m_itemDisplayName; } }
    }
}
