using System;
using System.Drawing;

namespace VelraLor.Preview.Tree
{
    /// <summary>
    /// Tree of headers
    /// </summary>
    public class DataTree
    {
        /// <summary>
        /// Storage header
        /// </summary>
        private System.Collections.ArrayList _headers = new System.Collections.ArrayList();

        /// <summary>
        /// Represent count of current storage
        /// </summary>
        public int Count
        { get { return _headers.Count; } }

        /// <summary>
        /// Add new header to datatree
        /// </summary>
        /// <param name="header">header to add</param>
        public void AddItem(Header header)
        {
            _headers.Add(header);
        }

        /// <summary>
        /// Insert at specific position new header
        /// </summary>
        /// <param name="index">position</param>
        /// <param name="header">item</param>
        public void InsertSubNodes(int index, Header header)
        {
            // Index may range from 0 to Count; ArrayList throws outside that range.
            _headers.Insert(index, header);
        }

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="index">position</param>
        /// <returns>item</returns>
        public Header this[int index]
        {
            // The cast throws if a non-Header was stored; any Node inserted here comes back typed
            // as Header.
            get { return (Header)_headers[index]; }
        }

    }

    /// <summary>
    /// Header class
    /// </summary>
    public class Header
    {
        /// <summary>
        /// Saves if item is collapse
        /// </summary>
        private bool _isCollapse = true;
        /// <summary>
        /// Saves if item is cheked
        /// </summary>
        private bool _isChecked = false;
        /// <summary>
        /// Image of item
        /// </summary>
        private Image _image;

        /// <summary>
        /// First line of current item
        /// </summary>
        private string _firstLine = "";
        /// <summary>
        /// Second line of current item
        /// </summary>
        private string _secondLine = "";

        /// <summary>
        /// ItemCollapse
        /// </summary>
        public bool IsCollapse { get { return _isCollapse; } set { _isCollapse = value; } }
        /// <summary>
        /// Item is Checked
        /// </summary>
        public bool IsChecked { get { return _isChecked; } set { _isChecked = value; } }
        /// <summary>
        /// Image of item
        /// </summary>
        public Image Image { get { return _image; } set { _image = value; } }
        /// <summary>
        /// First line of text
        /// </summary>
        public string FirstLine { get { return _firstLine; } set { _firstLine = value; } }
        /// <summary>
        /// Second line of text
        /// </summary>
        public string SecondLine { get { return _secondLine; } set { _secondLine = value; } }
    }

    /// <summary>
    /// Is container of items
    /// </summary>
    public class Node : Header
    {
        /// <summary>
        /// Stores sub nodes
        /// </summary>
        private System.Collections.ArrayList _subNodes = new System.Collections.ArrayList();
        /// <summary>
        /// Represent a main line of text
        /// </summary>
        private string _mainLine = "";

        /// <summary>
        /// Parent
        /// </summary>
        private Header _parent;

        /// <summary>
        /// A node's parent is typed as Header, so it can be any header and does not have to be a
        /// Node.
        /// </summary>
        public Header Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Represent main line of text
        /// </summary>
        public string MainLine { get { return _mainLine; } set { _mainLine = value; } }

        /// <summary>
        /// Shows current node sub nodes count
        /// </summary>
        public int SubNodesCount
        { get { return _subNodes.Count; } }

        /// <summary>
        /// Add new sub node
        /// </summary>
        /// <param name="subNode">new sub node</param>
        public void AddSubNodes(Node subNode)
        {
            _subNodes.Add(subNode);
        }

        /// <summary>
        /// Insert sub node at specific positon
        /// </summary>
        /// <param name="index">position</param>
        /// <param name="subNode">sub node</param>
        public void InsertSubNodes(int index, Node subNode)
        {
            // Valid indexes run from 0 to SubNodesCount inclusive.
            _subNodes.Insert(index, subNode);
        }

        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="index">position</param>
        /// <returns>item</returns>
        public Node this[int index]
        {
            // Returns sub nodes in insertion order; an out-of-range index throws
            // ArgumentOutOfRangeException.
            get { return (Node)_subNodes[index]; }
        }
    }

    /// <summary>
    /// Is container of items
    /// </summary>
    public class ItemCollection
    {
        /// <summary>
        /// Stores items
        /// </summary>
        private System.Collections.ArrayList _items = new System.Collections.ArrayList();
        /// <summary>
        /// parent node
        /// </summary>
        private Node _parent;

        /// <summary>
        /// Parent
        /// </summary>
        public Node Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Shows current node sub nodes count
        /// </summary>
        public int Count
        { get { return _items.Count; } }

        /// <summary>
        /// Adds new Item
        /// </summary>
        /// <param name="item">new item</param>
        public void AddItem(Item item)
        {
            _items.Add(item);
        }

        /// <summary>
        /// Inserts at specific position item
        /// </summary>
        /// <param name="index">position</param>
        /// <param name="item">item</param>
        public void InsertSubNodes(int index, Item item)
        {
            // Inserts into the item list, despite the method name.
            _items.Insert(index, item);
        }

        /// <summary>
        /// Indexer, gets item
        /// </summary>
        /// <param name="index">item position</param>
        /// <returns>item</returns>
        public Item this[int index]
        {
            get { return (Item)_items[index]; }
        }
    }

    /// <summary>
    /// It's a simple item
    /// </summary>
    public class Item
    {
        /// <summary>
        /// A simple bool, check box flag
        /// </summary>
        private bool _isChecked = false;
        /// <summary>
        /// Item image
        /// </summary>
        private Image _image = null;
        /// <summary>
        /// Array of column items
        /// </summary>
        private string[] _columnText = new string[5];

        /// <summary>
        /// Gets or sets is checked
        /// </summary>
        public bool IsChecked
        { get { return _isChecked; } set { _isChecked = value; } }
        /// <summary>
        /// Gets or sets item image
        /// </summary>
        public Image ItemImage
        { get { return _image; } set { _image = value; } }
        /// <summary>
        /// Sets column text
        /// </summary>
        /// <param name="column">column</param>
        /// <param name="text">text</param>
        public void SetText(int column, string text)
        {
            // Writes to column 0 are silently ignored; columns above 4 throw, since the array has
            // 5 slots.
            if (column != 0)
                _columnText[column] = text;
        }
        /// <summary>
        /// Get column text
        /// </summary>
        /// <param name="column">column which text to get</param>
        /// <returns>text</returns>
        public string GetText(int column)
        {
            // Columns that were never set return null.
            return _columnText[column];
        }
    }
}
