/*
 * A small set of hand-drawn controls for a folder and grid preview. All of them paint onto the
 * Graphics and read the mouse position held by a shared Utilite. CustomControl supplies bounds,
 * hover, click events and a rectangle hit test; the checkbox and expander swap images from
 * ImageLoader.Intance on hover or click and set NeedRedrawing so that their owner repaints them.
 * CustomGrid builds one Row per item, with alternating colors and column text trimmed to fit, and
 * passes hover and clicks to the row under the mouse, which passes them on to its checkbox. Folder
 * sends mouse moves and clicks to its checkbox, its expander and, while expanded, a FolderPreview.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using VelraLor.Preview.Tree;
using System.Drawing.Drawing2D;

namespace VelraLor.Preview.CustomControls
{
    #region CustomControl
    /// <summary>
    /// Base for controls drawn onto Utilite.Graphics: it stores bounds, hover and redraw flags and
    /// hit-tests against Utilite.MousePosition, while subclasses supply Paint.
    /// </summary>
    public class CustomControl
    {
        private CustomControl _parent;
        protected Point _location;        
        protected bool _mouseIsOver;
        /// <summary>
        /// Shared by every control in one view; subclasses set it in their constructors because
        /// MouseIsOver and Paint read it.
        /// </summary>
        protected Utilite _utilite;
        protected Size _size;        
        /// <summary>
        /// Set by a subclass when its look has changed and cleared by its Paint.
        /// </summary>
        protected bool _needRedrawing;
        public delegate void LocationChangedEventHandler(object sender, EventArgs e);
        public event LocationChangedEventHandler LocationChanged;
        public delegate void ClickEventHandler(object sender, EventArgs e);
        public event ClickEventHandler OnClick;
        
        
        public CustomControl Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public Point Location
        {
            get { return _location; }
            set 
            { 
                // LocationChanged fires on every assignment, even when the point is unchanged.
                _location = value;
                if (LocationChanged != null)
                    LocationChanged(this, new EventArgs());
            }
        }

        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public virtual void Paint()
        {
        }

        public virtual bool IsOver
        {
            get 
            {                
                return _mouseIsOver; 
            }
            set
            {
                _mouseIsOver = value;                
            }
        }

        public virtual bool NeedRedrawing
        {
            get { return _needRedrawing; }
        }

        public virtual void Click()
        {
            if (OnClick != null)
                OnClick(this, new EventArgs());
        }

        /// <summary>
        /// Half-open hit test in which the left and top edges count and the right and bottom do
        /// not: at location (10, 20) with size 16x16, x 10..25 and y 20..35 hit, while x 26 misses.
        /// </summary>
        public bool MouseIsOver()
        {
            if(_utilite.MousePosition.X >= _location.X)
                if(_utilite.MousePosition.Y >= _location.Y)
                    if(_utilite.MousePosition.X < _location.X + _size.Width)
                        return _utilite.MousePosition.Y < _location.Y + _size.Height;
            return false;
        }

    }
    #endregion
    #region CustomCheckBox
    public class CustomCheckBox: CustomControl
    {
        ImageLoader _loader;        
        Image _drawingImage;
        bool _isChecked;        

        public CustomCheckBox(Utilite utilite)
        {
            _utilite = utilite;
            _loader = ImageLoader.Intance;
            _initializeImage();
        }

        private void _initializeImage()
        {
            // Four images: checked or not, combined with hovered or not.
            if (_mouseIsOver)
                if (_isChecked)
                    _drawingImage = _loader.SelectedOverCheckBox;
                else
                    _drawingImage = _loader.UnSelectedOverCheckBox;
            else
                if (_isChecked)
                _drawingImage = _loader.SelectedNormalCheckBox;
            else
                _drawingImage = _loader.UnSelectedNormalCheckBox;                        
        }

        public override void Paint()
        {
            // With no image loaded nothing is drawn and NeedRedrawing stays as it was.
            if (_drawingImage != null)
            {
                _utilite.Graphics.DrawImage(_drawingImage, new Rectangle(_location, _size));
                _needRedrawing = false;
            }
        }

        public override bool IsOver
        {
            get
            {
                return base.IsOver;
            }
            set
            {
                // The old state is read first, so the image is rebuilt and a repaint flagged only
                // when hover actually flips.
                bool mouseIsOverBackup = this.IsOver;
                base.IsOver = value;
                if (mouseIsOverBackup != value)
                {
                    _initializeImage();
                    _needRedrawing = true;
                }
            }
        }

        public override void Click()
        {
            // OnClick handlers run before the toggle, so they still see the previous checked
            // state.
            base.Click();
            _isChecked = ! _isChecked;
            _initializeImage();
            _needRedrawing = true;
        }
    }
    #endregion
    
    #region CustomGrid
    public class CustomGrid : CustomControl
    {
        Tree.ItemCollection _collection;
        ArrayList _rows;        
        Color _firstRow = Color.FromArgb(54,54,54);
        Color _secondRow = Color.FromArgb(85,85,85);

        public CustomGrid(Utilite utilite, Tree.ItemCollection collection)
        {
            _utilite = utilite;
            _collection = collection;            
        }

        /// <summary>
        /// _initializeRows must run before _initializeLocation, which positions the rows it
        /// created.
        /// </summary>
        public void Initialize()
        {
            // 20 pixels per item, the same as Row.Height.
            Size = new Size(_utilite.GridInformation.Width, _collection.Count * 20);
            _initializeRows();
            _initializeLocation();            
        }

        private void _initializeRows()
        {
            // Computed once and shared by all rows.
            ColumnInformation[] trimmedInfo = _trimmedInfo;
            _rows = new ArrayList();
            for (int i = 0; i < _collection.Count; i++)
            {
                Row row = new Row(_utilite, _collection[i]);
                row.Initialize(trimmedInfo);
                row.BackColor = this._rowColor(i);
                _rows.Add(row);
            }
        }

        public Color _rowColor(int row)
        {
            // Colors alternate by index, with _firstRow at index 0.
            if ((row % 2) == 0)
                return _firstRow;
            return _secondRow;
        }

        private void _initializeLocation()
        {
            // The grid's left edge snaps to column 0's x; its y is kept.
            Location = new Point(_utilite.GridInformation.GetColumnsInfo(0).LocationX, Location.Y);
            for (int i = 0; i < _rows.Count; i++)
            {
                Row row = (Row)_rows[i];
                // Row i sits i * 20 pixels below the grid's top.
                row.SetLocation(new Point(this.Location.X, this.Location.Y + i * Row.Height));
                row.Size = new Size(_utilite.GridInformation.Width, Row.Height);
            }
        }


        private ColumnInformation[] _trimmedInfo
        {
            get
            {
                ColumnInformation[] info = new ColumnInformation[_utilite.GridInformation.ColumnCount];
                for (int i = 0; i < _utilite.GridInformation.ColumnCount; i++)
                {
                    info[i] = new ColumnInformation();
                    // Insets each column 5 pixels on both sides: a column at x 100 that is 80 wide
                    // becomes x 105, 70 wide.
                    info[i].LocationX = _utilite.GridInformation.GetColumnsInfo(i).LocationX + 5;
                    info[i].Width = _utilite.GridInformation.GetColumnsInfo(i).Width - 10;
                }
                return info;
            }
        }

        public override void Paint()
        {
            for (int i = 0; i < _rows.Count; i++)
            {
                Row row = (Row)_rows[i];
                row.Paint();
            }
            // Column lines are drawn after the rows so that row backgrounds do not cover them.
            for(int i = 0; i < _utilite.GridInformation.ColumnCount; i++)
            {                
                _utilite.Graphics.DrawLine(
               Pens.Black,
               _utilite.GridInformation.GetColumnsInfo(i).LocationX, Location.Y,
               _utilite.GridInformation.GetColumnsInfo(i).LocationX, Location.Y + Size.Height -1);
            }
        }

        public override bool IsOver
        {
            get
            {
                return base.IsOver;
            }
            set
            {               
                base.IsOver = value;
                // Hover is passed down only to the row under the mouse.
                if (_mouseIsOver)
                {                    
                    Row row = _overRow;
                    if (row != null)
                    {
                        row.IsOver = true;                        
                    }
                }
            }
        }

        public override void Click()
        {
            Row row = _overRow;
            if (row != null)
                row.Click();
        }

        private Row _overRow
        {
            get
            {
                // Picks the row by integer division of the mouse's offset from the grid top:
                // Location.Y 20 and mouse y 65 give 45 / 20 = 2, the third row. The mouse must lie
                // within the rows vertically for the index to be in range; the row's own hit test
                // then checks x.
                int i = ( _utilite.MousePosition.Y - Location.Y ) / Row.Height;
                Row row = (Row)_rows[i];
                if (row.MouseIsOver())
                    return row;
                return null;
            }
        }
    }
    #endregion
    #region Row
    public class Row : CustomControl
    {
        /// <summary>
        /// Used for layout in CustomGrid and for the background fill in Paint.
        /// </summary>
        public const int Height = 20;        
        CustomCheckBox _checkBox;        
        Item _item;
        ColumnInformation[] _info;
        string[] _trimmedText;        
        Brush _backGraundBrush;
        
        public Color BackColor
        {
            set
            {
                // Each assignment builds a new brush for the background painted in Paint.
                _backGraundBrush = new SolidBrush(value);                
            }
        }


        public Row(Utilite utilite, Item item)
        {
            _utilite = utilite;
            _item = item;
            _checkBox = new CustomCheckBox(utilite);            
        }

        public void Initialize(ColumnInformation[] info)
        {
            _info = info;
            // The text for column i is read from the item and trimmed once here, not on every
            // Paint.
            _trimmedText = new string[_info.Length];
            for (int i = 0; i < _info.Length; i++)
                _trimmedText[i] = _trimText(_item.GetText(i), info[i].Width);
        }

        public void SetLocation(Point location)
        {
            // The checkbox sits 3 pixels in from the row's top-left corner.
            _checkBox.Location = new Point(location.X + 3, location.Y + 3);
            this.Location = location;            
        }

        public override void Paint()
        {            
            // The background spans the full grid width regardless of this row's Size.
            _utilite.Graphics.FillRectangle(_backGraundBrush, this.Location.X, this.Location.Y,
                _utilite.GridInformation.Width, Height);
            // Text is inset 3 pixels from each column's trimmed x and from the row's top.
            for(int i = 0; i < _info.Length; i++)
                _utilite.Graphics.DrawString(
                _trimmedText[i],
                _utilite.GridInformation.GridFont,
                Brushes.White,
                _info[i].LocationX + 3, this.Location.Y + 3);
            _checkBox.Paint();
        }

        public override bool IsOver
        {
            get
            {
                return base.IsOver;
            }
            set
            {
                base.IsOver = value;
                if (_mouseIsOver)
                {
                    // Points Utilite.CurrentControl at the part under the mouse: the checkbox if
                    // it hits, otherwise the row.
                    if (_checkBox.MouseIsOver())
                    {
                        _checkBox.IsOver = true;
                        _utilite.CurrentControl = _checkBox;
                    }
                    else
                        _utilite.CurrentControl = this;
                }
            }
        }

        
        public override void Click()
        {
            // Only a click on the checkbox has an effect, and the checkbox is repainted at once.
            if (_checkBox.MouseIsOver())
            {                
                _checkBox.Click();
                _checkBox.Paint();
            }            
        }

        private string _trimText(string text, int width)
        {            
            
            string trimmedText = text;
            int trimmingCount = 0;
            // Each pass drops one more character from the end of the original text and appends
            // "..." until the measured width fits. If "Budget" is too wide, it tries "Budge...",
            // then "Budg..." and so on. When no prefix fits, the result is empty.
            while (_utilite.Graphics.MeasureString(trimmedText, _utilite.GridInformation.GridFont).ToSize().Width > width)
            {
                trimmingCount++;
                if (text.Length - trimmingCount > 0)
                    trimmedText = text.Substring(0, text.Length - trimmingCount) + "...";
                else
                {
                    trimmedText = string.Empty;
                    break;
                }
            }
            return trimmedText;
        }
    }
        #endregion
    #region Expander
    public class Expander: CustomControl
    {
        ImageLoader _loader;
        Image _drawingImage;
        bool _isExpanded;

        public Expander(Utilite utilite)
        {
            _utilite = utilite;
            _loader = ImageLoader.Intance;
            _initializeImage();
        }

        private void _initializeImage()
        {
            // Minus image when expanded, plus image when collapsed.
            if (_isExpanded)
                _drawingImage = _loader.ExpanderMinusNormal;
            else
                _drawingImage = _loader.ExpanderPlusNormal;            
        }

        public override void Paint()
        {
            if (_drawingImage != null)
            {
                _utilite.Graphics.DrawImage(_drawingImage,new Rectangle(_location, _size));
                _needRedrawing = false;
            }
        }

        public override void Click()
        {
            // OnClick handlers run before the toggle, so they see the old expanded state.
            base.Click();
            _isExpanded = !_isExpanded;
            _initializeImage();
            _needRedrawing = true;
        }
    }
    #endregion

    #region Folder
    public class Folder : CustomControl  
    {
        Font stringsFont;
        int _firstSeparatorX;
        int _secondSeparatorX;
        int _thirdSeparatorX;
        CustomCheckBox _checkBox;
        Expander _expander;
        string _folderName;
        string _folderInfo;
        bool isExpanded = false;
        /// <summary>
        /// Painted under the folder row only while expanded; null until SetPreview.
        /// </summary>
        FolderPreview _previewCanvas;

        Image _stdFolderImage;

        /// <summary>
        /// Height of the folder row, plus the preview height when expanded.
        /// </summary>
        public int TrueHeight
        {
            get 
            {
                if (!isExpanded) return _size.Height;
                return _size.Height + _previewCanvas.Size.Height;
                
            }
        }

        public void SetPreview(FolderPreview fldr)
        {
            _previewCanvas = fldr;
            // Placed once, directly under the folder row; Folder_LocationChanged moves only the
            // checkbox and expander.
            _previewCanvas.Location = new Point(this._location.X,_location.Y + _size.Height);
        }

        public bool ProcessMouseMove(Point mousePosition)
        {
            // The shared mouse position is set first because every MouseIsOver below reads it.
            _utilite.MousePosition = mousePosition;
            bool stateIsChanged = false;
            _utilite.CurrentControl = _checkBox;
            // Being over the checkbox counts as a change; otherwise the preview is asked only
            // while expanded.
            if (_checkBox.MouseIsOver())
            {
                _checkBox.IsOver = true;
                stateIsChanged = true;
            }
            else
            {
                _checkBox.IsOver = false;                
                if (isExpanded)
                    if (_previewCanvas.ProcessMouseMove(mousePosition))
                        stateIsChanged = true;
            }
            // Repaints the checkbox only when its hover image changed.
            if (_checkBox.NeedRedrawing)
                _checkBox.Paint();
            return stateIsChanged;
        }

        /// <summary>
        /// The checkbox takes the click first; the expander and then the preview are tried only if
        /// the checkbox missed. The preview is tried only when expanded and set.
        /// </summary>
        public bool ProcessMouseClick(Point mousePosition)
        {
            _utilite.MousePosition = mousePosition;
            bool isClicked = false;
            _utilite.CurrentControl = _checkBox;
            if (_checkBox.MouseIsOver())
            {
                isClicked = true;
                _checkBox.Click();
            }
            // A checkbox click flags NeedRedrawing, so the repaint comes before the early return.
            if (_checkBox.NeedRedrawing)
                _checkBox.Paint();
            if (isClicked)
                return isClicked;
            // CurrentControl is switched to the expander before its hit test.
            _utilite.CurrentControl = _expander;
            if (_expander.MouseIsOver())
            {
                isClicked = true;
                _expander.Click();
            }
            else
                if (isExpanded && _previewCanvas != null && _previewCanvas.ProcessMouseClick(mousePosition))
                    isClicked = true;
            // The expander's image changes in its Click, so it is repainted here.
            if (_expander.NeedRedrawing)
                _expander.Paint();

            return isClicked;
        }

        public override void Paint()
        {            
            // The black background covers only the folder row; the preview below is painted last,
            // if expanded.
            _utilite.Graphics.FillRectangle(Brushes.Black, _location.X, _location.Y, _size.Width, _size.Height);
            _checkBox.Paint();
            _expander.Paint(); 
            // The folder image sits 5 pixels right of the second separator, the name at a fixed x
            // offset of 93, and the info 5 pixels right of the third separator.
            _utilite.Graphics.DrawImage(_stdFolderImage, _secondSeparatorX + _location.X + 5, _location.Y + 5);
            _utilite.Graphics.DrawString(_folderName, stringsFont, Brushes.White,
                _location.X + 93, _location.Y + 9);
            _utilite.Graphics.DrawString(_folderInfo, stringsFont, Brushes.White,
                _location.X + _thirdSeparatorX + 5, _location.Y + 9);
            //Draw separators
            _utilite.Graphics.DrawLine(Pens.LightGray, _location.X + _firstSeparatorX, _location.Y + 3,
                _location.X + _firstSeparatorX, _location.Y + _size.Height - 3);
            // Separators are inset 3 pixels at the top and bottom of the row.
            _utilite.Graphics.DrawLine(Pens.LightGray, _location.X + _secondSeparatorX,_location.Y + 3, 
                _location.X + _secondSeparatorX, _location.Y + _size.Height - 3);
            _utilite.Graphics.DrawLine(Pens.LightGray, _location.X + _thirdSeparatorX, _location.Y + 3,
                _location.X + _thirdSeparatorX, _location.Y + _size.Height - 3);
            if ((isExpanded) && (_previewCanvas != null))
                _previewCanvas.Paint();
        }

        private void Folder_LocationChanged(object sender, EventArgs e)
        {
            // Children are placed relative to the folder: the expander at (9, 10) and the checkbox
            // at (40, 10).
            _checkBox.Location = new Point(Location.X + 40, Location.Y + 10);
            _expander.Location = new Point(Location.X + 9, Location.Y + 10);
        }

        private void _expander_OnClick(object sender, EventArgs e)
        {
            // Toggles whether Paint and TrueHeight include the preview, then repaints.
            isExpanded = !isExpanded;
            Paint();
        }   
    }
    #endregion
}
