namespace TreeContainer
{
    /// <summary>
    /// The grid that hosts the rows; a row reports the user's changes to it.
    /// </summary>
    public interface IRoot
    {
        void Checked(ShowedItem showedItem);

        void Expanded(ShowedItem showedItem);

        void Select(ShowedItem showedItem);
    }
}
