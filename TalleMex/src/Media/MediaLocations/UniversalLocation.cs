/*
 * UniversalLocation holds one PathGeneric and forwards every file operation to the
 * FileManagersPool singleton, keyed on that path. Checkout, check-in, delete and move calls are
 * wrapped in the ThreadDispatcher's non-abort section. Listing, file info, flush, Exists and the
 * other queries call the pool directly. A caller checks out a location, works on the accessible
 * path the pool hands back, and then calls checkIn on the same location. Serialization stores only
 * the path, so a deserialized location is rebuilt from that one object.
 */
using System;
using System.Collections;
using System.IO;

using TalleMex.Util;
using TalleMex.FileManagers;
using TalleMex.Engine;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Pathes;


namespace TalleMex.Media.MediaLocations {

    // This represents a path of any type of device and its location on that device.

    public class UniversalLocation : IALTSerializable, IComparable {


        /// <summary>
        /// This is the only state. Every pool call reads it at call time, so if the setter changes
        /// it between a checkout and checkIn, the check-in goes to the new path, not the one
        /// checked out.
        /// </summary>
        private PathGeneric m_nativePath;

        public PathGeneric nativePath
        {
            get { return m_nativePath; }

            set { m_nativePath = value; }
        }

        /// <summary>
        /// -1 is passed on as the wait time when a caller gives none; what it means is decided by
        /// the file manager pool.
        /// </summary>
        private int defaultWaitFor = -1;

        /// <summary>
        /// The path is stored as given with no null check. A null path then reaches the pool on
        /// every later call.
        /// </summary>
        public UniversalLocation(PathGeneric _nativePath)
        {
            m_nativePath = _nativePath;
        }

        /// <summary>
        /// The whole state comes from the serializer through Deserialize. This must read back
        /// exactly what Serialize wrote.
        /// </summary>
        public UniversalLocation(Serializer serializer)
        {
            Deserialize(serializer);
        }

        public override string ToString()
        {
            // Argument 0 is an unused placeholder, so only the native path is printed.
            return String.Format("UL:\"{1}\"", null, nativePath);
        }

        /// <summary>
        /// Only the path object is written, so Deserialize reads back exactly one object.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Serialize(m_nativePath);
        }

        /// <summary>
        /// A null object sorts before this one; an object of another type is ordered by the
        /// difference of the type name hash codes.
        /// </summary>
        public int CompareTo(Object obj)
        {
            int result = 1;
            if (obj != null) {
                UniversalLocation _obj = obj as UniversalLocation;
                if (_obj == null) {
                    // Only the sign of comparing the two hash codes matters here. Two different
                    // types whose full names hash the same compare as 0.
                    result = this.GetType().FullName.GetHashCode().CompareTo(obj.GetType().FullName.GetHashCode());
                } else {
                    // With two locations, the order is the path's own order. A null nativePath on
                    // this side throws here.
                    result = nativePath.CompareTo(_obj.nativePath);
                }
            }
            return result;
        }

        public void Deserialize(Serializer serializer)
        {
            // The as cast gives null for any object that is not a PathGeneric, so a bad stream
            // leaves nativePath null instead of throwing.
            m_nativePath = serializer.Deserialize() as PathGeneric;
        }

