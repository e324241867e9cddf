/*
 * Extends IScroll with a drawing surface, both arrow descriptions and an Inform call.
 */
using System.Drawing;

namespace BelnoTix
{
    public interface IScrollBar: IScroll
    {
        Graphics Graphics { get; }
        void Inform();
        ArrowInfo UpArrow { get; }
        ArrowInfo DownArrow { get; }
    }
}
