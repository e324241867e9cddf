/*
 * Hosts a scrollable tree grid. A pool of ShowedItem row controls shows a window of the ChildItems
 * tree, fennoRex1 scrolls it vertically and horizontalScrollBar1 shifts it sideways. Add, Remove,
 * ExpandAll and UpdateItems all recompute the content width, resize both scroll bars, then pass
 * the vertical scroll value to the Synchronizator, which is built over both the pool and the tree.
 * Item changes reported through RootItem.Change take the same synchronize path. User actions on a
 * row map back to a tree index through the row's pool position plus the scroll value, and are
 * re-raised as CheckedChanged, SelectChanged or ExpandedChanged. Rows are 22 pixels high
 * throughout.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TreeContainer {
    /// <summary>
    /// 사용자 정의 컨트롤입니다.
    /// </summary>
    public class TalvetraTreeGrid : System.Windows.Forms.UserControl, IRoot {
        #region 멤버 변수
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 보여지는 아이템들
        /// </summary>
        private ShowedItems _showedItems;
        /// <summary>
        /// 아이템들
        /// </summary>
        private ChildItems _childItems;
        /// <summary>
        /// 처음 아이템
        /// </summary>
        private RootItem _rootItem;
        /// <summary>
        /// 동기화자
        /// </summary>
        private Synchronizator _sinchronizator;
        #endregion

        /// <summary>
        /// Vertical scroller: Value is the tree index shown in the top row, Maximum is the tree's
        /// VisibleRowCount, and LargeChange is the number of rows that fit.
        /// </summary>
        private FennoRex.FennoRex fennoRex1;
        private TreeContainer.LeftPanel leftPanel1;
        private TreeContainer.TopPanel topPanel1;
        /// <summary>
        /// Value is the pixel offset the rows are shifted left by; Maximum is _showedItemsWidth and
        /// LargeChange is the viewport width.
        /// </summary>
        private BelnoTix.HorizontalScrollBar horizontalScrollBar1;
        /// <summary>
        /// 보여지는 아이템의 너비
        /// </summary>
        private int _showedItemsWidth = 0;
        ///<comments>
        ///<para lang ="ko">처음 화면 구성을 체크하기 위해서 쓰임.</para>
        ///<para lang ="en">For checking displaying at first time</para>
        ///</comments>
        private bool _isFirst = true;
        private TreeContainer.BottomPanel bottomPanel1;
        /// <summary>
        /// Covers the bottom-right square where the two scroll bars meet; it is shown only when
        /// both bars are.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Raised by Checked, Select and Expanded after a user action on a row, carrying the
        /// affected tree Item.
        /// </summary>
        public event ChangedHadler CheckedChanged;
        public event ChangedHadler SelectChanged;
        public event ChangedHadler ExpandedChanged;

        public TalvetraTreeGrid(IContainer container) {
            ///
			/// Windows.Forms 클래스 구성 디자이너 지원에 필요합니다.
			///
            container.Add(this);
			InitializeComponent();

            // init must follow InitializeComponent because it wires events on the child controls
            // created there.
            init();
        }

        public TalvetraTreeGrid() {
            ///
			/// Windows.Forms 클래스 구성 디자이너 지원에 필요합니다.
			///
			InitializeComponent();

            init();
        }

        /// <summary> 
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region 구성 요소 디자이너에서 생성한 코드
        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TalvetraTreeGrid));
            this.fennoRex1 = new FennoRex.FennoRex(this.components);
            this.leftPanel1 = new TreeContainer.LeftPanel(this.components);
            this.topPanel1 = new TreeContainer.TopPanel(this.components);
            this.bottomPanel1 = new TreeContainer.BottomPanel(this.components);
            this.horizontalScrollBar1 = new BelnoTix.HorizontalScrollBar(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // fennoRex1
            // 
            this.fennoRex1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowDown")));
            this.fennoRex1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.ArrowUp")));
            this.fennoRex1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovDown")));
            this.fennoRex1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.DownArrovUp")));
            this.fennoRex1.LargeChange = 2;
            this.fennoRex1.Location = new System.Drawing.Point(293, 17);
            this.fennoRex1.Maximum = 100;
            this.fennoRex1.Minimum = 0;
            this.fennoRex1.Name = "fennoRex1";
            this.fennoRex1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowDown")));
            this.fennoRex1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("fennoRex1.OverArrowUp")));
            this.fennoRex1.Size = new System.Drawing.Size(17, 432);
            this.fennoRex1.SmallChange = 1;
            this.fennoRex1.TabIndex = 0;
            this.fennoRex1.Value = 0;
            this.fennoRex1.Visible = false;
            // 
            // leftPanel1
            // 
            this.leftPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel1.Location = new System.Drawing.Point(0, 0);
            this.leftPanel1.Name = "leftPanel1";
            this.leftPanel1.Size = new System.Drawing.Size(4, 16);
            this.leftPanel1.TabIndex = 1;
            // 
            // topPanel1
            // 
            this.topPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel1.Location = new System.Drawing.Point(4, 0);
            this.topPanel1.Name = "topPanel1";
            this.topPanel1.Size = new System.Drawing.Size(12, 4);
            this.topPanel1.TabIndex = 2;
            // 
            // bottomPanel1
            // 
            this.bottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel1.Location = new System.Drawing.Point(4, 12);
            this.bottomPanel1.Name = "bottomPanel1";
            this.bottomPanel1.Size = new System.Drawing.Size(12, 4);
            this.bottomPanel1.TabIndex = 3;
            // 
            // horizontalScrollBar1
            // 
            this.horizontalScrollBar1.ArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.ArrowDown")));
            this.horizontalScrollBar1.ArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.ArrowUp")));
            this.horizontalScrollBar1.DownArrovDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.DownArrovDown")));
            this.horizontalScrollBar1.DownArrovUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.DownArrovUp")));
            this.horizontalScrollBar1.LargeChange = 2;
            this.horizontalScrollBar1.Location = new System.Drawing.Point(144, 80);
            this.horizontalScrollBar1.Maximum = 100;
            this.horizontalScrollBar1.Minimum = 0;
            this.horizontalScrollBar1.Name = "horizontalScrollBar1";
            this.horizontalScrollBar1.OverArrowDown = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.OverArrowDown")));
            this.horizontalScrollBar1.OverArrowUp = ((System.Drawing.Image)(resources.GetObject("horizontalScrollBar1.OverArrowUp")));
            this.horizontalScrollBar1.Size = new System.Drawing.Size(1128, 17);
            this.horizontalScrollBar1.SmallChange = 1;
            this.horizontalScrollBar1.TabIndex = 0;
            this.horizontalScrollBar1.Value = 0;
            this.horizontalScrollBar1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Location = new System.Drawing.Point(208, 168);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(17, 17);
            this.panel1.TabIndex = 4;
            // 
            // TalvetraTreeGrid
            // 
            this.Controls.Add(this.bottomPanel1);
            this.Controls.Add(this.topPanel1);
            this.Controls.Add(this.leftPanel1);
            this.Controls.Add(this.fennoRex1);
            this.Controls.Add(this.horizontalScrollBar1);
            this.Controls.Add(this.panel1);
            this.Name = "TalvetraTreeGrid";
            this.Size = new System.Drawing.Size(16, 16);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// 초기화
        /// </summary>
        private void init() {
            // Double buffering with AllPaintingInWmPaint and UserPaint routes all drawing through
            // OnPaint.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint | ControlStyles.StandardClick | ControlStyles.ContainerControl |
                ControlStyles.Selectable, true);
            
            #region 스크룰

            #region 수직스크롤
            this.fennoRex1.Minimum = 0;
            this.fennoRex1.SmallChange = 1;
            // Subscribed before _sinchronizator exists, which is why the handler checks it for
            // null.
            this.fennoRex1.ScrollEvent += new EventHandler(this.fennoRex1_ScrollEvent);
            #endregion

            #region 가로스크롤
            this.horizontalScrollBar1.Minimum = 0;
            this.horizontalScrollBar1.SmallChange = 1;
            horizontalScrollBar1.ScrollEvent += new EventHandler(this._horizontalScroll);
            #endregion

            #endregion

            this.Click += new EventHandler(_click);
            _showedItems = new ShowedItems();
            _childItems = new ChildItems();
            // The Synchronizator takes both the row pool and the tree, so both must be created
            // first.
            _sinchronizator = new Synchronizator(_showedItems, _childItems);
            // RootItem wraps the same ChildItems, so items added through it land in the tree the
            // grid scrolls.
            _rootItem = new RootItem(_childItems);
            // Item changes reported through the root refill the rows and scroll bars via
            // _synchronize.
            _rootItem.Change += new EventHandler(this._programmedChange);

            #region 그리기 순서 정리
            // Raises the scroll bars and the corner panel above the rows; _resize sends each new
            // row to the back, so this order holds.
            horizontalScrollBar1.BringToFront();
            fennoRex1.BringToFront();
            this.panel1.BringToFront();
            #endregion
        }

        #region 수직 스크롤
        /// <summary>
        /// 수직 스크롤될 때
        /// </summary>
        private void fennoRex1_ScrollEvent(object sender, EventArgs e) {
            // DoEvents runs other queued messages, including further scroll input, before the rows
            // are refilled, so this handler can be re-entered.
            Application.DoEvents();
            this.SuspendLayout();
            if (_sinchronizator != null) {
                _sinchronizator.Synchronize(fennoRex1.Value);

                // Passes the parity of the top index to the rows, e.g. Value 7 gives false and
                // Value 8 gives true.
                bool isEven = fennoRex1.Value % 2 == 0;
                _showedItems.IsEven(isEven);
            }
            this.ResumeLayout();
        }
        #endregion

        #region 너비 정하기
        /// <summary>
        /// 너비 정하기
        /// </summary>
        private void _setWidth() {
            // Skipped while the pool is empty, because the measuring font comes from the first
            // row.
            if (_showedItems != null && _showedItems.Count > 0) {
                ItemFinder finder = new ItemFinder(_childItems);
            // FindMax measures every item reachable through expanded parents and adds 11 pixels
            // per nesting level; 90 is added on top. Example: widest text 150 at depth 2 gives
            // 172, so _showedItemsWidth becomes 262.
            _showedItemsWidth = finder.FindMax(_showedItems[0].Font) + 90;

                // Rows fill the viewport but are never narrower than the content. Example: Width
                // 300, a 4-pixel left panel and a visible 17-pixel scroller give 279, so content
                // of 262 is stretched to 279.
                int width = this.Width - leftPanel1.Width - _verticalScrollWidth;
                if (_showedItemsWidth > width) {
                    width = _showedItemsWidth;
                }
                // X = leftPanel1.Width is the unscrolled position; _horizontalScroll uses the same
                // base minus the offset.
                _showedItems.Relocate(leftPanel1.Width, topPanel1.Height, width);
            }
        }
        #endregion

        #region Remove
        /// <summary>
        /// 삭제한다.
        /// </summary>
        /// <param name="item">삭제할 아이템</param>
        public void Remove(IItem item) {
            // Locks on the control and suspends layout so that removal, width and scroll passes
            // form one update.
            lock (this) {
                this.SuspendLayout();
                _childItems.Remove(item);
                // Width must be recomputed before _synchronize, because the horizontal bar's
                // Maximum and visibility read _showedItemsWidth.
                _setWidth();
                _synchronize();
                this.ResumeLayout();
            }
        }
        #endregion

        #region 리사이즈
        /// <summary>
        /// 리사이즈
        /// </summary>
        private void _resize() {
            this.SuspendLayout();
            // The first call skips pool growth and scroll work; _showedItems is created in init
            // and may still be null for an early resize.
            if (!_isFirst) {
                // Grows the pool to _visibleRowCount + 1 rows to cover a partly visible bottom
                // row. Example: Height 230 with 4-pixel top and bottom panels gives 222 / 22 = 10,
                // so 11 rows. The pool never shrinks.
                for (int i = _showedItems.Count; i <= _visibleRowCount; i++) {
                    ShowedItem item = new ShowedItem();
                    // New rows start hidden and sit behind the scroll bars and corner panel.
                    item.Visible = false;
                    _showedItems.Add(item);
                    this.Controls.Add(item);
                    item.SendToBack();
                    // Wires the click handler on the row's descendant controls.
                    _setClickEvent(item);
                }

                // Run twice because each bar's visibility changes the space the other sees:
                // _visibleRow subtracts the horizontal bar's height, and viewport widths subtract
                // the vertical bar's width. The second pass settles on the first pass's
                // visibility.
                synchronizeScrollBar();
                synchronizeScrollBar();
            }

            if (_showedItems != null && _showedItems.Count > 0) {
                int width = this.Width - leftPanel1.Width - _verticalScrollWidth;
                if (_showedItemsWidth > width) {
                    width = _showedItemsWidth;
                }
                // Keeps the rows' current position, so an existing horizontal offset survives the
                // resize; only the width changes.
                _showedItems.Relocate(_showedItems[0].Location.X, _showedItems[0].Location.Y, width);
                _synchronize();
            }
            _isFirst = false;
            this.ResumeLayout(false);
        }
        #endregion

        #region 스크롤바 동기화
        /// <summary>
        /// 스크롤바 동기화
        /// </summary>
        private void synchronizeScrollBar() {
            // Pins the scroller to the right edge and shortens it by the horizontal bar's height
            // when that bar shows.
            fennoRex1.Location = new Point(this.Width - fennoRex1.Width, 0);
            fennoRex1.Height = this.Height - _horizontalScrollHeight;
            
            // The page size is the number of rows that fit above the horizontal bar.
            fennoRex1.LargeChange = _visibleRow;
            if (fennoRex1.Maximum != _childItems.VisibleRowCount)
                fennoRex1.Maximum = _childItems.VisibleRowCount;
            // Clamps Value against the new Maximum and page, then refills the rows.
            _checkScrollValue();

            if (fennoRex1.Visible != _scrollVisible) {
                fennoRex1.Visible = _scrollVisible;
            }
            fennoRex1.Invalidate();

            horizontalScrollBar1.Location = new Point(0, this.Height - horizontalScrollBar1.Height);
            horizontalScrollBar1.Width = this.Width - _verticalScrollWidth;
            if (_showedItems != null && _showedItems.Count > 0) {
                // Page is the viewport width and Maximum is the content width, so the scroll range
                // spans exactly the overflow.
                horizontalScrollBar1.LargeChange = this.Width - leftPanel1.Width - _verticalScrollWidth;
                if (horizontalScrollBar1.Maximum != _showedItemsWidth)
                    horizontalScrollBar1.Maximum = _showedItemsWidth;
                _checkHorizontalScrollValue();
                horizontalScrollBar1.Invalidate();

                // Reading _horizontalScrollVisible also resets the offset to 0 when the bar is not
                // needed.
                if (horizontalScrollBar1.Visible != _horizontalScrollVisible) {
                    horizontalScrollBar1.Visible = _horizontalScrollVisible;
                }
            }

            panel1.BringToFront();
            // The corner square is covered only when both bars show.
            panel1.Visible = fennoRex1.Visible && horizontalScrollBar1.Visible;
            panel1.Location = new Point(this.Width - panel1.Width, this.Height - panel1.Height);
        }
        #endregion

        #region 행 카운트
        /// <summary>
        /// 보이는 열의 갯수
        /// </summary>
        private int _visibleRowCount {
            get {
                // Counts rows that fit while ignoring the horizontal bar; it sizes the pool, so
                // enough rows exist whether or not that bar shows.
                return (Height - topPanel1.Height - bottomPanel1.Height) / 22;
            }
        }
        #endregion

        #region 스크롤 값 체크
        /// <summary>
        /// 스크롤 값 체크
        /// </summary>
        private void _checkScrollValue() {
            if (fennoRex1.Visible) {
                // Upper clamp first, lower second: when Maximum is below LargeChange, e.g. 8 tree
                // rows and 10 that fit, the first clamp sets -2 and the second sets 0.
                if (fennoRex1.Value > fennoRex1.Maximum - fennoRex1.LargeChange) {
                    fennoRex1.Value = fennoRex1.Maximum - fennoRex1.LargeChange;
                }

                if (fennoRex1.Value < 0) {
                    fennoRex1.Value = 0;
                }
            }
            // Runs the scroll handler even when the bar is hidden, so every call refills the rows.
            fennoRex1_ScrollEvent(this, EventArgs.Empty);

        }
        #endregion

        #region 스크룰 보이기 여부
        ///<comments>
        ///<para lang ="ko">스크룰 보이기 여부</para>
        ///<para lang ="en">Whether the scroll is visible or not</para>
        ///</comments>
        private bool _scrollVisible {
            get {
                // Example: 10 rows fit; 12 visible tree rows show the bar, 10 hide it.
                return _visibleRow < fennoRex1.Maximum;
            }
        }
        ///<comments>
        ///<para lang ="ko">아이템이 보이는 행 갯수</para>
        ///<para lang ="en">The number of row of visible.</para>
        ///</comments>
        private int _visibleRow {
            get {
                // Rows that fit above the horizontal bar when it is visible; this is the vertical
                // page size.
                return (this.Height - topPanel1.Height - bottomPanel1.Height - _horizontalScrollHeight) / 22;
            }
        }
        #endregion

        #region Add
        /// <summary>
        /// 추가
        /// </summary>
        /// <param name="item"></param>
        private void _add(Item item) {
            // RootItem.Add inserts the item at its sorted position and sets the item's Parent to
            // the root.
            _rootItem.Add(item);
        }

        /// <summary>
        /// 동기화
        /// </summary>
        private void _synchronize() {
            // Two passes for the same reason as in _resize; the rows are then refilled from the
            // top index.
            synchronizeScrollBar();
            synchronizeScrollBar();
            _sinchronizator.Synchronize(fennoRex1.Value);
            if (!fennoRex1.Visible)
                fennoRex1.Hide();
        }

        /// <summary>
        /// 추가한다.
        /// </summary>
        /// <param name="item">추가할 아이템</param>
        public void Add(IItem item) {
            Item newItem;

            lock (this) {
                // The cast throws for an IItem that is not an Item, before anything changes.
                newItem = (Item)item;

                this.SuspendLayout();
                _add(newItem);
                _setWidth();
                _synchronize();
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// 추가한다.
        /// </summary>
        /// <param name="item">추가할 아이템</param>
        public void Add(IItem[] items) {
            Item[] newItems;

            lock (this) {
                // Each element is cast to Item; an element of another IItem implementation
                // throws.
                newItems = new Item[items.Length];
                // All casts finish before any insert, so a failing element leaves the tree
                // untouched.
                for (int i = 0; i < items.Length; i++) {
                    newItems[i] = (Item)items[i];
                }
                this.SuspendLayout();

                for (int i = 0; i < newItems.Length; i++) {
                    _add(newItems[i]);
                }
                // Width and synchronization run once after the whole batch, not once per item.
                _setWidth();
                _synchronize();
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// 추가한다.
        /// </summary>
        /// <param name="item">추가할 아이템</param>
        public void Add(ArrayList items) {
            lock (this) {
                this.SuspendLayout();

                // Casting happens while adding, so items before a failing element stay in the
                // tree.
                for (int i = 0; i < items.Count; i++) {
                    _add((Item)items[i]);
                }
                _setWidth();
                _synchronize();
                this.ResumeLayout();
            }
        }
        #endregion

        #region Clear
        /// <summary>
        /// 삭제
        /// </summary>
        public void Clear() {
            lock (this) {
                // Rows go back to the unscrolled position with width 0 before the tree is emptied.
                _showedItems.Relocate(leftPanel1.Width, topPanel1.Height, 0);
                _childItems.Clear();
                _synchronize();
            }
        }
        #endregion

        #region 도움
        /// <summary>
        /// Click 이벤트를 모든 컨틀롤에 추가
        /// </summary>
        private void _setClickEvent(Control control) {
            // Recurses through all descendants, but the control passed in is not wired itself.
            foreach (Control con in control.Controls) {
                con.Click += new EventHandler(this._click);
                this._setClickEvent(con);
            }
        }
        #endregion

        #region Pail
        ///<comments>
        ///<para lang ="ko">Redraw 일 때</para>
        ///<para lang ="en">When Redraw</para>
        ///</comments>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // Every size change regrows the pool, resizes the scroll bars and refills the rows.
            this._resize();
        }

        ///<comments>
        ///<para lang ="ko">그림</para>
        ///<para lang ="en">Paint</para>
        ///</comments>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // Fills the whole client area with the light-grey background before the panels and
            // rows paint over it.
            e.Graphics.FillRectangle(new SolidBrush( Color.FromArgb(235, 235, 235)), this.ClientRectangle);
        }
        #endregion

        #region 휠
        /// <summary>
        /// 마우스 휠 기능
        /// </summary>
        public void Wheel(object sender, MouseEventArgs e) {
            // Ignored while the vertical bar is hidden, i.e. while all rows fit.
            if (this.fennoRex1.Visible) {
                int yChange = 3;
                // Moves three rows per event; only the sign of Delta counts, and a positive Delta
                // scrolls up.
                if (e.Delta > 0) yChange = -yChange;
                // Value may leave the range here; _checkScrollValue clamps it and refills the
                // rows.
                fennoRex1.Value += yChange;
                _checkScrollValue();
                fennoRex1.Invalidate();
            }
        }
        #endregion

        #region Property

        #region Items
        /// <summary>
        /// 모든 아이템
        /// </summary>
        public IItems Items {
            get {
                // The lock covers only handing out the reference; callers then use the tree
                // without it.
                lock (this) {
                    return _childItems;
                }
            }
        }
        #endregion
        #endregion

        #region Click
        private void _click(object sender, EventArgs e) { }
        #endregion

        #region Event
        #region Change
        public void Checked(ShowedItem showedItem) {
            Item item = _userChange(showedItem);

            if (CheckedChanged != null) {
                ChangedEventArgs eventArgs = new ChangedEventArgs(item);
                CheckedChanged(this, eventArgs);
            }
        }

        public void Expanded(ShowedItem showedItem) {
            Item item = _userChange(showedItem);

            // Expanding or collapsing changes which items are reachable, so width and scroll range
            // are recomputed.
            _setWidth();
            _synchronize();

            // An item with no children has its expander hidden after the attempt.
            if (item.Items.Count == 0) {
                item.Data.ExpandedVisible = false;
            }

            // ExpandedChanged is raised only when the row ends up expanded, not on collapse.
            if (showedItem.IsExpanded) {
                if (ExpandedChanged != null) {
                    ChangedEventArgs eventArgs = new ChangedEventArgs(item);
                    ExpandedChanged(this, eventArgs);
                }
            }
        }

        public void Select(ShowedItem showedItem) {
            Item item = _userChange(showedItem);

            if (SelectChanged != null) {
                ChangedEventArgs eventArgs = new ChangedEventArgs(item);
                SelectChanged(this, eventArgs);
            }
        }

        private Item _userChange(ShowedItem showedItem) {
            Item item;

            // A row's tree index is the top index plus its pool position, e.g. Value 12 and pool
            // index 3 give 15.
            int index = fennoRex1.Value + _showedItems.IndexOf(showedItem);
            // The index and row go to the synchronizer, which returns the Item for the event;
            // afterwards all rows are resynced from the top index.
            item = _sinchronizator.Synchronize(index, showedItem);

            _sinchronizator.Synchronize(fennoRex1.Value);

            return item;
        }

        private void _programmedChange(object sender, EventArgs e) {
            _synchronize();
        }
        #endregion
        #endregion

        #region 가로 스크롤
        private void _horizontalScroll(object sender, EventArgs e) {
            // Shifts the rows left by the offset and keeps the first row's width, e.g. offset 40
            // with a 4-pixel left panel puts the rows at x = -36.
            if(_showedItems != null)
                _showedItems.Relocate(leftPanel1.Width - horizontalScrollBar1.Value, topPanel1.Height, _showedItems[0].Width);
        }

        private void _checkHorizontalScrollValue() {
            if (horizontalScrollBar1.Visible) {
                // Same clamp order as the vertical scroller, applied only while this bar is
                // visible.
                if (horizontalScrollBar1.Value > horizontalScrollBar1.Maximum - horizontalScrollBar1.LargeChange) {
                    horizontalScrollBar1.Value = horizontalScrollBar1.Maximum - horizontalScrollBar1.LargeChange;
                }

                if (horizontalScrollBar1.Value < 0) {
                    horizontalScrollBar1.Value = 0;
                }
                _horizontalScroll(this, EventArgs.Empty);
            }
        }
        #endregion

        private int _verticalScrollWidth {
            // Zero when the scroller is hidden, so the layout gives its space back to the rows.
            get {
                int result = 0;
                if (fennoRex1.Visible) {
                    result = fennoRex1.Width;
                }
                return result;
            }
        }

        private int _horizontalScrollHeight {
            get {
                int result = 0;
                if (horizontalScrollBar1.Visible) {
                    result = horizontalScrollBar1.Height;
                }
                return result;
            }
        }

        private bool _horizontalScrollVisible {
            get {
                bool result;
                int width = this.Width - leftPanel1.Width - _verticalScrollWidth;

                // The bar is needed only when the content is wider than the viewport; with no rows
                // or an empty tree it is not.
                if (_showedItems != null && _showedItems.Count > 0 && _childItems.Count > 0) {
                    result = width < _showedItemsWidth;
                } else {
                    result = false;
                }

                // This getter has a side effect: when the bar is not needed, it resets the offset
                // to 0 and moves the rows back, so a bar hidden by a resize leaves nothing
                // scrolled out of view.
                if (!result) {
                    horizontalScrollBar1.Value = 0;
                    _horizontalScroll(this, EventArgs.Empty);
                }
                return result;
            }
        }

        #region ExpandAll
        public void ExpandAll() {
            lock (this) {
                this.SuspendLayout();
                // Expands the whole tree, then recomputes width and scroll ranges for the larger
                // visible set.
                _childItems.ExpandAll();
                _setWidth();
                _synchronize();
                this.ResumeLayout();
            }
        }
        #endregion

        #region UpdateItems
        public void UpdateItems() {
            lock (this) {
                this.SuspendLayout();
                _setWidth();
                _synchronize();
                // Unlike the other mutators, this one performs layout immediately on resume.
                this.ResumeLayout(true);
            }
        }
        #endregion

        #region SelectedItems
        public ArrayList SelectedItems {
            get {
                lock (this) {
                    // A new SelectedItems scans the whole tree on each read.
                    SelectedItems selectedItems = new SelectedItems(_childItems);
                    return selectedItems.Items;
                }
            }
        }
        #endregion
    }
}
