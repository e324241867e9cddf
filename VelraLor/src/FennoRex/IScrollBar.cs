/*
 * Adds arrow descriptions and an Inform call to IScroll, with no Graphics member.
 */
namespace FennoRex
{
    public interface IScrollBar: IScroll
    {
        void Inform();
        ArrowInfo UpArrow { get; }
        ArrowInfo DownArrow { get; }
    }
}
