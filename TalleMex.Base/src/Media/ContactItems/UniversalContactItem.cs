using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;



namespace TalleMex.Media.ContactItems
{
	/// <summary>
	/// Serializable class that represents a contact
	/// </summary>
    public class UniversalContactItem : IEnumerable, ICloneable, IComparable
    {
        #region Public Const Ints
        /// <summary>
        /// These name the four slots of each row passed to fillFields: [0] target field id, [1]
        /// target slot, [2] source field id, [3] source slot.
        /// </summary>
        public const int FIRST_ELEMENT = 0;
        public const int FIRST_NUM = 1;
        public const int SECOND_ELEMENT = 2;
        public const int SECOND_NUM = 3;
        /// <summary>
        /// A slot of ELEMENT means the field holds one value; a non-negative slot is an index into
        /// an ArrayList.
        /// </summary>
        public const int ELEMENT = -1;
        /// <summary>
        /// ARRAY means the whole field is an ArrayList and is copied as one.
        /// </summary>
        public const int ARRAY = -2;
        #endregion

        #region Protected
        /// <summary>
        /// fields holds all the editable fields of a contact item
        /// </summary>
        protected SortedList fields;
        #endregion

        #region Public Functions
        /// <summary>
        /// Constructor
        /// </summary>
        public UniversalContactItem()
        {
            // Keys are field ids of type int, so enumeration always runs in ascending id order,
            // which ToString output follows.
            fields = new SortedList();
        }

        /// <summary>
        /// Returns the object in the contact item specified by id
        /// </summary>
        /// <param name="id">fieldID of field to be retrieved</param>
        /// <returns>Specified field</returns>
        public virtual object getField(int id)
        {
            // A missing id gives null, the same as a field that was set to null.
            int index = fields.IndexOfKey(id);
            if (index < 0)
                return null;
            return fields.GetByIndex(index);
        }
        /// <summary>
        /// Returns the key stored at the specified index of the contact item
        /// </summary>
        /// <param name="id">Index of a field</param>
        /// <returns>Key at the index specified</returns>
        public virtual object getKey(int id)
        {
            // id here is a position in the sorted list, not a field id; an out-of-range position
            // throws.
            return fields.GetKey(id);
        }

        /// <summary>
        /// Returns the field at the specified index
        /// </summary>
        /// <param name="id">Field you want to be returned</param>
        /// <returns>Field at the index specified</returns>
        public virtual object getFieldByIndex(int id)
        {
            return fields.GetByIndex(id);
        }

        /// <summary>
        /// Sets the object to the value specified, and inserts it into the contact item as
        /// specified by the id parameter
        /// </summary>
        /// <param name="id">fieldID to set</param>
        /// <param name="val">data to set</param>
        public virtual void setField(int id, object val)
        {
            // Setting an existing id replaces its value in place, so ids stay unique.
            int index = fields.IndexOfKey(id);
            if (index >= 0)
                fields.SetByIndex(index, val);
            else
                fields.Add(id, val);
        }

        /// <summary>
        /// Returns IEnumerable from fields
        /// </summary>
        /// <returns>Return IEnumerable from fields</returns>
        public IEnumerator GetEnumerator()
        {
            return fields.GetEnumerator();
        }
        #endregion

        #region Static Functions
        #region ICloneable
        public object Clone()
        {
            // The clone gets its own field list, so setField on either item leaves the other alone.
            UniversalContactItem item = (UniversalContactItem)this.MemberwiseClone();
            item.fields = (SortedList)fields.Clone();
            return item;
        }
        #endregion
        
        #region IComparable
        public int CompareTo(object obj)
        {
            UniversalContactItem item = obj as UniversalContactItem;
            if (item == null)
            {
                // Any non-contact, including null, sorts before this item.
                return -1;
            }
            // Ordering is by the full ToString text, so the type name line takes part in the
            // comparison.
            return (this.ToString().CompareTo(item.ToString()));
        }
        #endregion
        
        #region ToString
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("------------------------------------\n");
            s.AppendFormat("Contact {0}\n", GetType());
            foreach( DictionaryEntry entry in fields )
            {
                if( entry.Value is ArrayList )
                {
                    // Each key is cast to this class's FieldTypes; a subclass that holds ids from
                    // another scheme prints wrong names unless it overrides ToString.
                    s.AppendFormat("{0}.Count\t\t{1}\n",(FieldTypes)entry.Key, ((ArrayList)entry.Value).Count);
                    foreach( object o in (ArrayList)entry.Value )
                    {
                        s.AppendFormat("{0}:\t\t{1}\n", (FieldTypes)entry.Key, o);
                    }
                    continue;
                }
                s.AppendFormat("{0}:\t\t{1}\n",(FieldTypes)entry.Key, entry.Value);
            }
            s.Append("------------------------------------");
            return s.ToString();
        }
        #endregion

