/*
 * Describes what a device or format allows for one kind of value, either as a range or as an
 * ascending list, and combines such descriptions. The * operator between two capabilities keeps
 * what both allow (Intersect). The + operator keeps what either allows (Unite). Multiplying a
 * capability by a single value fits that value to it (Fit). In all three operators a null
 * capability stands for no limit. Unsigned numbers, doubles and picture sizes each get a concrete
 * class that supplies Lower and Upper, and all of the shared logic compares values through those
 * two methods.
 */
using System;
using System.Collections;
using TalleMex.Media.Formats.Codecs;

namespace TalleMex.Capabilities
{
    /// <summary>
    /// One capability: a range MinValue..MaxValue, or, when Values is set, only the listed values
    /// (ascending). DefaultValue is the value used when none is asked for.
    /// </summary>
    public abstract class Capability<T> where T : IComparable
    {
        /// <summary>
        /// The bounds are compared through Lower and Upper rather than CompareTo, so for sizes each
        /// dimension is bounded on its own. When a list is set, the bounds are its first and last
        /// entries.
        /// </summary>
        public T MinValue;
        public T MaxValue;
        public T DefaultValue;
        public T[] Values;
        /// <summary>
        /// This is the position of DefaultValue in Values, and it has meaning only when Values is
        /// set.
        /// </summary>
        public uint DefaultValueIndex;

        /// <summary>Smaller of two values (per dimension for sizes).</summary>
        protected abstract T Lower(T a, T b);
        /// <summary>Larger of two values (per dimension for sizes).</summary>
        protected abstract T Upper(T a, T b);

        /// <summary>Brings a value into MinValue..MaxValue.</summary>
        protected virtual T FitRange(T value)
        {
            // The value is raised to MinValue first and then capped at MaxValue. With 8000..48000,
            // 96000 becomes 48000 and 4000 becomes 8000.
            return Lower(Upper(value, MinValue), MaxValue);
        }

        protected bool Contains(T value)
        {
            // A value is in range when raising it to MinValue and capping it at MaxValue both
            // leave it unchanged. For sizes, both dimensions must pass.
            return Upper(value, MinValue).Equals(value) && Lower(value, MaxValue).Equals(value);
        }

        public void SetValues(T[] values, uint defaultIndex)
        {
            // The array is copied, so later changes to the caller's array do not reach this
            // capability. It must hold at least one entry, sorted ascending, and defaultIndex must
            // fall inside it, because the first and last entries become the bounds.
            Values = (T[])values.Clone();
            MinValue = Values[0];
            MaxValue = Values[Values.Length - 1];
            DefaultValueIndex = defaultIndex;
            DefaultValue = Values[defaultIndex];
        }

        /// <summary>
        /// The listed value nearest below the wanted one (the smallest listed value when all are
        /// above it); without a list the wanted value brought into the range.
        /// </summary>
        public T Fit(T value)
        {
            if (Values == null || Values.Length == 0)
                return FitRange(value);
            // Starting from the smallest entry means a wanted value below every entry still gets
            // one. With {22050, 44100, 48000}, 46000 gives 44100 and 8000 gives 22050.
            T best = Values[0];
            foreach (T v in Values)
                if (Lower(v, value).Equals(v) && v.CompareTo(best) > 0)
                    best = v;
            return best;
        }

        /// <summary>
        /// Fills result with the values both sides allow; false when they share none.
        /// </summary>
        protected bool Intersect(Capability<T> other, Capability<T> result)
        {
            // The shared range runs from the larger minimum to the smaller maximum. Two plain
            // ranges fail when that minimum ends up above the maximum. A list result replaces both
            // bounds with its own ends through SetValues.
            result.MinValue = Upper(MinValue, other.MinValue);
            result.MaxValue = Lower(MaxValue, other.MaxValue);
            if (Values != null || other.Values != null)
            {
                ArrayList list = new ArrayList();
                if (Values != null)
                {
                    // A listed value is kept when the other side allows it. If the other side also
                    // has a list, that means being a member of it; otherwise it means lying inside
                    // its range.
                    foreach (T v in Values)
                        if (other.Values == null ? other.Contains(v) : Array.IndexOf(other.Values, v) >= 0)
                            list.Add(v);
                }
                else
                {
                    // Here only the other side has a list, so its entries inside this range are
                    // kept. For example, this side at 8000..48000 and the other at {32000, 44100,
                    // 96000} give {32000, 44100}.
                    foreach (T v in other.Values)
                        if (Contains(v))
                            list.Add(v);
                }
                // When no entry is common to both sides, they share nothing, and the operators
                // turn this false into a null result.
                if (list.Count == 0)
                    return false;
                result.SetValues((T[])list.ToArray(typeof(T)), 0);
            }
            else if (!Upper(result.MinValue, result.MaxValue).Equals(result.MaxValue))
                return false;
            // This side's default, fitted to the result, becomes the result's default. In the
            // example above, 44100 stays 44100 at index 1.
            result.DefaultValue = result.Fit(DefaultValue);
            if (result.Values != null)
                result.DefaultValueIndex = (uint)Array.IndexOf(result.Values, result.DefaultValue);
            return true;
        }

