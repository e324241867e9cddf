/*
 * Holds media group contexts keyed by MediaGroupId in a SortedList that is created on first
 * access, with add, lookup and remove by id.
 */
using System.Collections;
using System.Collections.Generic;

using TalleMex.Util;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.MediaGroups
{
    public class MediaGroupContextCollection
    {
        private SortedList mediaGroups = null;

        public SortedList MediaGroups
        {
            get
            {
                if (mediaGroups == null)
                    mediaGroups = new SortedList();
                return mediaGroups;
            }
        }

        public MediaGroupContextCollection()
        {
        }

        public void AddGroup(MediaGroupContext group)
        {
            // SortedList.Add throws on a duplicate or null id.
            MediaGroups.Add(group.groupId, group);
        }

        public MediaGroupContext GetGroup(MediaGroupId id)
        {
            // Returns null when the id is absent.
            return MediaGroups[id] as MediaGroupContext;
        }

        /// <summary>
        /// Returns false instead of throwing when the id is absent.
        /// </summary>
        public bool RemoveGroup(MediaGroupId id)
        {
            bool result = false;
            int ind = MediaGroups.IndexOfKey(id);
            if (ind != -1)
            {
                MediaGroups.RemoveAt(ind);
                result = true;
            }
            return result;
        }
    }
}
