/*
 * Holds one shared MAPI object, created and initialized on the first access to Mapi, and compares
 * MAPI entry IDs through it.
 */
using System;
using MapiDotNet;
using TalleMex.Util;

namespace TalleMex.Media.ApiManagers
{
	public class MAPIManager
	{
		static private CMapi m_mapi = null;
		static private Boolean m_MapiInitialized = false;

		public static Boolean MapiInitialized
		{
			get
			{
				return Mapi != null && m_MapiInitialized ;
			}
		}

		public static CMapi Mapi
		{
			get
			{
                if (m_mapi == null)
                {
                    m_mapi = new CMapi();
                    m_MapiInitialized = m_mapi.Initialize();
                }
				return m_mapi;
			}
		}

		public static int compareEntryIds(String id1, String id2)
		{
			if (Mapi.compareEntryIDs(id1, id2))
			{
				return 0;
			}
			// IDs that MAPI does not report as equal are ordered as plain strings, so callers
			// still get a sort order.
			return id1.CompareTo(id2);
		}

	}
}
