/*
 * Stores a multiset of pairs and indexes it from both sides. leftKeys maps each left value, and
 * rightKeys maps each right value, to a tag and an inner SortedList that maps each Pair to the
 * number of times it was added. addPair and deletePair update both indexes in the same way, and
 * lookups, data tags and the enumerator read from them. Order in every SortedList comes from the
 * keys' CompareTo, so Pair.CompareTo decides which pairs count as the same. Clone and Assign copy
 * the inner lists, so a copy's counts change independently of the original's.
 */
using System;
using System.Collections;

namespace TalleMex.Engine.MegaMultiMaps
{
    /// <summary>
    /// Two comparable values. Its CompareTo lets a Pair serve as a key in the inner SortedLists.
    /// </summary>
    public class Pair : System.ICloneable, System.IComparable
    {
        private System.IComparable m_left;
        private System.IComparable m_right;

        public Pair()
        {
        }

        public Pair(System.IComparable _left, System.IComparable _right)
        {
            m_left = _left;
            m_right = _right;
        }

        public System.IComparable right
        {
            get
            {
                return m_right;
            }
            set
            {
                m_right = value;
            }
        }

        public System.IComparable left
        {
            get
            {
                return m_left;
            }
            set
            {
                m_left = value;
            }
        }

        /// <summary>
        /// MemberwiseClone already copies both references, so the left and right objects are shared
        /// with the original; only the Pair itself is new.
        /// </summary>
        public virtual object Clone()
        {
            Pair retVal = ( Pair )this.MemberwiseClone();

            retVal.m_left = m_left;
            retVal.m_right = m_right;

            return retVal;
        }

        /// <summary>
        /// Compares the other pair's left to this left, then the other's right to this right, so
        /// pairs sort in the reverse of their values' own order. For example, with ints, this (1,5)
        /// against (1,7) gives 1.CompareTo(1) = 0 and then 7.CompareTo(5) = 1. A null obj returns
        /// 1, and a null left or right in the other pair throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            Pair p = (Pair)obj;
            
            if( obj == null )
                return 1;

            int retVal;
            retVal = (( Pair )p).left.CompareTo(left);

            if( retVal != 0 )
                return retVal;

