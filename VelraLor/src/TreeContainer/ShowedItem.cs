/*
 * One visible tree row, HeightItem pixels tall: a check box on the left and an InnerPanel to its
 * right. Expand, click, double-click and check events are passed to the parent control through
 * IRoot. Row content is loaded and read back through Data, which Synchronizator uses to move
 * values between rows and tree items. Check changes made through _state are kept from reaching the
 * parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SlingShotMusicPlugIn.CheckBoxList;

namespace TreeContainer
{

    /// <summary>
    /// Parent must be an IRoot. The three event forwarders cast Parent to IRoot, so any other
    /// parent type throws InvalidCastException.
    /// </summary>
    public class ShowedItem : System.Windows.Forms.UserControl
    {

        public const int Step = 11;
        /// <summary>
        /// Row height. init sets Height to it, _resize gives the inner panel the same height, and
        /// ShowedItems.Relocate stacks rows by Height.
        /// </summary>
        public const int HeightItem = 22;


        private System.ComponentModel.IContainer components =null;

        /// <summary>
        /// Adds the control to container, so the container disposes it.
        /// </summary>
        public ShowedItem(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            // Must run after InitializeComponent, because init repositions _checkBox, which
            // InitializeComponent creates.
            init();

        }

        public ShowedItem()

        {
            InitializeComponent();

            init();

        }



        protected override void Dispose(bool disposing)

        {
            if (disposing && (components != null))

            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }



        #region Component Designer generated code

        /// <summary>

        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

        /// </summary>



        private void InitializeComponent()

        {

            components = new System.ComponentModel.Container();

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ShowedItem));

            this._checkBox = new CheckBoxBlue(components);

            this.SuspendLayout();

            // 

            // _checkBox

            // 

            this._checkBox.BackColor = System.Drawing.Color.Transparent;

            this._checkBox.Image = (System.Drawing.Image)resources.GetObject("_checkBox.Image");

            this._checkBox.ImageChecked = (System.Drawing.Image)resources.GetObject("_checkBox.ImageChecked");

            this._checkBox.ImageCheckedOver = (System.Drawing.Image)resources.GetObject("_checkBox.ImageCheckedOver");

            this._checkBox.ImageIntermediate = (System.Drawing.Image)resources.GetObject("_checkBox.ImageIntermediate");

            this._checkBox.ImageIntermediateOver = (System.Drawing.Image)resources.GetObject("_checkBox.ImageIntermediateOver");

            this._checkBox.ImageUnchecked = (System.Drawing.Image)resources.GetObject("_checkBox.ImageUnchecked");

            this._checkBox.ImageUncheckedOver = (System.Drawing.Image)resources.GetObject("_checkBox.ImageUncheckedOver");

            this._checkBox.Location = new System.Drawing.Point(16, 8);

            this._checkBox.Name = "_checkBox";

            this._checkBox.Size = new System.Drawing.Size(18, 18);

            this._checkBox.TabIndex = 0;

            this._checkBox.Text = "checkBoxBlue1";

            this._checkBox.CheckedChanged += new System.EventHandler(this._checkedChanged);

            // 

            // ShowedItem

            // 

            this.Controls.Add(this._checkBox);

            this.Name = "ShowedItem";

            this.Size = new System.Drawing.Size(40, 768);

            this.ResumeLayout(false);
        }
        #endregion



        /// <summary>
        /// Turns on double-buffered user painting, creates and wires the InnerPanel, then overrides
        /// the designer layout. The check box moves to (4,2), and the height drops from the
        /// designer's 768 to HeightItem.
        /// </summary>
        private void init()
        {

            this.SetStyle(ControlStyles.UserPaint

                | ControlStyles.AllPaintingInWmPaint

                | ControlStyles.DoubleBuffer, true);

            this.UpdateStyles();



            // This handler is hooked before _innerPanel exists, so no resize may happen until
            // _innerPanel is assigned below.
            this.Resize += new EventHandler(this._resize);


            _innerPanel = new InnerPanel();


            this.Controls.Add(this._innerPanel);


            _innerPanel.ExpandEvent += new EventHandler(this._expand);


            // Both a click and a double-click select the row.
            _innerPanel.Click += new EventHandler(this._select);


            _innerPanel.DoubleClick += new EventHandler(this._select);


            this._checkBox.Location = new System.Drawing.Point(4, 2);

            this._checkBox.Size = new System.Drawing.Size(18, 18);

            this.BackColor = Color.FromArgb(235, 235, 235);


            // Changing the height raises Resize, so _resize lays out the inner panel here for the
            // first time, once the panel already exists.
            this.Height = HeightItem;
        }
        private void _expand(object sender, EventArgs args)
    {

           IRoot root = (IRoot)this.Parent;

        root.Expanded(this);
    }



        /// <summary>
        /// Keeps the inner panel to the right of the check box column. For a Width of 300, it sits
        /// at (25,0) and is 275 wide.
        /// </summary>
        private void _resize(object sender, EventArgs e)
    {

            this._innerPanel.Location = new System.Drawing.Point(25, 0);

            this._innerPanel.Size = new System.Drawing.Size(this.Width-25, HeightItem);

        }

        /// <summary>
        /// Calls IRoot.Checked only while _isManual is false, so changes made through _state are
        /// not reported.
        /// </summary>
        private void _checkedChanged(object sender, EventArgs e)
    {

        if (!_isManual)
        {
            IRoot root = (IRoot)Parent;
            root.Checked(this);
        }

        }
        /// <summary>
        /// Setting _isManual around the assignment makes any CheckedChanged raised by it skip
        /// IRoot.Checked.
        /// </summary>
        private CheckState _state
        {
            get { return _checkBox.CheckState; }

            set

            {

                _isManual = true;

                _checkBox.CheckState = value;

                _isManual = false;
            }

        }

        private InnerPanel _innerPanel;

        private CheckBoxBlue _checkBox;

        private bool _isManual = false;


        public void IsEven(bool isEven)
        {
            this._innerPanel.IsEven(isEven);
        }

        /// <summary>
        /// Marks the inner panel selected, then reports this row through IRoot.Select.
        /// </summary>
        private void _select(object sender, EventArgs e)
        {
            this._innerPanel.Selected = true;

            IRoot root = (IRoot)Parent;

            root.Select(this);
        }

        public Font Font

        {
            get { return _innerPanel.Font; }
        }

        /// <summary>
        /// The getter builds a new Item and fills only IsExpanded, IsSelected and State from the
        /// row. Other fields keep whatever a new Item's Data holds.
        /// </summary>
        public Data Data


        {
            get

            {
                Item item = new Item();

                item.Data.IsExpanded = _innerPanel.IsExpanded;

                item.Data.IsSelected = _innerPanel.Selected;

                item.Data.State = _state;

                return item.Data;

            }

            // Copies the values into the inner panel, sets the check state through _state so that
            // IRoot.Checked is not called, then calls Relocate.
            set

            {

                this._innerPanel.NestingLevel = value.NestingLevel;

                this._innerPanel.IsExpanded = value.IsExpanded;

                this._innerPanel.Selected = value.IsSelected;

                this._innerPanel.ExpanderVisible = value.ExpandedVisible;

                this._innerPanel.Text = value.Text;

                this._state = value.State;

                _innerPanel.Relocate();

            }

        }



        public bool IsExpanded

        {

            get { return this._innerPanel.IsExpanded; }

            set { this._innerPanel.IsExpanded = value; }

        }

        public bool Selected
        {

            get { return this._innerPanel.Selected; }

            set { this._innerPanel.Selected = value; }

        }

        /// <summary>
        /// The setter goes through _state, so setting State from code does not notify the parent.
        /// </summary>
        public CheckState State

        {

            get { return _state; }

            set{_state = value;}

        }

    }



}
