/*
 * Reports a conversion failure between two media locations, recording their native paths, the kind
 * of failure and, optionally, a display name.
 */
using System;
using TalleMex.Media.Pathes;

namespace TalleMex.Media.Exceptions
{
	public class ConverterException: ApplicationException
	{
		public enum Type
		{
			convertering_error,
			unique_name_creation_error
		}

        private String m_displayName;
        public String displayName
        {
            get
            {
                return m_displayName;
            }
        }

		public Type m_type;

		private PathGeneric m_from;
		private PathGeneric m_to;

		public PathGeneric from
		{
			get
			{
				return m_from;
			}
		}

		public PathGeneric to
		{
			get
			{
				return m_to;
			}
		}

        public Type type
        {
            get
            {
                return m_type;
            }
        }

        public ConverterException(MediaLocations.UniversalLocation _from, MediaLocations.UniversalLocation _to, Type tp)
		{
            // The locations are reduced to their native paths at once, so a null location throws
            // NullReferenceException here.
            m_from = _from.nativePath;
            m_to = _to.nativePath;
			m_type = tp;
		}
		/// <summary>
		/// Same as the three-argument form, but also sets displayName, which otherwise stays null.
		/// </summary>
		public ConverterException(MediaLocations.UniversalLocation _from, MediaLocations.UniversalLocation _to, Type tp, String _displayName)
        {
			m_from = _from.nativePath;
			m_to = _to.nativePath;
			m_type = tp;
			m_displayName = _displayName;
		}
	}
}
