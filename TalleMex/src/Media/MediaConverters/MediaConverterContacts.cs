/*
 * Converts contact records between a subclass's device contact type and the universal contact
 * form, both held in VirtualSpace under file IDs. A subclass calls the protected convert with its
 * type. That method checks out source and target, looks both objects up, clones or maps fields
 * with the subclass's maps, derives a display name for ContactItemMBOX results, stores the result
 * and checks both locations in. Format lookup matches an item's native path type, and temporary
 * locations are contact paths on the local computer.
 */
using System;
using TalleMex.Engine;
using TalleMex.Engine.Notifications;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.ContactItems;
using TalleMex.Media.MediaProps;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;
using TalleMex.Util;

namespace TalleMex.Media.MediaConverters
{
    public abstract class MediaConverterContacts :
        MediaConverterGeneric
    {

        public MediaConverterContacts()
        {
        }

        /// <summary>
        /// Contacts have no codecs, so both the input and output lists are built from a null array.
        /// </summary>
        public override MediaCodecCollection getInputCodecs()
        {
            return createCodecCollection(null);
        }

        public override MediaCodecCollection getOutputCodecs()
        {
            return createCodecCollection(null);
        }

        /// <summary>
        /// Sets no target properties; it only builds contact paths from both device IDs and returns
        /// true once both are built.
        /// </summary>
        public override bool fillTargetItemProperties(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            UniversalLocation fromLocation = from.location;
            UniversalLocation toLocation = to.location;
            PathGeneric fromPath = new PathUniversalContact(fromLocation.nativePath.deviceID);
            PathGeneric toPath = new PathUniversalContact(toLocation.nativePath.deviceID);
            return fromPath != null && toPath != null;
        }

        /// <summary>
        /// Returns false if either check-out fails. The source is checked in even when the target
        /// check-out fails, so each successful source check-out is matched by a check-in.
        /// </summary>
        protected bool convert(Type t, MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
        {
            UniversalLocation fromLocation = from.location;
            UniversalLocation toLocation = to.location;
            PathGeneric fromPath = new PathUniversalContact(fromLocation.nativePath.deviceID);
            PathGeneric toPath = new PathUniversalContact(toLocation.nativePath.deviceID);
            bool result = false;
            if (fromPath != null && toPath != null
                && fromLocation.checkOutForRead(ref fromPath, false, Int32.MaxValue, ref errorList))
            {
                if (toLocation.checkOutForWrite(ref toPath, false, false, Int32.MaxValue, ref errorList))
                {
                    object fc = VirtualSpace.GetObject(((PathUniversalContact)fromPath).FileID);
                    object tc = VirtualSpace.GetObject(((PathUniversalContact)toPath).FileID);
                    // Case order matters: when both sides are of type t, the source is cloned and
                    // no map is used. Device to universal uses getMapToUniversal, and universal to
                    // device uses getMapFromUniversal. If no case matches, tc is stored back
                    // unchanged.
                    if (t.IsInstanceOfType(fc) && t.IsInstanceOfType(tc))
                    {
                        UniversalContactItem fromItem = fc as UniversalContactItem;
                        tc = fromItem.Clone();
                    }
                    else if (t.IsInstanceOfType(fc) && tc is UniversalContactItem)
                    {
                        UniversalContactItem fromItem = (fc as UniversalContactItem);
                        UniversalContactItem toItem = (tc as UniversalContactItem);
                        toItem.fillFields(fromItem, getMapToUniversal());
                    }
                    else if (fc is UniversalContactItem && t.IsInstanceOfType(tc))
                    {
                        UniversalContactItem fromItem = (fc as UniversalContactItem);
                        UniversalContactItem toItem = (tc as UniversalContactItem);
                        toItem.fillFields(fromItem, getMapFromUniversal());
                    }
                    // if we got contact convert display name, too
                    if (tc is ContactItemMBOX)
                    {
                        ContactItemMBOX item = tc as ContactItemMBOX;
                        // The name comes from field 5, then field 20, then fields 0, 1 and 2
                        // joined by spaces. With fields 0 to 2 set to "A", null and "C", the name
                        // is "A  C", since String.Format prints null as empty.
                        to.displayName = (string)item.getField(5);
                        if (to.displayName == null || to.displayName == string.Empty)
                            to.displayName = (string)item.getField(20);
                        
                        if (to.displayName == null || to.displayName == string.Empty)
                            to.displayName = String.Format("{0} {1} {2}", (string)item.getField(0), 
                                (string)item.getField(1),
                                (string)item.getField(2));

                            
                        if (to.displayName == null)
                            to.displayName = string.Empty;

                    }
                    // The object is stored at the target file ID before check-in; the method
                    // returns true only if target check-in, flush and source check-in all succeed.
                    VirtualSpace.SetAt(((PathUniversalContact)toPath).FileID, tc);
                    result = toLocation.checkIn();
                    result &= toLocation.flush(ref errorList);
                }
                result &= fromLocation.checkIn();
            }
            return result;
        }

        /// <summary>
        /// Contacts have no detail properties, so an item counts as loaded once its format is among
        /// the input formats; any other format leaves the flag false.
        /// </summary>
        public override bool tryLoadProps( MediaCollectionItem item )
        {
            if (item.MediaProps.IsDetailsLoaded)
                return true;

            MediaFormatCollection supported = getInputFormats();
            if ( supported.formats.Contains( item.MediaProps.MediaFormat ) )
                item.MediaProps.IsDetailsLoaded = true; // contacts have no further props

            return item.MediaProps.IsDetailsLoaded;
        }

        public override bool tryLoadMediaFormat(MediaCollectionItem item)
        {
            return false;
        }

        /// <summary>
        /// Only Contacts items are matched. The first input format whose GetPathType equals the
        /// runtime type of the native path wins, otherwise null. The foreach casts each input
        /// format to IFormatGenericContact.
        /// </summary>
        public override IFormatGeneric tryGetMediaFormat(MediaCollectionItem item)
        {
            IFormatGeneric format = null;
            if (item.MediaProps != null && item.MediaProps.MediaType == MediaTypeFlags.Contacts)
            {
                MediaFormatCollection supported = getInputFormats();
                foreach (IFormatGenericContact i in supported.formats)
                {
                    if (item.location.nativePath.GetType() == i.GetPathType())
                    {
                        format = i;
                        break;
                    }
                }
            }
            return format;
        }

        protected abstract int[][] getMapToUniversal();
        protected abstract int[][] getMapFromUniversal();

        /// <summary>
        /// outputFormat is not consulted; the path always uses the local computer's device ID.
        /// </summary>
        public override UniversalLocation createTemporaryLocation(IFormatGeneric outputFormat)
        {
            PathUniversalContact path = new PathUniversalContact(DeviceManager.DeviceManager.Instance.Computer.ID);
            UniversalLocation outputLocation = new UniversalLocation(path);
            return outputLocation;
        }
    }
}
