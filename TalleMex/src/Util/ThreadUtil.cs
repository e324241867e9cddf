/*
 * Exposes maxSheduledThreadsCount as a read-only static value backed by a private field that is
 * initialized to 1.
 */
using System;
using TalleMex.Util;

namespace TalleMex.Util
{
	/// <summary>
	/// Summary description for ThreadUtil.
	/// </summary>
	public class ThreadUtil
	{
		public static int maxSheduledThreadsCount
		{
			get
			{
				return m_maxSheduledThreadsCount;
			}
		}

		/// <summary>
		/// Only this class can set the field; callers read it through the property.
		/// </summary>
		private static int m_maxSheduledThreadsCount = 1;

		static ThreadUtil()
		{
			if (TalleMex.Util.Licensing.LicensingManager.isFullGui())
			{
				string cpuNumber = System.Environment.GetEnvironmentVariable("NUMBER_OF_PROCESSORS");
				if (cpuNumber != "")
				{
				}
			}
		}
	}
}
