/*
 * Lazily creates one shared Windows Contacts object, but only when the OS major version is 6. On
 * any other version, Manager returns null every time.
 */
using System;
using WindowsContactsDotNet;

namespace TalleMex.Media.ApiManagers
{
	public class WindowsContactsManager
	{
		private static CWindowsContacts m_Manager = null;

		public static CWindowsContacts Manager
		{
			get
			{
				if (m_Manager == null && Environment.OSVersion.Version.Major == 6)
				{
					m_Manager = new CWindowsContacts();
				}
				return m_Manager;
			}
		}
	}
}
