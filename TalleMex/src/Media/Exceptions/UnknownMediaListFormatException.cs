/*
 * Signals that the media list at a location has an unrecognized format, storing the location's
 * native path.
 */
using System;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;

namespace TalleMex.Media.Exceptions
{
	public class UnknownMediaListFormatException : ApplicationException
	{
		private PathGeneric m_path;
		public PathGeneric path
		{
			get
			{
				return m_path;
			}
		}

		public UnknownMediaListFormatException(UniversalLocation location)
		{
            m_path = location.nativePath;
		}
	}
}
