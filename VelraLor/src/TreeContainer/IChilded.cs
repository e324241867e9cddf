namespace TreeContainer
{
    /// <summary>
    /// A holder of items (an item or the tree's root) that its children report to.
    /// </summary>
    public interface IChilded
    {
        void InformChildChange();

        void InfromDeselect();
    }
}
