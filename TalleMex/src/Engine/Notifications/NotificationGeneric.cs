/*
 * Defines notification objects that carry an exception, item synchronization data, item conversion
 * data, and step counts and step lengths for synchronization and calculation. All derive from
 * NotificationGeneric, whose Clone makes a memberwise copy. Most subclasses call that Clone and
 * then assign their fields again, while NotificationError builds a new instance through its
 * constructor. The classes only store values given at construction or through setters.
 */
using System;
using TalleMex.Media;

namespace TalleMex.Engine.Notifications
{
    /// <summary>
    /// Abstract base. Clone copies every field of the runtime type, and reference fields such as
    /// strings are shared with the copy.
    /// </summary>
    public abstract class NotificationGeneric : ICloneable
    {
        public NotificationGeneric()
        {
        }

        public virtual object   Clone()
        {
            return this.MemberwiseClone();
        }
    }

    public class NotificationError: NotificationGeneric
    {
        public System.Exception error
        {
            get
            {
                return m_error;
            }
        }
        
        private System.Exception m_error = null;

        /// <summary>
        /// Keeps a clone of the exception when it implements ICloneable, and the same reference
        /// otherwise. A null argument leaves error null.
        /// </summary>
        public NotificationError( System.Exception _error )
        {
            if( _error != null )
            {
                ICloneable cloneable = _error as ICloneable;
                if( cloneable != null )
                    m_error = (System.Exception)cloneable.Clone();
            else
                m_error = _error;
            }
        }

        /// <summary>
        /// Runs the constructor again, so a cloneable exception is cloned once more and a null
        /// error stays null.
        /// </summary>
        public override object   Clone()
        {
            return new NotificationError( m_error );
        }

    }

    /// <summary>
    /// Holds one item's display name, media type flags, IsFromComputer flag and item number, each
    /// of which can be changed after construction.
    /// </summary>
    public class NotificationItemSyncronization : NotificationGeneric
    {
        private String displayName;
        private MediaTypeFlags mediaTypeFlags;
        private bool isFromComputer;
        private int itemNumber;

        public String DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }
        public MediaTypeFlags MediaTypeFlags
        {
            get
            {
                return mediaTypeFlags;
            }
            set
            {
                mediaTypeFlags = value;
            }
        }
        public bool IsFromComputer
        {
            get
            {
                return isFromComputer;
            }
            set
            {
                isFromComputer = value;
            }
        }
        public int ItemNumber
        {
            get
            {
                return itemNumber;
            }
            set
            {
                itemNumber = value;
            }
        }

        /// <summary>
        /// Stores the four values as given, without checking the name or the number.
        /// </summary>
        public NotificationItemSyncronization(  String displayName,
                                                MediaTypeFlags mediaTypeFlags,
                                                bool isFromComputer,
                                                int itemNumber)
        {
            this.displayName = displayName;
            this.mediaTypeFlags = mediaTypeFlags;
            this.isFromComputer = isFromComputer;
            this.itemNumber = itemNumber;
        }