        #region ContactAssignment
        /// <summary>
        /// Fills the fields of a Universal Contact Item assuming that both contact items are the same type.
        /// </summary>
        /// <param name="other">Other Universal Contact Item.</param>
        /// <param name="mapToFrom">Map of indexes that are the same for both contacts.</param>
        /// <returns>True if the mapping works.</returns>
        public bool fillFields(UniversalContactItem other, int[][] mapToFrom)
        {
            // Each row must hold at least four ints, laid out as described at FIRST_ELEMENT; a
            // shorter row throws.
            foreach (int[] map in mapToFrom)
            {
                // Rows whose source field is absent are skipped, so existing target values stay as
                // they are.
                if (other.fields.ContainsKey(map[2]))
                {
                    // Same shape on both sides: the value is deep-copied and replaces the target.
                    if ((map[1] == ELEMENT && map[3] == ELEMENT) || (map[1] == ARRAY && map[3] == ARRAY))
                    {
                        setField(map[0], Clone(other.fields[map[2]]));
                    }
                    else if (map[1] == ELEMENT)
                    {
                        ArrayList temp;
                        temp = other.fields[map[2]] as ArrayList;
                        if (temp != null && map[3] < temp.Count)
                        {
                            setField(map[0], Clone(temp[map[3]]));
                        }
                    }
                    else if (map[3] == ELEMENT)
                    {
                        int index = fields.IndexOfKey(map[0]);
                        if (index >= 0)
                        {
                            ArrayList temp = fields.GetByIndex(index) as ArrayList;
                            if (temp == null)
                            {
                                // A non-list value already in the target is discarded and replaced
                                // by a one-item list.
                                fields.SetByIndex(index, new ArrayList(new object[1] { Clone(other.fields[map[2]]) }));
                            }
                            else
                            {
                                temp.Add(Clone(other.fields[map[2]]));
                            }
                        }
                        else
                        {
                            fields.Add(map[0], new ArrayList(new object[1] { Clone(other.fields[map[2]]) }));
                        }
                    }
                }
            }
            // Returns true even when rows were skipped or matched no branch, such as two list
            // indexes.
            return true;
        }

        /// <summary>
        /// If obj is a ArrayList then calls CloneArrayList, else calls CloneObject
        /// </summary>
        /// <param name="obj">object to be cloned</param>
        /// <returns>Cloned version of object</returns>
        protected static object Clone(object obj)
        {
            // Lists are rebuilt item by item so nested lists are copied too; other values go
            // through ICloneable.
            if (obj is ArrayList)
            {
                return CloneArrayList(obj as ArrayList);
            }
            return CloneObject(obj);
        }

        /// <summary>
        /// Clones an arraylist
        /// </summary>
        /// <param name="list">an arraylist</param>
        /// <returns>Cloned version of the list</returns>
        protected static ArrayList CloneArrayList(ArrayList list)
        {
            if (list == null)
            {
                return null;
            }
            ArrayList arrList = new ArrayList();
            foreach (object obj in list)
            {
                arrList.Add(Clone(obj));
            }
            return arrList;
        }

        /// <summary>
        /// Clones an object.
        /// </summary>
        /// <param name="obj">Object to be cloned.</param>
        /// <returns>Cloned version of obj</returns>
        protected static object CloneObject(object obj)
        {
            if (obj == null)
                return null;
            if (obj is ICloneable)
                return ((ICloneable)obj).Clone();
            else
                Util.Logger.VerboseWrite("Clone() function was unable to clone object ({0})", obj.GetType());
            // Values that are not ICloneable are returned as they are, so the copy shares them
            // with the source.
            return obj;
        }
        #endregion

        #region Other
        public void clearFields()
        {
            fields.Clear();
        }

        public int FieldsCount()
        {
            return fields.Count;
        }

        /// <summary>
        /// Values are shared, not cloned. SortedList.Add throws if other already holds one of these
        /// ids.
        /// </summary>
        public void CopyTo(UniversalContactItem other)
        {
            foreach (DictionaryEntry entry in fields)
            {
                // Keys added before a throw stay in other, so a failure leaves a partial copy.
                other.fields.Add(entry.Key, entry.Value);
            }
        }
       #endregion

        #endregion

        #region FieldTypes
        /// <summary>
        /// FieldType represents every possible value that could show in a field.
        /// </summary>
        public enum FieldTypes : int
        {
            NAME = 0,
            FIRST_NAME,
            MIDDLE_NAME,
            LAST_NAME,
            PREFIX,
            SUFFIX,
            COMPANY,
            JOB_TITLE,
            BIRTHDAY,
            PICTURE,
            NICKNAME,
            FORMAL_NAME,
            WEDDING_ANNIVERSARY,
            SPOUSE_NAME,
            GENDER,
            TEL,
            TEL_HOME,
            TEL_WORK,
            TEL_PREF,
            TEL_CAR,
            TEL_DATA,
            PAGER,
            MOBILE,
            MOBILE_HOME,
            MOBILE_WORK,
            FAX,
            FAX_HOME,
            FAX_WORK,
            VIDEO,
            VIDEO_HOME,
            VIDEO_WORK,
            VOIP,
            VOIP_HOME,
            VOIP_WORK,
            POSTAL,
            EMAIL,
            WEB,
            WEB_HOME,
            WEB_WORK,
            PUSH_TO_TALK,
            SIP_FOR_VIDEO,
            SWIS,
            NOTE,
            DTMF
        };
        #endregion
    }
}
