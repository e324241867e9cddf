/*
 * Keeps boolean flags by string id for the whole process in one shared instance, made on first use
 * and backed by a SortedList that is also created on first use.
 */
using System.Collections;

namespace SlingShotGUI
{
	/// <summary>
	/// Summary description for SettingsStore.
	/// </summary>
	public class SettingsStore
	{
		// implement singleton
		// singleton implementation for property instance
		static SettingsStore instance = null;
        
		public static SettingsStore Instance
		{
			get 
			{
				if (instance == null)
					instance = new SettingsStore();
				return instance;
			}
		}
		
		private SortedList sortedList = null;

		public SortedList SortedList
		{
			get
			{
				if (sortedList == null)	sortedList = new SortedList();
				return sortedList;
			}
		}

		private SettingsStore()
		{

		}

		public void SetValue (string id, bool val)
		{
			// add/overwrite value
			if (SortedList.ContainsKey(id))
			{
				SortedList[id] = val;
			}
			else
			{
				SortedList.Add(id, val);
			}

		}

		public bool GetBoolValue(string id)
		{
			// An id that was never set reads as false, the same as one stored as false.
			bool retVal = false;// default value

			if(SortedList.ContainsKey(id))
			{
				 // The cast holds for entries written by SetValue, which stores only bools.
				 retVal = (bool)SortedList[id];
			}

			return retVal;
		}
	}
}
