/*
 * Holds a picture's width, height and a multiplicity value, ordering dimensions by width first,
 * then height. Equality, hashing and every relational operator derive from CompareTo or the "WxH"
 * text, so multiplicity never affects them.
 */
using System;

namespace TalleMex.Media.Formats.Codecs {
	/// <summary>
	/// Stores picture dimensions.
	/// </summary>
	public struct PictureDimensions : IComparable {
		#region Attributes
		public uint width;
		public uint height;
		/// <summary>
		/// Set to 2 by the two-argument constructor.
		/// </summary>
		public uint multiplicity;

		public double AspectRatio {
			get {
				// Double division, so a zero height yields infinity, or NaN when width is also
				// zero, not an exception.
				return (double)width / (double)height;
			}
		}
		#endregion

		public PictureDimensions(uint _width, uint _height) {
			height = _height;
			width = _width;
			multiplicity = 2;
		}
		public PictureDimensions(uint _width, uint _height, uint _multiplicity) {
			height = _height;
			width = _width;
			multiplicity = _multiplicity;
		}

		public override string ToString() {
			return String.Format("{0}x{1}", width, height);									
		}

		public void Rotate() {
			uint t = width;
			width = height;
			height = t;
		}

		#region IComparable Members

		/// <summary>
		/// Null sorts below every value, and a non-PictureDimensions argument makes the cast throw.
		/// For 640x480 against 640x360 the widths tie, so heights decide and the result is
		/// positive.
		/// </summary>
		public int CompareTo(object obj) {
			if (obj == null) {
				return 1;
			}

			PictureDimensions rhs = (PictureDimensions)obj;

			int diff = width.CompareTo(rhs.width);
			if (diff == 0) {
				diff = height.CompareTo(rhs.height);
			}
			return diff;
		}
		#endregion

		#region Equality & Relational Operators

		public override bool Equals(object obj) {
			return CompareTo(obj) == 0;
		}

		public override int GetHashCode() {
			// Hashes the "WxH" text, which agrees with Equals.
			return ToString().GetHashCode();
		}

		public static bool operator ==(PictureDimensions lhs, PictureDimensions rhs) {
			return lhs.Equals(rhs);
		}

		public static bool operator !=(PictureDimensions lhs, PictureDimensions rhs) {
			return !(lhs == rhs);
		}

		public static bool operator >(PictureDimensions lhs, PictureDimensions rhs) {
			return lhs.CompareTo(rhs) > 0;
		}

		public static bool operator >=(PictureDimensions lhs, PictureDimensions rhs) {
			return lhs.CompareTo(rhs) >= 0;
		}

		public static bool operator <(PictureDimensions lhs, PictureDimensions rhs) {
			return lhs.CompareTo(rhs) < 0;
		}

		public static bool operator <=(PictureDimensions lhs, PictureDimensions rhs) {
			return lhs.CompareTo(rhs) <= 0;
		}

		public static PictureDimensions Min(PictureDimensions dim1, PictureDimensions dim2) {
			// On a tie dim1 is returned, as in Max.
			return dim1 <= dim2 ? dim1 : dim2;
		}

		public static PictureDimensions Max(PictureDimensions dim1, PictureDimensions dim2) {
			return dim1 >= dim2 ? dim1 : dim2;
		}
		#endregion
	}
}
