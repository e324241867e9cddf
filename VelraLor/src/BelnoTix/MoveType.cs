/*
 * Direction of a move: None, Up or Down, with None as zero.
 */
namespace BelnoTix
{
    public enum MoveType  { None, Up, Down }
}
