/*
 * A Windows Forms control that draws four stacked rows (photos, music, video, contacts) as images
 * with text labels, and lets the user toggle each row by clicking it or pressing Enter or Space,
 * and move a highlight with the mouse or the arrow keys. Each row's state lives in a ListItem, and
 * the designer-visible properties read and write those fields directly. A static alternate-image
 * flag, set from a licensing check in every constructor, swaps in second images and labels and
 * keeps video and contacts from being checked. Input handlers update mouseOver or isChecked, raise
 * onItemCheckedChanged after a check, and invalidate, and OnPaint splits the control's height
 * evenly among the rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SlingShotGUI.Tools.MediaGroupsCheckedListBox
{
    public class MediaGroupsCheckedListBoxEx : System.Windows.Forms.Control
    {
        /// <summary>
        /// Backed by a static field, so setting it on one control changes the mode for every
        /// instance, and each new instance overwrites it in its constructor. The setter does not
        /// invalidate, so existing controls show the new mode only on their next repaint.
        /// </summary>
        [Category("Alt Image")]
        [DefaultValue(false)]
        [Browsable(true)]
        public static bool IsAltImage
        {
            get { return MediaGroupsCheckedListBoxEx.isAltImage; }
            set { MediaGroupsCheckedListBoxEx.isAltImage = value; }
        }

        /// <summary>
        /// The Checked setters change the row state without repainting and without raising
        /// onItemCheckedChanged. That event only comes from user input through checkItem.
        /// </summary>
        [Category("Item Photos")]
        [DefaultValue(false)]
        [Browsable(true)]
        public Boolean PhotosChecked
        {
            get { return itemPhotos.isChecked; }
            set { itemPhotos.isChecked = value; }
        }
        /// <summary>
        /// A disabled row is still drawn and can still be highlighted, but checkItem ignores it, so
        /// clicks and Enter or Space leave its state unchanged.
        /// </summary>
        [Category("Item Photos")]
        [DefaultValue(true)]
        [Browsable(true)]
        public Boolean PhotosEnabled
        {
            get { return itemPhotos.isEnabled; }
            set { itemPhotos.isEnabled = value; Invalidate(); }
        }
        /// <summary>
        /// paintItem picks one of the four images from mouseOver and isChecked. If the chosen image
        /// is null, that row draws nothing at all, not even its label.
        /// </summary>
        [Category("Item Photos")]
        [DefaultValue(null)]
        [Browsable(true)]
        public System.Drawing.Image PhotosImageChecked
        {
            get { return itemPhotos.imageChecked; }
            set { itemPhotos.imageChecked = value; this.Invalidate(); }
        }
        [Category("Item Photos")]
        [DefaultValue(null)]
        [Browsable(true)]
        public System.Drawing.Image PhotosImageUnchecked
        {
            get { return itemPhotos.imageUnchecked; }
            set { itemPhotos.imageUnchecked = value; this.Invalidate(); }
        }
        [Category("Item Photos")]
        [DefaultValue(null)]
        [Browsable(true)]
        public System.Drawing.Image PhotosImageCheckedOver
        {
            get { return itemPhotos.imageCheckedOver; }
            set { itemPhotos.imageCheckedOver = value; this.Invalidate(); }
        }
        [Category("Item Photos")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image PhotosImageUncheckedOver
        {
            get { return itemPhotos.imageUncheckedOver; }
            set { itemPhotos.imageUncheckedOver = value; this.Invalidate(); }
        }


        [Category("Item Music")]
        [DefaultValue(false)]
        [Browsable(true)]
        public Boolean MusicChecked
        {
            get { return itemMusic.isChecked; }
            set { itemMusic.isChecked = value; }
        }
        [Category("Item Music")]
        [DefaultValue(true)]
        [Browsable(true)]
        public Boolean MusicEnabled
        {
            get { return itemMusic.isEnabled; }
            set { itemMusic.isEnabled = value; Invalidate(); }
        }
        [Category("Item Music")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image MusicImageChecked
        {
            get { return itemMusic.imageChecked; }
            set { itemMusic.imageChecked = value; this.Invalidate(); }
        }
        [Category("Item Music")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image MusicImageUnchecked
        {
            get { return itemMusic.imageUnchecked; }
            set { itemMusic.imageUnchecked = value; this.Invalidate(); }
        }
        [Category("Item Music")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image MusicImageCheckedOver
        {
            get { return itemMusic.imageCheckedOver; }
            set { itemMusic.imageCheckedOver = value; this.Invalidate(); }
        }
        [Category("Item Music")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image MusicImageUncheckedOver
        {
            get { return itemMusic.imageUncheckedOver; }
            set { itemMusic.imageUncheckedOver = value; this.Invalidate(); }
        }


        [Category("Item Video")]
        [DefaultValue(false)]
        [Browsable(true)]
        public Boolean VideoChecked
        {
            get { return itemVideo.isChecked; }
            set { itemVideo.isChecked = value; }
        }
        [Category("Item Video")]
        [DefaultValue(true)]
        [Browsable(true)]
        public Boolean VideoEnabled
        {
            get { return itemVideo.isEnabled; }
            set { itemVideo.isEnabled = value; Invalidate(); }
        }
        [Category("Item Video")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image VideoImageChecked
        {
            get { return itemVideo.imageChecked; }
            set { itemVideo.imageChecked = value; this.Invalidate(); }
        }
        [Category("Item Video")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image VideoImageUnchecked
        {
            get { return itemVideo.imageUnchecked; }
            set { itemVideo.imageUnchecked = value; this.Invalidate(); }
        }
        [Category("Item Video")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image VideoImageCheckedOver
        {
            get { return itemVideo.imageCheckedOver; }
            set { itemVideo.imageCheckedOver = value; this.Invalidate(); }
        }
        [Category("Item Video")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image VideoImageUncheckedOver
        {
            get { return itemVideo.imageUncheckedOver; }
            set { itemVideo.imageUncheckedOver = value; this.Invalidate(); }
        }
          /// <summary>
          /// The second image set is used only while IsAltImage is true and the matching image is
          /// non-null. Otherwise paintItem falls back to the plain image. No property here sets
          /// second images for Photos or Music, so those rows always use their plain images.
          /// </summary>
          [Category("Item Video")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image VideoImageChecked2
        {
            get { return itemVideo.imageChecked2; }
            set { itemVideo.imageChecked2 = value; this.Invalidate(); }
        }
        [Category("Item Video")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image VideoImageUnchecked2
        {
            get { return itemVideo.imageUnchecked2; }
            set { itemVideo.imageUnchecked2 = value; this.Invalidate(); }
        }
        [Category("Item Video")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image VideoImageCheckedOver2
        {
            get { return itemVideo.imageCheckedOver2; }
            set { itemVideo.imageCheckedOver2 = value; this.Invalidate(); }
        }
        [Category("Item Video")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image VideoImageUncheckedOver2
        {
            get { return itemVideo.imageUncheckedOver2; }
            set { itemVideo.imageUncheckedOver2 = value; this.Invalidate(); }
        }

        [Category("Item Contacts")]
        [DefaultValue(false)]
        [Browsable(true)]
        public Boolean ContactsChecked
        {
            get { return itemContacts.isChecked; }
            set { itemContacts.isChecked = value; }
        }
        [Category("Item Contacts")]
        [DefaultValue(true)]
        [Browsable(true)]
        public Boolean ContactsEnabled
        {
            get { return itemContacts.isEnabled; }
            set { itemContacts.isEnabled = value; Invalidate(); }
        }
        [Category("Item Contacts")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image ContactsImageChecked
        {
            get { return itemContacts.imageChecked; }
            set { itemContacts.imageChecked = value; this.Invalidate(); }
        }
        [Category("Item Contacts")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image ContactsImageUnchecked
        {
            get { return itemContacts.imageUnchecked; }
            set { itemContacts.imageUnchecked = value; this.Invalidate(); }
        }
        [Category("Item Contacts")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image ContactsImageCheckedOver
        {
            get { return itemContacts.imageCheckedOver; }
            set { itemContacts.imageCheckedOver = value; this.Invalidate(); }
        }
        [Category("Item Contacts")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image ContactsImageUncheckedOver
        {
            get { return itemContacts.imageUncheckedOver; }
            set { itemContacts.imageUncheckedOver = value; this.Invalidate(); }
        }
        [Category("Item Contacts")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image ContactsImageChecked2
        {
            get { return itemContacts.imageChecked2; }
            set { itemContacts.imageChecked2 = value; this.Invalidate(); }
        }
        [Category("Item Contacts")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image ContactsImageUnchecked2
        {
            get { return itemContacts.imageUnchecked2; }
            set { itemContacts.imageUnchecked2 = value; this.Invalidate(); }
        }
        [Category("Item Contacts")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image ContactsImageCheckedOver2
        {
            get { return itemContacts.imageCheckedOver2; }
            set { itemContacts.imageCheckedOver2 = value; this.Invalidate(); }
        }
        [Category("Item Contacts")]
        [DefaultValue(null)]
        [Browsable(true)]
        public Image ContactsImageUncheckedOver2
        {
            get { return itemContacts.imageUncheckedOver2; }
            set { itemContacts.imageUncheckedOver2 = value; this.Invalidate(); }
        }


        /// <summary>
        /// Identifies the row in onItemCheckedChanged. The constructor places the rows in listItems
        /// in the same order as these values.
        /// </summary>
        public enum ItemType
        {
            Photos,
            Music,
            Video,
            Contacts
        }
        
        
        /// <summary>
        /// Per-row state. mouseOver is the current highlight for both mouse and keyboard.
        /// selectItem clears every row before setting one, so at most one row is highlighted at a
        /// time.
        /// </summary>
        protected class ListItem
        {
            public ItemType itemType;

            public bool isChecked = false;

            public bool isEnabled = true;

            public Image imageChecked = null;
            public Image imageUnchecked = null;

            public Image imageCheckedOver = null;
            public Image imageUncheckedOver = null;

            /// <summary>
            /// Label drawn when IsAltImage is false. itemText2 is drawn when it is true.
            /// </summary>
            public String itemText = null;

            public Image imageChecked2 = null;
            public Image imageUnchecked2 = null;

            public Image imageCheckedOver2 = null;
            public Image imageUncheckedOver2 = null;

            public String itemText2 = null;


            /// <summary>
            /// Doubles as the keyboard selection: getSelectedItem and getSelectedItemIndex find the
            /// target for Enter, Space and the arrow keys through this flag.
            /// </summary>
            public bool mouseOver = false;
            public ListItem(ItemType _itemType)
            {
                itemType = _itemType;
            }
        }

        /// <summary>
        /// Receives the row's state after a check. It fires even when the state did not change, for
        /// example a forced false on video in alternate mode.
        /// </summary>
        public delegate void onItemCheckedChangedDelegate(ItemType itemType, bool check);

        public event onItemCheckedChangedDelegate onItemCheckedChanged;

        /// <summary>
        /// Raises the event only when something is subscribed, so checkItem can call it
        /// unconditionally.
        /// </summary>
        private void _onItemCheckedChanged(ItemType itemType, bool check)
        {
            if (onItemCheckedChanged != null)
            {
                onItemCheckedChanged(itemType, check);
            }
        }

        #region imge
        /// <summary>
        /// One shared value for all instances of the control.
        /// </summary>
        private static bool isAltImage = false;
        #endregion

        private ListItem itemPhotos;
        private ListItem itemMusic;
        private ListItem itemVideo;
        private ListItem itemContacts;

        /// <summary>
        /// Row order on screen: row i starts at i times the row height, both for hit testing and
        /// for painting.
        /// </summary>
        private ListItem[] listItems;
        private System.ComponentModel.Container components = null;

        public MediaGroupsCheckedListBoxEx()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Alternate mode is on whenever the licensing check reports video features as
            // disabled. Because the flag is static, this also changes controls that already exist.
            IsAltImage = !TalleMex.Util.Licensing.LicensingManager.isVideoFeaturesEnabled();

            this.itemPhotos = new ListItem(ItemType.Photos);
            this.itemMusic = new ListItem(ItemType.Music);
            this.itemVideo = new ListItem(ItemType.Video);
            this.itemContacts = new ListItem(ItemType.Contacts);

            // Photos and Music get the same string for both labels, so only Video and Contacts
            // change their label in alternate mode, to the upgrade strings.
            itemPhotos.itemText = TalleMex.Util.Localization.Localizer.GetString("PHOTOS");
            itemPhotos.itemText2 = TalleMex.Util.Localization.Localizer.GetString("PHOTOS");

            itemMusic.itemText = TalleMex.Util.Localization.Localizer.GetString("MUSIC");
            itemMusic.itemText2 = TalleMex.Util.Localization.Localizer.GetString("MUSIC");

            itemVideo.itemText = TalleMex.Util.Localization.Localizer.GetString("VIDEOS");
            itemVideo.itemText2 = TalleMex.Util.Localization.Localizer.GetString("VIDEOS_UPGRADE");

            itemContacts.itemText = TalleMex.Util.Localization.Localizer.GetString("CONTACTS");
            itemContacts.itemText2 = TalleMex.Util.Localization.Localizer.GetString("CONTACTS_UPGRADE");


            this.listItems = new ListItem[] { itemPhotos, itemMusic, itemVideo, itemContacts };

            // Highlights the first row at start, so Enter or Space has a target and the arrow keys
            // step from index 0 rather than from -1.
            this.listItems[0].mouseOver = true;

            // All drawing happens in OnPaint, with double buffering to avoid flicker when
            // Invalidate repaints the rows.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region mouseEvents

        /// <summary>
        /// Taking focus here lets the arrow keys, Enter and Space reach this control once the
        /// pointer has passed over it. selectItem ignores null and the row that is already
        /// highlighted, so moving within one row does not repaint.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            this.Focus();
            ListItem listItem = getItemUnderMouse(e);
            selectItem(listItem);
        }

        /// <summary>
        /// Arrow keys are normally used to move focus between controls. Returning true for them
        /// sends them to OnKeyDown instead.
        /// </summary>
        protected override Boolean IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
            }

            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Enter and Space toggle the highlighted row, and the arrow keys move the highlight with
        /// wrap-around. The PageUp, PageDown, Home and End cases do nothing.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                case Keys.Space:
                    ListItem listItem = getSelectedItem();
                    checkItem(listItem);
                    break;
                case Keys.Left:
                case Keys.Up:
                    selectPreviousItem();
                    break;
                case Keys.Right:
                case Keys.Down:
                    selectNextItem();
                    break;
                case Keys.PageDown:
                    break;
                case Keys.PageUp:
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// The check happens on release over a row. Releasing outside every row gives null, which
        /// checkItem ignores. The row under the press is not compared with the row under the
        /// release.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            ListItem listItem = getItemUnderMouse(e);
            checkItem(listItem);
        }
        #endregion

        #region checkingItem
        /// <summary>
        /// In alternate mode, Video and Contacts are forced to false instead of being toggled, but
        /// the event still fires. Example: clicking Video with IsAltImage true leaves isChecked
        /// false and raises the event with (Video, false). Disabled rows and null return before
        /// anything changes.
        /// </summary>
        private void checkItem(ListItem listItem)
        {
            if (listItem != null && listItem.isEnabled)
            {
                if (IsAltImage && (listItem.itemType == ItemType.Video || listItem.itemType == ItemType.Contacts))
                {
                    listItem.isChecked = false;
                }
                else
                {
                    listItem.isChecked = !listItem.isChecked;
                }
                _onItemCheckedChanged(listItem.itemType, listItem.isChecked);
                this.Invalidate();
            }
        }
        #endregion

        #region selectingItem
        /// <summary>
        /// Row height is the integer quotient of Height by the row count. Example: Height 102 with
        /// 4 rows gives rows of 25 pixels; y 60 gives index 2 (Video), and y 101 gives index 4,
        /// which is out of range, so the result is null.
        /// </summary>
        protected ListItem getItemUnderMouse(MouseEventArgs e)
        {
            System.Int32 itemHeight = this.Height / listItems.Length;
            System.Int32 index = e.Y / itemHeight;

            if (index < 0 || index >= listItems.Length)
            {
                //No item under mouse
                return null;
            }
            else
            {
                return listItems[index];
            }
        }

        /// <summary>
        /// Returns the first highlighted row, or null if none is highlighted.
        /// </summary>
        protected ListItem getSelectedItem()
        {
            ListItem selectedItem = null;

            foreach (ListItem listItem in listItems)
            {
                if (listItem.mouseOver)
                {
                    selectedItem = listItem;
                    break;
                }
            }
            return selectedItem;
        }

        /// <summary>
        /// Same search as getSelectedItem but returns the position, or -1 if no row is highlighted.
        /// </summary>
        protected Int32 getSelectedItemIndex()
        {
            Int32 selectedIndex = -1;
            for (int i = 0; i < listItems.Length; i++)
            {
                if (listItems[i].mouseOver)
                {
                    selectedIndex = i;
                    break;
                }
            }
            return selectedIndex;
        }

        /// <summary>
        /// Out-of-range indexes are ignored, which lets the previous and next helpers pass a
        /// computed index without checking it.
        /// </summary>
        private void selectItem(int index)
        {
            if (index >= 0 && index < listItems.Length)
            {
                selectItem(listItems[index]);
            }
        }

        private void selectItem(ListItem listItem)
        {
            if (listItem != null && !listItem.mouseOver)
            {
                //Clear mouseOver
                clearMouseOver();
                listItem.mouseOver = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Wraps from the first row to the last. With no highlight, the index goes from -1 to -2
        /// and selectItem ignores it. Example with 4 rows: from index 0 it moves to 3.
        /// </summary>
        private void selectPreviousItem()
        {
            Int32 selectedItemIndex = getSelectedItemIndex();
            if (selectedItemIndex == 0)
            {
                selectedItemIndex = listItems.Length - 1;
            }
            else
            {
                selectedItemIndex--;
            }
            selectItem(selectedItemIndex);
        }

        /// <summary>
        /// Wraps from the last row to the first. With no highlight, the index goes from -1 to 0, so
        /// the first row becomes highlighted.
        /// </summary>
        private void selectNextItem()
        {
            Int32 selectedItemIndex = getSelectedItemIndex();
            if (selectedItemIndex == listItems.Length - 1)
            {
                selectedItemIndex = 0;
            }
            else
            {
                selectedItemIndex++;
            }
            selectItem(selectedItemIndex);
        }

        /// <summary>
        /// Does not invalidate. Callers such as selectItem request the repaint after setting the
        /// new highlight.
        /// </summary>
        protected void clearMouseOver()
        {
            foreach (ListItem listItem in listItems)
            {
                listItem.mouseOver = false;
            }
        }
        #endregion

        #region paint
        /// <summary>
        /// Each row is placed at i times the row height, and paintItem draws the image at its own
        /// size without scaling. If the images are not exactly the row height, what is drawn and
        /// what getItemUnderMouse hits can differ.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            int itemHeight = this.Height / listItems.Length;
            for (int i = 0; i < listItems.Length; i++)
            {
                ListItem listItem = listItems[i];
                paintItem(pe, listItem, i * itemHeight);
            }
        }

        /// <summary>
        /// The image is chosen by mouseOver first, then by isChecked, and then the second variant
        /// when alternate mode is on and that image exists. The label follows IsAltImage alone,
        /// with no null fallback.
        /// </summary>
        private void paintItem(PaintEventArgs pe, ListItem item, Int32 yPos)
        {
            if (item == null || pe == null)
            {
                return;
            }
            Image imgItem = null;
            String strText = (IsAltImage ? item.itemText2 : item.itemText);
            if (item.mouseOver)
            {
                //Mouse Over
                if (item.isChecked)
                {
                    //on
                    if (IsAltImage && item.imageCheckedOver2 != null)
                        imgItem = item.imageCheckedOver2;
                    else
                        imgItem = item.imageCheckedOver;
                }
                else
                {
                    //off
                    if (IsAltImage && item.imageUncheckedOver2 != null)
                        imgItem = item.imageUncheckedOver2;
                    else
                        imgItem = item.imageUncheckedOver;
                }
            }
            else
            {
                //Mouse Out
                if (item.isChecked)
                {
                    //on
                    if (IsAltImage && item.imageChecked2 != null)
                        imgItem = item.imageChecked2;
                    else
                        imgItem = item.imageChecked;
                }
                else
                {
                    //off
                    if (IsAltImage && item.imageUnchecked2 != null)
                        imgItem = item.imageUnchecked2;
                    else
                        imgItem = item.imageUnchecked;
                }
            }

            // With no image for the current state, the label is skipped too. A null or empty label
            // draws only the image.
            if (imgItem != null)
            {
                Rectangle r = new Rectangle(0, yPos, imgItem.Width, imgItem.Height);
                pe.Graphics.DrawImage(imgItem, r);
                // DrawString with a point puts the text's top-left corner there, so the text
                // starts at the image's horizontal middle. The vertical offset uses the control's
                // Font.Size rather than the drawing font. Example: a 120x30 image at yPos 25 with
                // Font.Size 8.25 gives (int)4.125 = 4, so the point is (60, 25 + 15 - 4) = (60,
                // 36).
                if (strText != null && strText.Length > 0)
                {
                    //Tahoma 8.25f
                    Point pt = new Point(
                        r.Left + r.Width / 2,
                        r.Top + r.Height / 2 - (int)(Font.Size / 2));

                    Brush brFont = null;

                    // Photos and Video labels are drawn in black, Music and Contacts labels in
                    // white.
                    if (item.itemType == ItemType.Photos || item.itemType == ItemType.Video)
                    {
                        brFont = new SolidBrush(Color.Black);
                    }
                    else
                    {
                        brFont = new SolidBrush(Color.White);
                    }

                    // The label font is fixed at bold Tahoma 8.25, independent of the control's
                    // Font property.
                    float FONT_SIZE = 8.25f;
                    System.Drawing.Font fontBlocks = new System.Drawing.Font("Tahoma", FONT_SIZE, System.Drawing.FontStyle.Bold);
                    pe.Graphics.DrawString(strText, fontBlocks, brFont, pt);
                }
            }
        }
        #endregion

    }
}
