/*
 * Gives device identifiers a type-based identity: two instances compare equal exactly when their
 * concrete classes share the same full-name hash. Equals and the comparison operators all route
 * through CompareTo, while hashing uses ToString. Subclasses supply their own serialization.
 */
using System;

using TalleMex.Util;
namespace TalleMex.DeviceManager
{
	public abstract class DeviceIdGeneric : IComparable, IALTSerializable
	{
		private int ID
		{
			get
			{
				// -1 means not yet computed; the value is cached on first read.
				if( m_ID == -1 )
				{
					m_ID = this.GetType().FullName.GetHashCode();
				}

				return m_ID;
			}

		}
		public virtual int CompareTo( object obj )
		{

			if (obj ==  null)
			{
				return 1;
			}
			else
			{
				// An argument that is not a DeviceIdGeneric makes this cast throw
				// InvalidCastException.
				return this.ID.CompareTo( ((DeviceIdGeneric)obj).ID );
			}
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}


		public static bool operator==( DeviceIdGeneric left, DeviceIdGeneric right )
		{
			// Casting to object avoids calling this operator again; two nulls are equal, one null
			// is not.
			if( (object)left == null || (object)right == null )
			{
				return (object)left == (object)right;
			}
			else
			{
				return left.Equals( right );
			}
		}

		public static bool operator!=( DeviceIdGeneric left, DeviceIdGeneric right )
		{
			return !( left == right );
		}

		/// <summary>
		/// The left operand must not be null, since CompareTo is called on it.
		/// </summary>
		public static bool operator>( DeviceIdGeneric left, DeviceIdGeneric right )
		{
			return ( left.CompareTo( right ) > 0 );
		}

		public static bool operator>=( DeviceIdGeneric left, DeviceIdGeneric right )
		{
			return ( left.CompareTo( right ) >= 0 );
		}

		public static bool operator<( DeviceIdGeneric left, DeviceIdGeneric right )
		{
			return ( left.CompareTo( right ) < 0 );
		}

		public static bool operator<=( DeviceIdGeneric left, DeviceIdGeneric right )
		{
			return ( left.CompareTo( right ) <= 0 );
		}

		public override bool Equals( object obj )
		{
			return ( this.CompareTo( obj ) == 0 );
		}

		public abstract void Serialize( Serializer serializer );

		private int m_ID = -1;

	}
}
