/*
 * Keeps one shared pool of media databases, grouped into one MediaDBCollection per device id in a
 * SortedList keyed by that id. Callers reach it through Instance; adding a database finds or
 * creates its device's collection, and removing the last database of a device drops that device's
 * entry. LoadMediaLists walks every stored database, clearing and reloading its media lists and
 * collecting failures into a shared error list.
 */
using System.Collections;

using System.Collections.Generic;

using TalleMex.DeviceManager;
using System.Windows.Forms;
using TalleMex.Media.Exceptions;

namespace TalleMex.Media.MediaDBs
{
    /******************************************
     ********** Media DB Pool **********************
     * ***************************************/

    public class MediaDBsPool
    {
        /******************************************
             ********** Fields **********************
             * ***************************************/
        private static MediaDBsPool instance = null;


        /**
         * list which contains  a list of media databases 
         * for each device id key.
         */
        private SortedList pool = null;

        /******************************************
         ********** Constructors **********************
         * ***************************************/
        private MediaDBsPool()
        {

        }


        /******************************************
         ********** Properties **********************
         * ***************************************/
        public static MediaDBsPool Instance
        {
            get
            {
                // The single instance is created on first access and reused for every later call.
                if (instance == null)
                {
                    instance = new MediaDBsPool();
                }

                return instance;
            }
        }

        private SortedList Pool
        {
            get
            {
                // The list is created lazily, so a freshly built or cleared pool still works
                // without extra setup.
                if (pool == null)
                {
                    pool = new SortedList();
                }
                return pool;
            }
        }


        /******************************************
         ********** Methods **********************
         * ***************************************/

        public MediaDBCollection GetMediaDBs(DeviceIdGeneric deviceId)
        {
            // The SortedList indexer returns null for an unknown key, so callers get null rather
            // than an exception when a device has no databases.
            return (MediaDBCollection)Pool[deviceId];
        }


        public void AddMediaDB(MediaDBGeneric mediaDB)
        {
            if (mediaDB != null)
            {
                MediaDBCollection mediaDBCollection = this.GetMediaDBs(mediaDB.deviceId);

                // The first database for a device creates that device's collection.
                if (mediaDBCollection == null)
                {
                    mediaDBCollection = this.addNewMediaDBCollection(mediaDB.deviceId);
                }

                mediaDBCollection.AddMediaDB(mediaDB);
            }
        }


        public void AddMediaDBs(MediaDBCollection mediaDBs)
        {
            if (mediaDBs != null)
            {
                // Each database is routed by its own deviceId, so one input collection may spread
                // across several device entries.
                foreach(MediaDBGeneric mediaDB in mediaDBs.MediaDBs)
                {
                    this.AddMediaDB(mediaDB);
                }
            }
        }

        public void RemoveMediaDBs(DeviceIdGeneric deviceId)
        {
            // This drops the whole collection for the device, and does nothing if the id is not
            // present.
            this.Pool.Remove(deviceId);
        }


        public void RemoveMediaDB(MediaDBGeneric mediaDB)
        {
            if (mediaDB != null)
            {
                MediaDBCollection mediaDBCollection = this.GetMediaDBs(mediaDB.deviceId);

                if (mediaDBCollection != null)
                {
                    mediaDBCollection.RemoveMediaDB(mediaDB);

                    // Removing an emptied collection keeps GetMediaDBs returning null for that
                    // device, so a later add recreates it.
                    if (mediaDBCollection.IsEmpty())
                    {
                        this.Pool.Remove(mediaDB.deviceId);
                    }
                }
            }
        }

        public void Clear()
        {
            this.Pool.Clear();
        }

        public bool LoadMediaLists(ref ExceptionList errorList)
        {
            bool result = true;

            foreach (MediaDBCollection mediaDBs in this.Pool.Values)
            {
                foreach (MediaDBGeneric mediaDB in mediaDBs.MediaDBs)
                {
                    mediaDB.clearMediaLists();
                    // With &= the loop keeps loading every database after a failure. The result is
                    // false if any load fails, and true for an empty pool.
                    result &= mediaDB.loadMediaLists(ref errorList);
                }
            }

            return result;
        }


        /******************************************
         ********** Private Methods **********************
         * ***************************************/

        private MediaDBCollection addNewMediaDBCollection(DeviceIdGeneric deviceId)
        {
            MediaDBCollection collection = new MediaDBCollection();
            // SortedList.Add throws on a duplicate key, so this is called only after GetMediaDBs
            // returned null.
            this.Pool.Add(deviceId, collection);

            return collection;
        }
    }
}
