/*
 * Exceptions for failures when reading profile data from the XML store. The base type holds a
 * reason code, and two subclasses add the name of the missing node or the id of the profile
 * concerned.
 */
using System;

using TalleMex.Engine.DeviceProfiles;

namespace TalleMex.Engine.Exceptions
{
    public class XmlSyncException : ApplicationException
    {
        public enum ExceptionType
        {
            CannotFindNode,
            CannotReadData,
            CannotFindData,
            CannotFindAttributes
        }

        public XmlSyncException(ExceptionType type)
        {
            m_type = type;
        }

        /// <summary>
        /// No getter exposes this code, so callers tell the cases apart by subclass.
        /// </summary>
        private ExceptionType m_type;
    }

    public class XmlSyncExceptionNode : XmlSyncException
    {
        private string nodeName;

        /// <summary>
        /// Always uses the CannotFindNode code.
        /// </summary>
        public XmlSyncExceptionNode(string nodeName)
            : base(ExceptionType.CannotFindNode)
        {
            this.nodeName = nodeName;
        }

        public string NodeName
        {
            get { return nodeName; }
        }
    }

    public class XmlSyncExceptionProfile : XmlSyncException
    {
        private DeviceProfileId profileId;
        
        public XmlSyncExceptionProfile(ExceptionType type, DeviceProfileId profileId)
            : base(type)
        {
            this.profileId = profileId;
        }

        public DeviceProfileId ProfileId
        {
            get { return profileId; }
        }
    }

}