            return (( Pair )p).right.CompareTo(right);
        }
    }

    /// <summary>
    /// Result container for lookups. The list is created on first read.
    /// </summary>
    public class PairCollection
    {
        private ArrayList m_pairs = null;

        public PairCollection()
        {
        }

        public ArrayList pairs
        {
            get
            {
                if( m_pairs == null )
                    m_pairs = new ArrayList();
                return m_pairs;
            }
            set
            {
                m_pairs = value;
            }
        }
    }

    public class MegaMultiMap : System.ICloneable, IEnumerable
    {
        /// <summary>
        /// Counts addPair calls minus deletePair calls. Clear resets it, and Assign copies it.
        /// </summary>
        int m_count = 0;
        public int Count
        {
            get
            {
                return m_count;
            }
        }

        /// <summary>
        /// The value stored under each key in both indexes. _object is the inner SortedList from
        /// Pair to count, and tag holds the data set through SetLeftObjectData or
        /// SetRightObjectData.
        /// </summary>
        protected struct objectWithTag
        {
            public object tag;
            public object _object;
        }

        private SortedList m_leftKeys;
        private SortedList m_rightKeys;

        public MegaMultiMap()
        {

        }

        protected SortedList leftKeys
        {
            get
            {
                if( m_leftKeys == null )
                    m_leftKeys = new SortedList();
                return m_leftKeys;
            }
            set
            {
                m_leftKeys = value;
            }
        }

        protected SortedList rightKeys
        {
            get
            {
                if( m_rightKeys == null )
                    m_rightKeys = new SortedList();
                return m_rightKeys;
            }
            set
            {
                m_rightKeys = value;
            }
        }

        /// <summary>
        /// Stores a clone so that changing the caller's Pair afterwards does not move a stored key;
        /// the left and right values themselves stay shared. Always returns true, because
        /// addToSubList does.
        /// </summary>
        public bool addPair( Pair Pair4Add )
        {
            m_count++;
			Pair pair = (Pair)Pair4Add.Clone();
			return
				addToSubList( leftKeys, pair.left, pair ) &&
				addToSubList( rightKeys, pair.right, pair );
        }

        /// <summary>
        /// Matches by Pair.CompareTo, so any pair equal to a stored one removes one count from it.
        /// Returns false if the left index has no such pair, and the &amp;&amp; then leaves the
        /// right index untouched.
        /// </summary>
        public bool deletePair( Pair Pair4del )
        {
            m_count--;
			return 
				RemoveFromSubList( leftKeys, Pair4del.left, Pair4del ) &&
				RemoveFromSubList( rightKeys, Pair4del.right, Pair4del );
        }

        public PairCollection findPairsByLeft( System.IComparable left )
        {
            return findPairs( leftKeys, left );
        }

        public PairCollection findPairsByRight( System.IComparable right )
        {
            return findPairs( rightKeys, right );
        }

        /// <summary>
        /// Looks only in the left index. Contains on the inner SortedList matches by
        /// Pair.CompareTo.
        /// </summary>
        public bool hasPair( Pair pair )
        {
            int index = leftKeys.IndexOfKey( pair.left );
            if( index >= 0 )
            {
                objectWithTag objWtag = ( objectWithTag )leftKeys.GetByIndex( index );
                return ( ( SortedList )objWtag._object ).Contains( pair );
            }
            else
                return false;
        }

        public void Clear()
        {
            m_count = 0;
            leftKeys.Clear();
            rightKeys.Clear();
        }

        /// <summary>
        /// Tags are kept per key, not per pair, so every pair with the same left value shares one
        /// tag. Returns false if no pair has that left value.
        /// </summary>
        public bool SetLeftObjectData( Pair pair, object data )
        {
            return SetObjectData(leftKeys, pair.left, data );
        }

        public bool SetRightObjectData( Pair pair, object data )
        {
            return SetObjectData( rightKeys, pair.right, data );
        }

        public bool GetLeftObjectData( Pair pair, ref object data )
        {
            return GetObjectData( leftKeys, pair.left, ref data );
        }

        public bool GetRightObjectData( Pair pair, ref object data )
        {
            return GetObjectData( rightKeys, pair.right, ref data );
        }

        private bool SetObjectData( SortedList lst, System.IComparable key, object data )
        {
            int index = lst.IndexOfKey( key );
            if( index >= 0 )
            {
                objectWithTag objWtag = ( objectWithTag )lst.GetByIndex( index );
                objWtag.tag = data;
                // objWtag is a copy of the stored struct, so without SetByIndex the new tag would
                // be lost.
                lst.SetByIndex( index, objWtag );
                return true;
            }
            else
                return false;
        }

        private bool GetObjectData( SortedList lst, System.IComparable key, ref object data )
        {
            int index = lst.IndexOfKey( key );
            if( index >= 0 )
            {
                objectWithTag objWtag = ( objectWithTag )lst.GetByIndex( index );
                data = objWtag.tag;
                return true;
            }
            else
                return false;
        }

        public bool hasLeft( System.IComparable key )
        {
            return leftKeys.Contains( key );
        }

        public bool hasRight( System.IComparable key )
        {
            return rightKeys.Contains( key );
        }

        /// <summary>
        /// Each pair is added once per count, so a pair added three times appears three times in
        /// the result. An unknown key gives an empty collection.
        /// </summary>
        private PairCollection findPairs( SortedList lst, System.IComparable key )
        {
            PairCollection pairs = new PairCollection();
            int index = lst.IndexOfKey( key );
            if( index >= 0 )
            {
                objectWithTag objWtag = ( objectWithTag )lst.GetByIndex( index );
                SortedList items = ( SortedList )objWtag._object;
                for( int i = 0; i < items.Count; i++ )
                {
                    int count = ( int )items.GetByIndex( i );
                    object item = items.GetKey(i);
                    for( int j = 0; j < count; j++ )
                        pairs.pairs.Add( item );
                }
            }
            return pairs;
        }

        /// <summary>
        /// Lowers the pair's count by one. The pair is dropped when its count reaches zero, and the
        /// key is dropped when its inner list empties, so hasLeft and hasRight turn false after the
        /// last pair with that value goes. For example, a count of 2 becomes 1 and the entry stays,
        /// while a count of 1 removes the entry.
        /// </summary>
        private bool RemoveFromSubList( SortedList list, System.IComparable key, Pair pair_value )
        {
            int index = 0;

            index = list.IndexOfKey( key );
            if( index == -1 )
                return false;
            
            SortedList m_application;

            objectWithTag objWtag = (objectWithTag)list.GetByIndex(index);

            m_application = (SortedList)objWtag._object;
            int indOfApp = ( m_application.IndexOfKey( pair_value ) );
            
            if( indOfApp < 0 )
                return false;
            
            int x = (int)m_application.GetByIndex( indOfApp );
            x--;
            
            if( x > 0 )
                m_application.SetByIndex( indOfApp, x );
            else
            {
                m_application.Remove(pair_value);
                if( m_application.Count == 0 )
                    list.RemoveAt(index);
            }
            
            return true;
        }

        /// <summary>
        /// A new key gets a fresh inner list holding the pair at count 1, with a null tag. An
        /// existing key keeps its tag and either adds the pair at count 1 or raises its count, for
        /// example from 1 to 2.
        /// </summary>
        private bool addToSubList(SortedList list, System.IComparable key, Pair pair_value )
        {
            int index = -1;
            index = list.IndexOfKey(key);
            
            if( index < 0 )
            {
                SortedList subList = new SortedList();
                subList.Add( pair_value, 1 );

                objectWithTag objWtag;
                objWtag._object = subList;
                objWtag.tag = null;
                list.Add( key, objWtag );
            }
            else
            {
                objectWithTag objWtag = ( objectWithTag )list.GetByIndex( index );
                SortedList subList = (SortedList)objWtag._object;

                index = subList.IndexOfKey( pair_value );		
                
                if( index < 0 )
                    subList.Add( pair_value, 1 );
                else
                {
                    int j;

                    j = ((int)subList.GetByIndex(index));
                    subList.SetByIndex( index, j + 1 );
                }
            }
            return true;
        }


        /// <summary>
        /// Each cloned inner list is written back with SetByIndex because objWtag is a struct copy.
        /// Pair objects, keys and tags stay shared between the copies.
        /// </summary>
        private static SortedList CloneKeys( SortedList src )
        {
            SortedList copy = ( SortedList )src.Clone();
            for( int i = 0; i < copy.Count; i++ )
            {
                objectWithTag objWtag = ( objectWithTag )copy.GetByIndex( i );
                objWtag._object = ( ( SortedList )objWtag._object ).Clone();
                copy.SetByIndex( i, objWtag );
            }
            return copy;
        }

        /// <summary>
        /// SortedList.Clone is shallow, so the inner sorted list of every key is copied as well,
        /// and changing counts in one map does not affect the other.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies m_count. The key lists are then replaced so that the clone
            // does not share them.
            MegaMultiMap retVal = ( MegaMultiMap )this.MemberwiseClone();

            retVal.m_leftKeys = CloneKeys( this.leftKeys );
            retVal.m_rightKeys = CloneKeys( this.rightKeys );

            return retVal;
        }

        /// <summary>
        /// Copies the inner sorted lists of src in the same way as Clone.
        /// </summary>
        public virtual void Assign( MegaMultiMap src )
        {
            m_leftKeys = CloneKeys( src.leftKeys );
            m_rightKeys = CloneKeys( src.rightKeys );
            m_count = src.m_count;
        }

        public virtual void Append( MegaMultiMap map )
        {
            // Works through the enumerator, which yields each distinct pair once, so a pair
            // counted several times in map is added here only once.
            foreach( Pair pair in map )
                addPair( pair );
        }

        public IEnumerator GetEnumerator()
        {
            return new MMMEnumerator( this );
        }

        /// <summary>
        /// Walks leftKeys in key order and, within each key, the pairs of the inner list in Pair
        /// order. Each distinct pair is yielded once whatever its count, because every pair sits
        /// under exactly one left key.
        /// </summary>
        private class MMMEnumerator : IEnumerator
        {
            public MMMEnumerator( MegaMultiMap _MMmap )
            {
                MMmap = _MMmap;
                this.Reset();
            }

            public void Reset()
            {
                // Restarts at the first left key. Changing the map while an enumeration is in
                // progress makes the SortedList enumerators throw InvalidOperationException.
                leftKeysEnumerator = MMmap.leftKeys.GetEnumerator();
                PairsEnumerator = null;
            }

            /// <summary>
            /// Null before the first MoveNext. After MoveNext returns false, it still holds the
            /// last pair.
            /// </summary>
            public object Current
            {
                get
                {
                    return pair; 
                }
            }

            public bool MoveNext()
            {
                while( true )
                {
                    // Takes the next pair from the current inner list. When that list is used up,
                    // or none has been started, the loop moves to the next left key, and it
                    // returns false once the left keys run out.
                    if( PairsEnumerator != null )
                        if( PairsEnumerator.MoveNext() )
                        {
                            pair = PairsEnumerator.Key;
                            return true;
                        }
						if( !leftKeysEnumerator.MoveNext() )
						{
							return false;
						}
						objectWithTag objWtag = ( objectWithTag ) leftKeysEnumerator.Value;

						PairsEnumerator = ( ( SortedList )objWtag._object ).GetEnumerator();
				}
            }
            private IDictionaryEnumerator leftKeysEnumerator;
            private IDictionaryEnumerator PairsEnumerator;
            private MegaMultiMap MMmap = null;
            private object pair = null;
        }
    }
}
