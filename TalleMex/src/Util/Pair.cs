/*
 * Holds two untyped values that callers read and replace through First and Second; both start as
 * null when the parameterless constructor is used.
 */
namespace TalleMex.Util
{
    public class Pair
    {
        private object first;
        private object second;

        public object First
        {
            get
            {
                return first;
            }
            set
            {
                first = value;
            }
        }

        public object Second
        {
            get
            {
                return second;
            }
            set
            {
                second = value;
            }
        }


		public Pair()
		{
		}
        /// <summary>
        /// Stores both references as given with no checks, so either one may be null.
        /// </summary>
        public Pair(object first, object second)
        {
            this.first = first;
            this.second = second;
        }
	}
}
