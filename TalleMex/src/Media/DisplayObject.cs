/*
 * Holds optional extra details for an item to be displayed, keyed by an AdditionalInfoType value
 * in a sorted list; values are added once per key and read back as untyped objects that the caller
 * must cast.
 */
using System;

namespace TalleMex.Media
{
    /// <summary>
    /// Summary description for DisplayObject.
    /// </summary>
    public class DisplayObject
    {
        // Type of additional info
        public enum AdditionalInfoType
        {
            Name = 0,
            Phone,
            Email,
            Artist,
            Album,
            Genre,
            Duration,
            PicturePreview,
        };

        //AddtionalInfo List
        System.Collections.SortedList m_additionalInfo = new System.Collections.SortedList();

        public DisplayObject()
        {
        }

        public void AddAdditionalInfo(AdditionalInfoType infoType, object info)
        {
            // SortedList.Add throws ArgumentException if this info type was already added; it does
            // not overwrite.
            m_additionalInfo.Add(infoType, info);
        }

        public object GetAdditionalInfo(AdditionalInfoType infoType)
        {
            // The non-generic SortedList indexer returns null for a key that was never added, so
            // callers get null rather than an exception.
            object retObj = m_additionalInfo[infoType];
            return retObj;
        }

    }
}
