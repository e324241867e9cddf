/*
 * Keeps one FileAssociations record per native file location in a SortedList keyed by that
 * location, along with the other locations where the same file can be reached. addFile creates or
 * returns the record, and addFileAssociation uses it to attach an accessible location, reusing one
 * already stored for the same device. Every method that reads or changes the list locks on the
 * list itself. The associations property returns that same list object, so access through it
 * bypasses these locks.
 */
#region

using System;
using System.Collections;

using TalleMex.Media.Pathes;

#endregion

namespace TalleMex.FileManagers
{
    public class FileAssociationCollection
    {
        /// <summary>
        /// Maps each PathGeneric native location to its FileAssociations record, with keys ordered
        /// by the SortedList's default comparer.
        /// </summary>
        private SortedList m_associations;

        public FileAssociationCollection()
        {
            m_associations = new SortedList();
        }

        public SortedList associations
        {
            get { return m_associations; }
        }

        #region Intialize

        public FileAssociations addFile(PathGeneric nativeLocation)
        {
            return addFile(nativeLocation, null, false);
        }

        /// <summary>
        /// Returns null for a null nativeLocation. If the location is already present, the stored
        /// record comes back unchanged, so accessibleLocations and needUpload take effect only when
        /// the record is first created.
        /// </summary>
        public FileAssociations addFile(PathGeneric nativeLocation, SortedList accessibleLocations, bool needUpload)
        {
            FileAssociations association = null;
            if (nativeLocation != null)
            {
                lock (m_associations)
                {
                    if (!m_associations.Contains(nativeLocation))
                    {
                        association = new FileAssociations(nativeLocation);
                        if (accessibleLocations != null)
                        {
                            // The caller's list is stored by reference, so later changes the
                            // caller makes to it also appear in the record.
                            association.accessibleLocations = accessibleLocations;
                        }
                        association.needUpload = needUpload;
                        m_associations.Add(nativeLocation, association);
                    }
                    else
                    {
                        association = (FileAssociations) m_associations[nativeLocation];
                    }
                }
            }
            return association;
        }

        /// <summary>
        /// When either location is null, this returns null and leaves isNewAssociation as it was
        /// passed in. Otherwise accessibleLocation may be replaced on return, and isNewAssociation
        /// ends true only if a key was added.
        /// </summary>
        public FileAssociations addFileAssociation(PathGeneric nativeLocation, ref PathGeneric accessibleLocation,
                                                   bool forcePath, ref bool isNewAssociation)
        {
            FileAssociations association = null;
            if (nativeLocation != null && accessibleLocation != null)
            {
                lock (m_associations)
                {
                    // Calling addFile takes the same lock again on this thread, which .NET
                    // monitors allow.
                    association = addFile(nativeLocation);
                    isNewAssociation = true;
                    if (!forcePath)
                    {
                        // Without forcePath, one stored path per device is enough: if the record
                        // already holds a path on the same deviceID, say device A, the caller's
                        // path is swapped for that stored one and nothing is added.
                        foreach (PathGeneric accessPath in association.accessibleLocations.Keys)
                        {
                            if (accessPath.deviceID.CompareTo(accessibleLocation.deviceID) == 0)
                            {
                                isNewAssociation = false;
                                accessibleLocation = accessPath;
                                break;
                            }
                        }
                    }
                    if (isNewAssociation)
                    {
                        // A path on the native location's device with the same concrete type is
                        // replaced by the native location itself.
                        if (!forcePath && accessibleLocation.deviceID.CompareTo(association.nativeLocation.deviceID) == 0
                            && accessibleLocation.GetType().Equals(association.nativeLocation.GetType()))
                        {
                            accessibleLocation = association.nativeLocation;
                        }
                        // When forcePath is set, this is the only duplicate check; values are null
                        // because only the keys are used.
                        if (!association.accessibleLocations.Contains(accessibleLocation))
                        {
                            association.accessibleLocations.Add(accessibleLocation, null);
                        }
                        else
                        {
                            isNewAssociation = false;
                        }
                    }
                }
            }
            return association;
        }

        #endregion

        #region Remove and Destroy

        public void removeFile(PathGeneric nativeLocation)
        {
            lock (m_associations)
            {
                if (nativeLocation != null && m_associations.Contains(nativeLocation))
                {
                    m_associations.Remove(nativeLocation);
                }
            }
        }

        public void clear()
        {
            lock (m_associations)
            {
                m_associations.Clear();
            }
        }

        #endregion

        #region Utils

        /// <summary>
        /// Reads under the lock; returns null when the location is absent or the stored
        /// value is not a FileAssociations.
        /// </summary>
        public FileAssociations getFileAssociations(PathGeneric nativeLocation)
        {
            lock (m_associations)
            {
                // A null key makes the SortedList indexer throw instead of returning null.
                return m_associations[nativeLocation] as FileAssociations;
            }
        }

        #endregion
    }
}