        /// <summary>
        /// Fills result with every value either side allows: the joined lists when both are lists,
        /// else the range spanning both.
        /// </summary>
        protected void Unite(Capability<T> other, Capability<T> result)
        {
            // The united range spans from the smaller minimum to the larger maximum, and this
            // side's default is kept.
            result.MinValue = Lower(MinValue, other.MinValue);
            result.MaxValue = Upper(MaxValue, other.MaxValue);
            result.DefaultValue = DefaultValue;
            // When only one side has a list, or neither does, the result keeps no list and allows
            // the whole spanning range.
            if (Values != null && other.Values != null)
            {
                ArrayList list = new ArrayList(Values);
                foreach (T v in other.Values)
                    if (!list.Contains(v))
                        list.Add(v);
                // The joined list is sorted to keep the ascending order that SetValues and Fit
                // expect. Duplicates were already skipped above.
                list.Sort();
                result.Values = (T[])list.ToArray(typeof(T));
                // If this side's default is missing from the joined list, IndexOf returns -1 and
                // the index falls back to 0.
                result.DefaultValueIndex = (uint)Math.Max(0, Array.IndexOf(result.Values, DefaultValue));
            }
        }

        protected void CopyTo(Capability<T> result)
        {
            result.MinValue = MinValue;
            result.MaxValue = MaxValue;
            result.DefaultValue = DefaultValue;
            // The list array is copied, so the copy's list can be replaced or reordered without
            // affecting this one.
            result.Values = Values == null ? null : (T[])Values.Clone();
            result.DefaultValueIndex = DefaultValueIndex;
        }

        public override string ToString()
        {
            if (Values != null)
            {
                string[] s = new string[Values.Length];
                for (int i = 0; i < Values.Length; i++)
                    s[i] = Values[i].ToString();
                // This produces, for example, "{22050, 44100} default 44100" for a list, or
                // "8000..48000 default 44100" for a range.
                return String.Format("{{{0}}} default {1}", String.Join(", ", s), DefaultValue);
            }
            return String.Format("{0}..{1} default {2}", MinValue, MaxValue, DefaultValue);
        }
    }

    /// <summary>
    /// An unsigned capability (bit rates, sample rates, channels, bits per pixel). Operators take
    /// a null side as "no limit".
    /// </summary>
    public class UInt32Capability : Capability<uint>, ICloneable
    {
        public UInt32Capability()
        {
            // A new capability starts with the widest range, so it limits nothing until it is
            // narrowed. DefaultValue stays 0.
            MinValue = 0;
            MaxValue = UInt32.MaxValue;
        }

        public UInt32Capability(uint minValue, uint maxValue, uint defaultValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            DefaultValue = defaultValue;
        }

        public UInt32Capability(uint[] values, uint defaultIndex)
        {
            SetValues(values, defaultIndex);
        }

        protected override uint Lower(uint a, uint b) { return Math.Min(a, b); }
        protected override uint Upper(uint a, uint b) { return Math.Max(a, b); }

        public static UInt32Capability operator *(UInt32Capability lhs, UInt32Capability rhs)
        {
            // A null side means no limit, so the product is a copy of the other side, or null when
            // both are null. Sides that share nothing also give null.
            if (lhs == null || rhs == null)
                return (UInt32Capability)(lhs == null ? (rhs == null ? null : rhs.Clone()) : lhs.Clone());
            UInt32Capability c = new UInt32Capability();
            return lhs.Intersect(rhs, c) ? c : null;
        }

        public static uint operator *(UInt32Capability cap, uint value)
        {
            // Without a capability, the wanted value passes through unchanged.
            return cap == null ? value : cap.Fit(value);
        }

        public static UInt32Capability operator +(UInt32Capability lhs, UInt32Capability rhs)
        {
            // Uniting anything with an unlimited (null) side leaves no limit, so the result is
            // null.
            if (lhs == null || rhs == null)
                return null;
            UInt32Capability c = new UInt32Capability();
            lhs.Unite(rhs, c);
            return c;
        }

        public object Clone()
        {
            UInt32Capability c = new UInt32Capability();
            CopyTo(c);
            return c;
        }
    }

    /// <summary>
    /// A floating capability (frames per second).
    /// </summary>
    public class DoubleCapability : Capability<double>, ICloneable
    {
        public DoubleCapability()
        {
            MinValue = 0;
            MaxValue = Double.MaxValue;
        }

        public DoubleCapability(double minValue, double maxValue, double defaultValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            DefaultValue = defaultValue;
        }

        protected override double Lower(double a, double b) { return Math.Min(a, b); }
        protected override double Upper(double a, double b) { return Math.Max(a, b); }

        public static DoubleCapability operator *(DoubleCapability lhs, DoubleCapability rhs)
        {
            if (lhs == null || rhs == null)
                return (DoubleCapability)(lhs == null ? (rhs == null ? null : rhs.Clone()) : lhs.Clone());
            // The same rules apply as for the UInt32Capability operators.
            DoubleCapability c = new DoubleCapability();
            return lhs.Intersect(rhs, c) ? c : null;
        }

