// Stand-in for the Nokia contacts API's contact id: the name of the contact's file in the
// phone folder's contacts/ (see PhoneFolders.cs).
namespace IxvaRex
{
	public class CSymbianContactId
	{
		private string m_uid = "";

		public bool IsEmpty()
		{
			return m_uid.Length == 0;
		}

		public string GetName()
		{
			return m_uid;
		}

		public string UidToString()
		{
			return m_uid;
		}

		public void StringToUid(string uid)
		{
			m_uid = uid;
		}

		public int CompareTo(CSymbianContactId other)
		{
			return string.CompareOrdinal(m_uid, other.m_uid);
		}
	}
}
