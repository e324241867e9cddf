using System;

namespace TalleMex.Engine.MediaLists
{
    /// <summary>
    /// Pairs the ids of the same media list on the left side and on the right side.
    /// </summary>
    public class DisplayMediaListId
    {
        CompleteMediaListId m_left;
        CompleteMediaListId m_right;

        public DisplayMediaListId(CompleteMediaListId left, CompleteMediaListId right)
        {
            m_left = left;
            m_right = right;
        }
    }
}