        public static double operator *(DoubleCapability cap, double value)
        {
            return cap == null ? value : cap.Fit(value);
        }

        public static DoubleCapability operator +(DoubleCapability lhs, DoubleCapability rhs)
        {
            if (lhs == null || rhs == null)
                return null;
            DoubleCapability c = new DoubleCapability();
            lhs.Unite(rhs, c);
            return c;
        }

        public object Clone()
        {
            DoubleCapability c = new DoubleCapability();
            CopyTo(c);
            return c;
        }
    }

    /// <summary>
    /// A picture size capability; bounds hold per dimension, and a size is fitted keeping its
    /// aspect ratio and rounded down to its multiplicity.
    /// </summary>
    public class PictureDimensionsCapability : Capability<PictureDimensions>, ICloneable
    {
        public PictureDimensionsCapability()
        {
            MinValue = new PictureDimensions(0, 0);
            MaxValue = new PictureDimensions(UInt32.MaxValue, UInt32.MaxValue);
        }

        public PictureDimensionsCapability(PictureDimensions minValue, PictureDimensions maxValue, PictureDimensions defaultValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            DefaultValue = defaultValue;
        }

        public PictureDimensionsCapability(PictureDimensions value)
        {
            // A single fixed size becomes a one-entry list, so it serves as both bounds and the
            // default.
            SetValues(new PictureDimensions[] { value }, 0);
        }

        protected override PictureDimensions Lower(PictureDimensions a, PictureDimensions b)
        {
            // The multiplicity is taken from the first argument only.
            return new PictureDimensions(Math.Min(a.width, b.width), Math.Min(a.height, b.height), a.multiplicity);
        }

        protected override PictureDimensions Upper(PictureDimensions a, PictureDimensions b)
        {
            return new PictureDimensions(Math.Max(a.width, b.width), Math.Max(a.height, b.height), a.multiplicity);
        }

        /// <summary>
        /// Scales down to fit MaxValue, or up to reach MinValue, keeping the aspect ratio where
        /// the bounds allow it; an unknown (zero) size stays unknown.
        /// </summary>
        protected override PictureDimensions FitRange(PictureDimensions value)
        {
            // A zero dimension marks an unknown size, so no scaling is done.
            if (value.width == 0 || value.height == 0)
                return value;
            double w = value.width, h = value.height;
            // The size is shrunk only when a bound requires it (the scale is at most 1), and the
            // tighter of the two ratios is used so both dimensions fit.
            double scale = Math.Min(1.0, Math.Min(MaxValue.width / w, MaxValue.height / h));
            // The size is then grown if needed to reach MinValue. When one ratio cannot satisfy
            // both bounds, the minimum wins at this step.
            scale = Math.Max(scale, Math.Max(MinValue.width / w, MinValue.height / h));
            w *= scale;
            h *= scale;
            uint m = value.multiplicity == 0 ? 1 : value.multiplicity;
            // Each side is rounded down to a multiple of the multiplicity, with 0 counting as 1.
            // For example, 1280x720 fitted to a 320x240 maximum with multiplicity 16 scales by
            // 0.25 to 320x180 and then rounds to 320x176.
            PictureDimensions dim = new PictureDimensions((uint)w / m * m, (uint)h / m * m, value.multiplicity);
            // The final clamp per dimension can change the aspect ratio when the bounds do not
            // allow it to be kept.
            return base.FitRange(dim);
        }

        public void Rotate()
        {
            // Rotate is called in place on both bounds, the default and every listed size.
            MinValue.Rotate();
            MaxValue.Rotate();
            DefaultValue.Rotate();
            if (Values != null)
                for (int i = 0; i < Values.Length; i++)
                    Values[i].Rotate();
        }

        public static PictureDimensionsCapability operator *(PictureDimensionsCapability lhs, PictureDimensionsCapability rhs)
        {
            if (lhs == null || rhs == null)
                return (PictureDimensionsCapability)(lhs == null ? (rhs == null ? null : rhs.Clone()) : lhs.Clone());
            PictureDimensionsCapability c = new PictureDimensionsCapability();
            // As with the other types, a null side means no limit, and two capabilities with no
            // size in common give null.
            return lhs.Intersect(rhs, c) ? c : null;
        }

        public static PictureDimensions operator *(PictureDimensionsCapability cap, PictureDimensions value)
        {
            return cap == null ? value : cap.Fit(value);
        }

        public static PictureDimensionsCapability operator +(PictureDimensionsCapability lhs, PictureDimensionsCapability rhs)
        {
            if (lhs == null || rhs == null)
                return null;
            PictureDimensionsCapability c = new PictureDimensionsCapability();
            lhs.Unite(rhs, c);
            return c;
        }

        public object Clone()
        {
            PictureDimensionsCapability c = new PictureDimensionsCapability();
            CopyTo(c);
            return c;
        }
    }
}
