namespace TreeContainer
{
    /// <summary>
    /// Read-only view of the children of an item or of the tree's top level.
    /// </summary>
    public interface IItems
    {
        int Count { get; }

        IItem this[int index] { get; }
    }
}
