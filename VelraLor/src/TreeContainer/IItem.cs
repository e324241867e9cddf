namespace TreeContainer
{
    /// <summary>
    /// One node of the tree grid's model. Parent is null for an item at the top of the tree.
    /// </summary>
    public interface IItem
    {
        Data Data { get; }

        IItems Items { get; }

        IItem Parent { get; }

        void Add(IItem item);
    }
}
