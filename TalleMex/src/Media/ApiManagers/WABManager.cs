/*
 * Lazily creates one shared CWab object and compares WAB entry IDs as ordinary strings, without
 * calling into the address book.
 */
using System;
using MapiDotNet;
using TalleMex.Util;

namespace TalleMex.Media.ApiManagers
{
	public class WABManager
	{
		static private CWab m_wab = null;

		public static CWab Wab
		{
			get
			{
				if (m_wab == null)
				{
					m_wab = new CWab();
				}
				return m_wab;
			}
		}

		public static int compareEntryIds(String id1, String id2)
		{
			return id1.CompareTo(id2);
		}

	}
}