        /// <summary>
        /// Each pool call runs inside a non-abort section, so a thread abort cannot cut a checkout
        /// off part way.
        /// </summary>
        public bool checkOutForRead(
            ref PathGeneric accessiblePath,
            bool forcePath,
            int waitFor,
            ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // accessiblePath is passed by ref so the pool can set the path the caller then works
            // on. The WPL loader reads the file from this variable after the call, not from
            // nativePath.
            result = FileManagersPool.Instance.checkOutForRead(
                nativePath,
                ref accessiblePath,
                forcePath,
                waitFor,
                ref errorList);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        public bool checkOutForWrite(
            ref PathGeneric accessiblePath,
            bool forcePath,
            bool doCopy,
            int waitFor,
            ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // The write checkout forwards forcePath and doCopy unchanged. What they do is decided
            // by the pool, not by this class.
            result = FileManagersPool.Instance.checkOutForWrite(
                nativePath,
                ref accessiblePath,
                forcePath,
                doCopy,
                waitFor,
                ref errorList);
            
            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        /// <summary>
        /// This overload fills in defaultWaitFor, which is -1, for callers that give no wait time,
        /// such as the WPL loader.
        /// </summary>
        public bool checkOutForRead(
            ref PathGeneric accessiblePath,
            bool forcePath,
            ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // Nesting is expected here: this section wraps the overload that opens its own.
            result = checkOutForRead(
                ref accessiblePath,
                forcePath,
                defaultWaitFor,
                ref errorList);
            
            ThreadDispatcher.getInstance().EndNonAbortSection();
            
            return result;
        }

        public bool checkOutForWrite(
            ref PathGeneric accessiblePath,
            bool forcePath,
            bool doCopy,
            ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // Like the read overload, this nests inside the section that the longer overload opens
            // for itself.
            result = checkOutForWrite(
                ref accessiblePath,
                forcePath,
                doCopy,
                defaultWaitFor,
                ref errorList);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;
        }

        public bool tryCheckOutForRead(
            ref PathGeneric accessiblePath,
            bool forcePath,
            ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // Unlike checkOutForRead, the try variant takes no wait time, so no timeout value
            // reaches the pool.
            result = FileManagersPool.Instance.tryCheckOutForRead(
                nativePath,
                ref accessiblePath,
                forcePath,
                ref errorList);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        public bool tryCheckOutForWrite(
            ref PathGeneric accessiblePath,
            bool forcePath,
            bool doCopy,
            ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            result = FileManagersPool.Instance.tryCheckOutForWrite(
                nativePath,
                ref accessiblePath,
                forcePath,
                doCopy,
                ref errorList);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        /// <summary>
        /// Releases whatever checkout this location holds; every successful checkout should be
        /// paired with this.
        /// </summary>
        public bool checkIn()
        {

            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // Check-in names only the path, not the accessible path, so it releases the checkout
            // held for nativePath.
            result = FileManagersPool.Instance.checkIn(nativePath);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        public bool flush(ref ExceptionList errorList)
        {

            // Flush runs outside any non-abort section, unlike checkout and check-in.
            bool result = FileManagersPool.Instance.flush(nativePath, ref errorList);

            return result;
        }

        public bool deleteFile(int waitFor, ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // waitFor is passed straight through. This class applies no default to it.
            result = FileManagersPool.Instance.deleteFile(nativePath, waitFor, ref errorList);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        public bool moveFile(
            PathGeneric newNativePath,
            int waitFor,
            ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // The pool gets both paths, but this location's nativePath is not changed here. After
            // a move it still names the old path.
            result = FileManagersPool.Instance.moveFile(
                nativePath,
                newNativePath,
                waitFor,
                ref errorList);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        public bool tryDeleteFile(ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            // The try variant of delete takes no wait time, matching the try variants of checkout.
            result = FileManagersPool.Instance.tryDeleteFile(nativePath, ref errorList);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        public bool tryMoveFile(
            PathGeneric newNativePath,
            ref ExceptionList errorList)
        {
            bool result;

            ThreadDispatcher.getInstance().StartNonAbortSection();

            result = FileManagersPool.Instance.tryMoveFile(
                nativePath,
                newNativePath,
                ref errorList);

            ThreadDispatcher.getInstance().EndNonAbortSection();

            return result;

        }

        public bool listFilesAndFolders(bool recursive, ArrayList list)
        {
            // The three list methods fill the caller's list and return only the pool's flag. The
            // contacts loader reads its entries as integer indexes, so the element type depends on
            // the path type.
            bool result = FileManagersPool.Instance.listFilesAndFolders(nativePath, recursive, list);

            return result;
        }

        public bool listFiles(bool recursive, ArrayList list)
        {
            bool result = FileManagersPool.Instance.listFiles(nativePath, recursive, list);

            return result;
        }

        public bool listFolders(bool recursive, ArrayList list)
        {
            bool result = FileManagersPool.Instance.listFolders(nativePath, recursive, list);

            return result;
        }

        public FileProperties getFileInfo()
        {
            // The pool may return null, and isDirectory takes a null result to mean a directory.
            FileProperties result = FileManagersPool.Instance.getFileInfo(nativePath);

            return result;
        }

        public PathGeneric createUniqueFileName()
        {
            // The new unique path is only returned. This location keeps its old nativePath.
            PathGeneric result = FileManagersPool.Instance.createUniqueFileName(nativePath);

            return result;
        }

        public bool Clean(ref ExceptionList errorList)
        {
            // Clean takes no non-abort section and passes errorList through to the pool.
            return FileManagersPool.Instance.Clean(
                nativePath, ref errorList);
        }

        public bool Exists()
        {
            bool result = FileManagersPool.Instance.Exists(nativePath);
            // Only a missing path is logged, in red on the verbose log. The WPL and library
            // loaders call this for each entry, so every skipped file shows up there.
            if (!result)
            {
                Logger.VerboseWrite("Path '{0}' does not exists", Logger.LogStyle.Red, nativePath);
            }
            return result;
        }

        public string getDataString()
        {
            // The string comes straight from the pool for this path. This class does not change
            // it.
            return FileManagersPool.Instance.getDataString(nativePath);
        }

        /// <summary>
        /// Anything without file info counts as a directory, so a path that does not exist also
        /// reports true.
        /// </summary>
        public bool isDirectory()
        {
            FileProperties info = FileManagersPool.Instance.getFileInfo(nativePath);
            return info == null;
        }

    }

}
