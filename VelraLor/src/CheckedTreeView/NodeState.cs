/*
 * Three check states for a tree node, with Checked as zero.
 */
namespace CheckedTreeView
{
    public enum NodeState
    {
        Checked,
        UnChecked,
        Intermediate,
    }
}
