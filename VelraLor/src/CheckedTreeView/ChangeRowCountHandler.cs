/*
 * Handler signature that receives the sender and a ChangeRowCountEventArg.
 */
namespace CheckedTreeView
{
    public delegate void ChangeRowCountHandler(
        object sender,
        ChangeRowCountEventArg arg);
}
