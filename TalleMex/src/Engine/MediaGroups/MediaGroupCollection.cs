/*
 * Builds a list of MediaGroup copies from a MediaGroupContextCollection, in the order of its
 * SortedList, which is sorted by group id. Adding or removing entries in this list does not change
 * the contexts.
 */
using System.Collections;

using TalleMex.Util;
using TalleMex.Media.IDS;

namespace TalleMex.Engine.MediaGroups
{
    public class MediaGroupCollection
    {
        public MediaGroupCollection(MediaGroupContextCollection mediaGroupContextCollection)
        {
            mediaGroups = new ArrayList();
            foreach (MediaGroupContext item in mediaGroupContextCollection.MediaGroups.Values)
            {
                mediaGroups.Add(new MediaGroup(item));
            }
        }

        public ArrayList MediaGroups
        {
            get { return mediaGroups; }
        }

        ArrayList mediaGroups;
    }
}
