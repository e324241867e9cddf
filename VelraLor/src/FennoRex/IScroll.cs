/*
 * Holds the range, step sizes, current value and client rectangle of a scroll bar.
 */
using System.Drawing;

namespace FennoRex
{
   public interface IScroll
   {
       int Maximum { get; set; }
       int SmallChange { get; set; }
       int Minimum { get; set; }
       int Value { get; set; }
       int LargeChange { get; set; }
       Rectangle ClientArea {get;}
   }
}
