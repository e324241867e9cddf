/*
 * Keeps one process-wide sorted table that maps VirtualFileID keys to arbitrary objects, so
 * callers can register an object and later fetch, replace or drop it by id. AddObject builds each
 * id from the device id and a shared counter that rises by one on every call, then stores the
 * object under that id.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TalleMex.Util;
using TalleMex.Media;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Media.IDS;

namespace TalleMex.DeviceManager
{
    public class VirtualSpace
    {
        private static SortedList m_junkyard;
        private static ulong m_count;

        static VirtualSpace()
        {
            m_junkyard = new SortedList();
            m_count = 0;
        }

        public static VirtualFileID AddObject(DeviceIdGeneric deviceID,
            Object obj)
        {
            VirtualFileID virtualFileId = new VirtualFileID(deviceID,m_count);
            m_count++;
            m_junkyard.Add(virtualFileId, obj);
            return virtualFileId;
        }

        public static Object GetObject(VirtualFileID id)
        {
            // Returns null for an id that is not in the table.
            return m_junkyard[id];
        }

        public static void SetAt(VirtualFileID id, Object obj)
        {
            m_junkyard[id] = obj;
        }

        public static void Clear(VirtualFileID fileId)
        {
            m_junkyard.Remove(fileId);
        }

    }
}
