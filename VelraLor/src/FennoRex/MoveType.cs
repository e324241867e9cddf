/*
 * Direction of a move: None, Up or Down, with None as zero.
 */
namespace FennoRex
{
    public enum MoveType  { None, Up, Down }
}