        /// <summary>
        /// base.Clone already copies all four fields, so these assignments repeat that copy, and
        /// the name string stays shared with the original.
        /// </summary>
        public override object Clone()
        {
            NotificationItemSyncronization retval = (NotificationItemSyncronization)base.Clone();
            retval.displayName = displayName;
            retval.mediaTypeFlags = mediaTypeFlags;
            retval.isFromComputer = isFromComputer;
            retval.itemNumber = itemNumber;
            return retval;
        }
    }

    /// <summary>
    /// Holds four counts: items, playlists, items to the device and items from the device.
    /// </summary>
    public class NotificationItemsSyncronizationResult : NotificationGeneric
    {
        private int synchronizedItemsCount;
        private int synchronizedPlaylistsCount;
        private int synchronizedItemsToDeviceCount;
        private int synchronizedItemsFromDeviceCount;
        
        public int SynchronizedItemsCount
        {
            get
            {
                return synchronizedItemsCount;
            }
            set
            {
                synchronizedItemsCount = value;
            }
        }
        public int SynchronizedItemsToDeviceCount
        {
            get
            {
                return synchronizedItemsToDeviceCount;
            }
            set
            {
                synchronizedItemsToDeviceCount = value;
            }
        }
        public int SynchronizedItemsFromDeviceCount
        {
            get
            {
                return synchronizedItemsFromDeviceCount;
            }
            set
            {
                synchronizedItemsFromDeviceCount = value;
            }
        }
        public int SynchronizedPlaylistsCount
        {
            get
            {
                return synchronizedPlaylistsCount;
            }
            set
            {
                synchronizedPlaylistsCount = value;
            }
        }

        /// <summary>
        /// Stores the four counts as given; nothing here relates the parts to the total.
        /// </summary>
        public NotificationItemsSyncronizationResult(int synchronizedItemsCount,
                                                    int synchronizedPlaylistsCount,
                                                    int synchronizedItemsToDeviceCount,
                                                    int synchronizedItemsFromDeviceCount)
        {
            this.synchronizedItemsCount = synchronizedItemsCount;
            this.synchronizedPlaylistsCount = synchronizedPlaylistsCount;
            this.synchronizedItemsToDeviceCount = synchronizedItemsToDeviceCount;
            this.synchronizedItemsFromDeviceCount = synchronizedItemsFromDeviceCount;
        }

        /// <summary>
        /// base.Clone copies all four counts, including the two that are not assigned again below.
        /// </summary>
        public override object Clone()
        {
            NotificationItemsSyncronizationResult retval = (NotificationItemsSyncronizationResult)base.Clone();
            retval.synchronizedItemsCount = synchronizedItemsCount;
            retval.synchronizedPlaylistsCount = synchronizedPlaylistsCount;
            return retval;
        }
    }

    /// <summary>
    /// stepCount is set only by the constructor and cannot be changed afterwards.
    /// </summary>
    public class NotificationInitSynchronization: NotificationGeneric
    {
        private int m_stepCount;
        
        public int stepCount
        {
            get
            {
                return m_stepCount;
            }
        }
        
        /// <summary>
        /// :base() calls the parameterless NotificationGeneric constructor, which does nothing.
        /// </summary>
        public NotificationInitSynchronization( int _stepCount ):base()
        {
            m_stepCount = _stepCount;
        }

        public override object   Clone()
        {
            NotificationInitSynchronization retVal;

            retVal = ( NotificationInitSynchronization )base.Clone();
            retVal.m_stepCount = m_stepCount;

            return retVal;
        }
    }
    
    /// <summary>
    /// stepLength is fixed at construction and cannot be changed afterwards.
    /// </summary>
    public class NotificationNextStepSynchronization: NotificationGeneric
    {
        private int m_stepLength;
        
        public int stepLength
        {
            get
            {
                return m_stepLength;
            }
        }

        public NotificationNextStepSynchronization( int _stepLength ):base()
        {
            m_stepLength = _stepLength;
        }

        /// <summary>
        /// With no argument, the step length is 1.
        /// </summary>
        public NotificationNextStepSynchronization():base()
        {
            m_stepLength = 1;
        }

        public override object   Clone()
        {
            NotificationNextStepSynchronization retVal;

            retVal = ( NotificationNextStepSynchronization )base.Clone();
            retVal.m_stepLength = m_stepLength;

            return retVal;
        }
    }

    /// <summary>
    /// Carries the name and media type flags of an item whose conversion starts, and both can be
    /// changed through setters.
    /// </summary>
    public class NotificationItemConversionIsStarted: NotificationGeneric
    {
        private String displayName;
        private MediaTypeFlags mediaTypeFlags;

        public String DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public MediaTypeFlags MediaTypeFlags
        {
            get
            {
                return mediaTypeFlags;
            }
            set
            {
                mediaTypeFlags = value;
            }
        }
        
        public NotificationItemConversionIsStarted( String displayName, MediaTypeFlags mediaTypeFlags):base()
        {
            this.displayName = displayName;
            this.mediaTypeFlags = mediaTypeFlags;
        }

        public override object   Clone()
        {
            NotificationItemConversionIsStarted clone;

            clone = ( NotificationItemConversionIsStarted )base.Clone();
            clone.displayName = displayName;
            clone.mediaTypeFlags = mediaTypeFlags;

            return clone;
        }

    }

    /// <summary>
    /// Has the same fields and Clone as NotificationItemConversionIsStarted.
    /// </summary>
    public class NotificationItemConversionCompleted : NotificationGeneric
    {
        private String displayName = null;
        private MediaTypeFlags mediaTypeFlags;

        public String DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public MediaTypeFlags MediaTypeFlags
        {
            get
            {
                return mediaTypeFlags;
            }
            set
            {
                mediaTypeFlags = value;
            }
        }
        
        public NotificationItemConversionCompleted( String displayName, MediaTypeFlags mediaTypeFlags ):base()
        {
            this.displayName = displayName;
            this.mediaTypeFlags = mediaTypeFlags;
        }

        /// <summary>
        /// As in the other subclasses, base.Clone has already copied both fields, and the name
        /// string is shared.
        /// </summary>
        public override object   Clone()
        {
            NotificationItemConversionCompleted clone;

            clone = ( NotificationItemConversionCompleted )base.Clone();
            clone.displayName = displayName;
            clone.mediaTypeFlags = mediaTypeFlags;

            return clone;
        }
    }

    /// <summary>
    /// Has the same shape as NotificationInitSynchronization. Without an explicit base() here, C#
    /// still calls the base constructor implicitly.
    /// </summary>
    public class NotificationInitCalculation: NotificationGeneric
    {
        private int m_stepCount;
        
        public int stepCount
        {
            get
            {
                return m_stepCount;
            }
        }
        
        public NotificationInitCalculation( int _stepCount )
        {
            m_stepCount = _stepCount;
        }

        public override object   Clone()
        {
            NotificationInitCalculation retVal;

            retVal = ( NotificationInitCalculation )base.Clone();
            retVal.m_stepCount = m_stepCount;

            return retVal;
        }
    }
    
    /// <summary>
    /// Mirrors NotificationNextStepSynchronization: the parameterless constructor sets a step
    /// length of 1, and Clone copies the length.
    /// </summary>
    public class NotificationNextStepCalculation: NotificationGeneric
    {
        private int m_stepLength;
        
        public int stepLength
        {
            get
            {
                return m_stepLength;
            }
        }

        public NotificationNextStepCalculation( int _stepLength )
        {
            m_stepLength = _stepLength;
        }

        public NotificationNextStepCalculation()
        {
            m_stepLength = 1;
        }

        public override object   Clone()
        {
            NotificationNextStepCalculation retVal;

            retVal = ( NotificationNextStepCalculation )base.Clone();
            retVal.m_stepLength = m_stepLength;

            return retVal;
        }
    }
}
