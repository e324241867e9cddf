/*
 * Shows a column title in a label that fills the control, plus a sort-direction triangle, and lets
 * the user resize the column by dragging near its right edge. A click flips the triangle's
 * direction and raises VisibleChange. It then shows its own triangle and raises SortChange. While
 * the triangle is visible, the control paints in highlight colours. Mouse down near the right edge
 * records a drag start in _x. Each move then reports the screen position to the parent as IMoving,
 * and mouse up applies the width change and calls the parent as ISizeChange.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace Grid
{
	public class ColumnHeader: UserControl
	{
		/// <summary>
		/// Border pen for the plain state, shared by every header.
		/// </summary>
		public static readonly Pen ColumnPen=new Pen(Color.FromArgb(161,161,161));
		private Label _name;
		private Triangle pictureBox1;
		/// <summary>
		/// Cursor saved by _changeCursor before switching to VSplit, restored on mouse leave.
		/// </summary>
		private Cursor _oldCursor;
		private IContainer components;

		public event EventHandler VisibleChange;
		public event EventHandler SortChange;
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				// _name is null until InitializeComponent runs; init copies the font across
				// afterwards.
				if(_name!=null)
				{
					_name.Font =value;
				}
			}
		}
		public ColumnHeader(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			init();
		}
		public ColumnHeader()
		{
			InitializeComponent();
			init();
		}

		private void init()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint
				|ControlStyles.DoubleBuffer
				|ControlStyles.UserPaint,true);
			UpdateStyles();
			// Sets the label alignment and centres the triangle, so it must run after
			// InitializeComponent has created both controls.
			IsLeft = true;
			_name.Font = Font;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        /// <summary>
        /// -1 means no resize drag; otherwise the label x where the current drag step began.
        /// </summary>
        private int _x = -1;
        private bool _isLeft=true;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Color background;
			Brush buttonBack;
			Pen pen;
			if(pictureBox1.Visible)
			{
				background = Color.FromArgb(242,249,252);
				buttonBack= new SolidBrush(Color.FromArgb(216, 236, 246));
				pen = new Pen(Color.FromArgb(150,217,249),1);
			}
			else
			{
				background = Color.White;
				buttonBack=new SolidBrush(Color.FromArgb(245,246,248));
				pen = ColumnPen;
			}
			e.Graphics.Clear(background);
			// The button colour starts 8 pixels down, leaving a band of background above it. The
			// two lines draw the right and bottom borders.
			e.Graphics.FillRectangle(buttonBack,0,8,Width,Height);
			e.Graphics.DrawLine(pen,new Point(Width-1,0), new Point(Width-1,Height-1));
			e.Graphics.DrawLine(pen,new Point(0,Height-1), new Point(Width-1,Height-1));
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ColumnHeader));
            this._name = new System.Windows.Forms.Label();
            pictureBox1 = new Grid.Triangle(this.components);
            this.SuspendLayout();
            // 
            // _name
            // 
            this._name.BackColor = System.Drawing.Color.Transparent;
            this._name.Dock = System.Windows.Forms.DockStyle.Fill;
            this._name.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Regular) | (System.Drawing.FontStyle.Bold)))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this._name.Location = new System.Drawing.Point(0, 0);
            this._name.Name = "_name";
            this._name.Size = new System.Drawing.Size(1120, 440);
            this._name.TabIndex = 0;
            this._name.Text = "label1";
            this._name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._name.Click += new System.EventHandler(this._name_Click);
            this._name.MouseUp += new System.Windows.Forms.MouseEventHandler(this._mouseUp);
            this._name.DoubleClick += new System.EventHandler(this._name_Click);
            this._name.MouseMove += new System.Windows.Forms.MouseEventHandler(this._mouseMove);
            this._name.MouseLeave += new System.EventHandler(this._mouseLeave);
            this._name.MouseDown += new System.Windows.Forms.MouseEventHandler(this._mouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.IsAsc = true;
            this.pictureBox1.Location = new System.Drawing.Point(552, 248);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(9, 4);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this._name_Click);
            this.pictureBox1.DoubleClick += new System.EventHandler(this._name_Click);
            // 
            // ColumnHeader
            // 
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._name);
            this.Name = "ColumnHeader";
            this.Size = new System.Drawing.Size(1120, 440);
            this.ResumeLayout(false);

		}

		public void SetSize(int x,int width)
		{
			Location = new Point(x,0);
			Width = width;
			// Parent must be set, since the header takes its full height.
			Height = Parent.Height ;
			_locateTriagle();
		}

		private void _name_Click(object sender, EventArgs e)
		{
			// Clicks are ignored while a resize drag is active, but the control still repaints.
			if(_x==-1)
			{
				pictureBox1.ChangeState();
				if(VisibleChange!=null)
				{
					// Raised before the triangle is shown, so a handler that hides every triangle
					// does not hide this one.
					VisibleChange(this,EventArgs.Empty);
				}
				TriagleVisible=true;
				if(SortChange!=null)
				{
					SortChange(this,EventArgs.Empty);
				}
			}
			Invalidate();
		}
		/// <summary>
		/// Устанавливает: true - выравнивание по левому краю,false - выравнивание по правому
		/// </summary>
		public bool IsLeft
		{
			set 
			{
				_isLeft=value;
				if(_isLeft)
				{
					_name.TextAlign = ContentAlignment.MiddleLeft;
				}
				else
				{
					_name.TextAlign = ContentAlignment.MiddleRight;
				}
				_locateTriagle();
			}
		}

		private void _locateTriagle()
		{
			// Centres the triangle horizontally: width 100, triangle 9 gives x = 50 - 4 = 46.
			pictureBox1.Location = new Point(Width/2 - pictureBox1.Width/2, 1);
		}

		private void _mouseDown(object sender, MouseEventArgs e)
		{
			// Only the last 3 pixels count as the resize grip: width 100 means e.X >= 97.
			if(e.X>=(Width-3))
			{
				_x = e.X;
				_changeCursor();
			}
		}

		private void _mouseLeave(object sender, EventArgs e)
		{
			_x = -1;
			Cursor.Current = _oldCursor;
		}

		private void _mouseMove(object sender, MouseEventArgs e)
		{
			if(e.X>=(Width-3))
			{
				_changeCursor();
			}
			if(_x != -1)
			{
				IMoving parent = (IMoving)Parent;
				// The parent must implement IMoving; it receives screen coordinates.
				parent.Move(this,Control.MousePosition);
			}
		}

		private void _changeCursor()
		{
			if(Cursor.Current != Cursors.VSplit)
			{
				_oldCursor= Cursor.Current;
				Cursor.Current = Cursors.VSplit;
			}
		}

		private void _mouseUp(object sender, MouseEventArgs e)
		{
			if(_x!=-1)
			{
				// Example: down at 98, up at 130 grows the width by 32.
				int width = e.X - _x;
				Width +=width;
				_x = e.X;
				ISizeChange parent = (ISizeChange)Parent;
				parent.Change();
			}
			// Cleared on every mouse up, ending any drag.
			_x =-1;
		}
		/// <summary>
		/// Устанавливает/возвращает отображение триугольника
		/// </summary>
		public bool TriagleVisible
		{
			get 
			{
				return pictureBox1.Visible;
			}
			set 
			{
				pictureBox1.Visible = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Определяет в каком порядке осуществляется сортировка
		/// </summary>
		public bool IsAsc
		{
			get { return pictureBox1.IsAsc; }
		}

		public string Name
		{
			set { _name.Text = value; }
		}
	}
}
