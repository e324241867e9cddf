using System.Windows.Forms;

namespace TreeContainer
{
    /// <summary>
    /// What a row shows of an item. A change made through a setter is reported to the owner and
    /// from there up to the grid, which then refreshes its rows. NestingLevel is written by the
    /// grid while it lays out the rows and is not reported.
    /// </summary>
    public class Data
    {
        private IChilded _owner;
        private bool _isExpanded = false;
        private bool _isSelected = false;
        private CheckState _state = CheckState.Unchecked;
        private int _nestingLevel = 0;
        private bool _expandedVisible = false;
        private string _text = string.Empty;
        private object _value = null;

        public Data(IChilded owner)
        {
            _owner = owner;
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    _owner.InformChildChange();
                }
            }
        }

        /// <summary>
        /// One item of a tree is selected at a time: selecting an item clears the others first.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    if (value)
                    {
                        _owner.InfromDeselect();
                    }
                    _isSelected = value;
                    _owner.InformChildChange();
                }
            }
        }

        public CheckState State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    _owner.InformChildChange();
                }
            }
        }

        public int NestingLevel
        {
            get { return _nestingLevel; }
            set { _nestingLevel = value; }
        }

        public bool ExpandedVisible
        {
            get { return _expandedVisible; }
            set
            {
                if (_expandedVisible != value)
                {
                    _expandedVisible = value;
                    _owner.InformChildChange();
                }
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                _owner.InformChildChange();
            }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        internal void DeSelect()
        {
            _isSelected = false;
        }
    }
}
