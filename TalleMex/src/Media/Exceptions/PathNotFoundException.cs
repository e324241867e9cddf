/*
 * Signals that a location could not be found, keeping only its native path. A null location throws
 * when that path is read.
 */
using System;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;

namespace TalleMex.Media.Exceptions
{
	public class PathNotFoundException: ApplicationException
	{
		private PathGeneric m_path;
		public PathGeneric path
		{
			get
			{
				return m_path;
			}
		}

		public PathNotFoundException(UniversalLocation location)
		{
            m_path = location.nativePath;
		}
	}
}
