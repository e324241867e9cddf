/*
 * Shows 25 ShowedItem slots, treated as rows of _columnsCount slots, and pages through those rows
 * with fennoRex1. The constructor runs InitializeComponent and then _init. _init numbers the slots
 * 0 to 24 in the order _item1 to _item25, stores them in _items, and derives fennoRex1's Maximum
 * and LargeChange from the slot, column and visible counts. _scroll turns fennoRex1.Value into a
 * row offset, measures one row as the vertical distance from _item1 to _item6, and moves
 * _movedPanel up by that many rows.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VelraLor.Preview
{
    public partial class PreView : UserControl
    {
        private const int _indent = 8;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Its Value is read by _scroll as the number of rows scrolled past; _init sets its
        /// Minimum, Maximum and LargeChange in row units, not pixels.
        /// </summary>
        private FennoRex.FennoRex fennoRex1;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox1;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox37;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox38;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox39;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox40;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox41;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox42;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox2;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox43;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox44;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox45;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox46;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox47;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox3;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox48;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox49;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox50;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox51;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox4;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox52;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox53;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox54;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox55;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox5;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox56;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox57;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox58;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox6;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox25;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox26;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox27;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox28;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox29;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox7;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox30;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox31;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox32;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox33;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox8;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox34;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox35;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox36;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox9;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox10;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox11;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox12;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox13;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox14;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox15;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox16;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox17;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox18;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox19;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox20;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox21;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox22;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox23;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox24;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox59;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox60;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox61;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox62;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox63;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox64;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox65;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox66;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox67;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox68;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox69;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox70;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox71;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox72;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox73;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox74;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox75;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox76;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox77;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox78;
        /// <summary>
        /// _scroll changes only this panel's Top, setting it to minus the row offset times the row
        /// height.
        /// </summary>
        private System.Windows.Forms.Panel _movedPanel;
        private ShowedItem _item20;
        private ShowedItem _item19;
        private ShowedItem _item18;
        private ShowedItem _item17;
        private ShowedItem _item16;
        private ShowedItem _item15;
        private ShowedItem _item10;
        private ShowedItem _item5;
        private ShowedItem _item14;
        private ShowedItem _item9;
        private ShowedItem _item4;
        private ShowedItem _item13;
        private ShowedItem _item8;
        private ShowedItem _item3;
        private ShowedItem _item12;
        private ShowedItem _item7;
        private ShowedItem _item2;
        private ShowedItem _item11;
        private ShowedItem _item6;
        private ShowedItem _item1;
        private ShowedItem _item25;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox79;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox80;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox81;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox82;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox83;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox84;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox85;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox86;
        private ShowedItem _item24;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox87;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox88;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox89;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox90;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox91;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox92;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox93;
        private ShowedItem _item23;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox94;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox95;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox96;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox97;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox98;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox99;
        private ShowedItem _item22;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox100;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox101;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox102;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox103;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox104;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox105;
        private ShowedItem _item21;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox106;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox107;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox108;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox109;
        private ButtonsEx.BitmapCheckBox bitmapCheckBox110;

        /// <summary>
        /// Sized to match the 25 slot fields listed in _init; if the two counts differ, the copy
        /// loop in _init throws IndexOutOfRangeException or leaves trailing null entries.
        /// </summary>
        private ShowedItem[] _items = new ShowedItem[25];

        private ItemCollection _itemsCollection = new ItemCollection();

        /// <summary>
        /// Number of slots per row; it turns the slot count into rows in _init, and it must be 5
        /// for _scroll's choice of _item6 as the first slot of the second row to hold.
        /// </summary>
        private int _columnsCount = 5;

        /// <summary>
        /// Number of slots on one screen; integer division by _columnsCount gives whole rows, so 15
        /// gives 3 and a value such as 17 would also give 3.
        /// </summary>
        private int _visibalCount = 15;  

        /// <summary>
        /// The control is ready to scroll only once the constructor has returned, because
        /// fennoRex1's range is set in _init.
        /// </summary>
        public PreView()
        {
            InitializeComponent();


            // _init dereferences the slot fields and fennoRex1, so it must follow
            // InitializeComponent; run earlier, those fields are still null and it throws
            // NullReferenceException.
            _init();
        }
                
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose (disposing true) and
            // only if the container was created; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Numbers the slots row by row, left to right, and lets the scroll bar page through
        /// their rows, a screen of _visibalCount slots at a time.
        /// </summary>
        private void _init()
        {
            // This list, not the order in which the fields are declared, fixes each slot's number,
            // so reordering it renumbers the slots.
            ShowedItem[] items = { _item1, _item2, _item3, _item4, _item5, _item6, _item7, _item8, _item9, _item10,
                _item11, _item12, _item13, _item14, _item15, _item16, _item17, _item18, _item19, _item20,
                _item21, _item22, _item23, _item24, _item25 };
            for (int i = 0; i < items.Length; i++)
            {
                // Numbering is zero-based, so _item1 gets Index 0 and _item25 gets Index 24; with
                // 5 columns, Index divided by 5 is the slot's row.
                items[i].Index = i;
                _items[i] = items[i];
            }
            // Value 0 is the top row, which _scroll maps to _movedPanel.Top = 0.
            fennoRex1.Minimum = 0;
            // 25 slots / 5 columns = 5 rows; integer division drops a partial last row if the slot
            // count is not a multiple of the column count.
            fennoRex1.Maximum = _items.Length / _columnsCount;
            // Paging moves by one screen of rows, 15 / 5 = 3.
            fennoRex1.LargeChange = _visibalCount / _columnsCount;
        }

        /// <summary>
        /// Moves the slots up by whole rows; a row is a slot's height plus the gap between rows.
        /// </summary>
        private void _scroll(object sender, System.EventArgs e)
        {
            // With 5 columns, _item6 (Index 5) sits directly below _item1 (Index 0), so their Top
            // difference is one slot height plus the gap between rows; for example, Tops of 8 and
            // 68 give 60.
            int rowHeight = _item6.Top - _item1.Top;
            // The offset is negative, so the panel moves upward and the rows scrolled past leave
            // the top of its container; for example, Value 2 with a row height of 60 sets Top to
            // -120.
            _movedPanel.Top = -fennoRex1.Value * rowHeight;
        }
    }
}
