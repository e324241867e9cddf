/*
 * Tests for the program's custom WinForms controls: a grid, a tree, a drop-down list, a file
 * browser and a check-box song list. Each test runs inside GuiSetup.OnUi, builds one control,
 * shows it in a form with Show, fills it through the control's own API and then drives it. Clicks,
 * drags and mouse presses are raised through Raise, which calls the protected handlers the window
 * would call. Handlers attached by the test record what each event reports, and the assertions
 * compare that with the control's state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DropDownList;
using FileBrowser;
using Grid;
using SlingShotMusicPlugIn;
using SlingShotMusicPlugIn.CheckBoxList;
using TreeContainer;
using Xunit;

namespace LorreRen.Tests
{
    public class ControlsTests
    {
        // The controls' own handlers are protected; a test raises them as the window would.
        internal static void Raise(Control control, string handler, EventArgs e)
        {
            // GetMethod matches the exact parameter type e.GetType(), so the argument's runtime
            // type must equal the handler's declared type, such as MouseEventArgs for OnMouseDown.
            // The lookup is on Control, but Invoke calls virtual methods through the object, so a
            // control's own override still runs.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Docking with Fill sizes the control to the 400 by 240 client area. DoEvents lets the
        /// form show and lay out before the test reads rows, cell bounds or child controls. Callers
        /// dispose the returned form in a using block.
        /// </summary>
        private static Form Show(Control control)
        {
            Form form = new Form();
            form.ClientSize = new Size(400, 240);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void GridListsItemsAndRaisesItsClickAndDragEvents()
        {
            // On the windows' thread that the other window tests share.
            GuiSetup.OnUi(() =>
            {
                TalvetraGridEx grid = new TalvetraGridEx();
                using (Show(grid))
                {
                    // Each Pair here pairs a number with a column title, and the columns are
                    // listed in this order.
                    grid.SetColumn(new Pair[] { new Pair(1, "Size"), new Pair(0, "Name") });
                    Image image = new Bitmap(8, 8);
                    ListViewElement folder = new ListViewElement(image, "Album", "/music/Album", new string[] { "", "File Folder" });
                    grid.AddItem(new ListViewElement(image, "a.mp3", "/music/a.mp3", new string[] { "1 KB", "MP3" }));
                    grid.AddItem(folder);
                    // Sets property 0 of item 0; the check below expects the new text in sub-item
                    // 1 of that row.
                    grid.SetItemProp(0, 0, "2 KB");
                    Application.DoEvents();

                    // Single throws unless the grid holds exactly one ListViewEx, so this also
                    // checks the grid's structure.
                    ListViewEx list = grid.Controls.OfType<ListViewEx>().Single();
                    Assert.Equal(2, grid.GetItemCount());
                    Assert.Equal("2 KB", list.Items[0].SubItems[1].Text);
                    Assert.Same(folder, grid.GetItem(1));

                    ListViewElement clicked = null;
                    grid.GridItemClick += delegate (object sender, EventArgs e, ListViewElement element) { clicked = element; };
                    bool dragAsked = false;
                    grid.QueryDrag += delegate (object sender, QueryContinueDragEventArgs e) { dragAsked = true; };
                    // Selects only the folder row, so the selected paths and the double-click both
                    // concern the folder.
                    list.Items[1].Selected = true;
                    Assert.Equal(new string[] { "/music/Album" }, grid.GetSelectedItemsPath());
                    Raise(list, "OnDoubleClick", EventArgs.Empty);
                    // Key state 0 and no Escape press, with the drag still continuing.
                    Raise(list, "OnQueryContinueDrag", new QueryContinueDragEventArgs(0, false, DragAction.Continue));
                    Assert.Same(folder, clicked);
                    Assert.True(dragAsked);
                }
            });
        }

        [Fact]
        public void TreeAddsChecksAndExpandsItemsAndReportsEachChange()
        {
            // On the windows' thread that the other window tests share.
            GuiSetup.OnUi(() =>
            {
                TalvetraTreeGrid tree = new TalvetraTreeGrid();
                using (Show(tree))
                {
                    Item video = new Item();
                    video.Data.Text = "Video";
                    Item music = new Item();
                    music.Data.Text = "Music";
                    music.Data.ExpandedVisible = true;
                    Item album = new Item();
                    album.Data.Text = "Album";
                    music.Add(album);
                    tree.Add(new ArrayList(new object[] { video, music }));

                    // Items are kept in text order; a top item has no parent, a child has its item.
                    Assert.Same(music, tree.Items[0]);
                    Assert.Null(tree.Items[0].Parent);
                    Assert.Same(music, tree.Items[0].Items[0].Parent);

                    // Only visible rows count, ordered by their top edge. Music is collapsed at
                    // this point, so Album is hidden and two rows remain.
                    ShowedItem[] rows = tree.Controls.OfType<ShowedItem>().Where(r => r.Visible).OrderBy(r => r.Top).ToArray();
                    Assert.Equal(2, rows.Length);
                    ChangedEventArgs checkedArgs = null;
                    ChangedEventArgs expandedArgs = null;
                    tree.CheckedChanged += delegate (object sender, ChangedEventArgs args) { checkedArgs = args; };
                    tree.ExpandedChanged += delegate (object sender, ChangedEventArgs args) { expandedArgs = args; };

                    // Ticking the check box of the first row, Music, is expected to raise
                    // CheckedChanged and set the item's State.
                    rows[0].Controls.OfType<CheckBox>().Single().Checked = true;
                    Assert.Same(music, checkedArgs.Item);
                    Assert.Equal(CheckState.Checked, music.Data.State);

                    InnerPanel expander = rows[0].Controls.OfType<InnerPanel>().Single();
                    // A left button press at x 5, halfway down the expander panel, is expected to
                    // expand Music and show Album as a row under it.
                    Raise(expander, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, expander.Height / 2, 0));
                    Assert.Same(music, expandedArgs.Item);
                    Assert.True(music.Data.IsExpanded);
                    rows = tree.Controls.OfType<ShowedItem>().Where(r => r.Visible).OrderBy(r => r.Top).ToArray();
                    Assert.Equal(new string[] { "Music", "Album", "Video" }, rows.Select(r => r.Controls.OfType<InnerPanel>().Single().Text));

                    // Selecting one item clears the selection of the others.
                    music.Data.IsSelected = true;
                    // Selection is exclusive, so setting Album clears Music.
                    album.Data.IsSelected = true;
                    Assert.False(music.Data.IsSelected);
                    Assert.Equal(new object[] { album }, tree.SelectedItems.ToArray());
                }
            });
        }

        [Fact]
        public void DropDownSelectsAnItemFromItsList()
        {
            // On the windows' thread that the other window tests share.
            GuiSetup.OnUi(() =>
            {
                TalvetraDropDownList dropDown = new TalvetraDropDownList();
                using (Show(dropDown))
                {
                    int changes = 0;
                    dropDown.SelectedIndexChanged += delegate { changes++; };
                    dropDown.AddItem("My Music");
                    dropDown.Items.Add("/home/music");
                    dropDown.Items.Add("Browse...");
                    // Adding the first item is expected to show it as the current text.
                    Assert.Equal("My Music", dropDown.Text);

                    Raise(dropDown, "OnClick", EventArgs.Empty);
                    // Clicking the drop-down is expected to open exactly one DropList form.
                    DropList popup = Application.OpenForms.OfType<DropList>().Single();
                    Assert.True(popup.Visible);
                    ListBox rows = popup.Controls.OfType<ListBox>().Single();
                    // The popup's rows must be readable: their text colour differs from the
                    // background.
                    Assert.NotEqual(rows.ForeColor.ToArgb(), rows.BackColor.ToArgb());
                    // Index 1 is "/home/music". The count checked below covers every change since
                    // the handler was attached, including any made by AddItem.
                    popup.SelectedIndex = 1;

                    Assert.Equal("/home/music", dropDown.SelectedItem);
                    Assert.Equal("/home/music", dropDown.Text);
                    Assert.Equal(2, changes);
                    dropDown.ClearItems();
                    // Clearing the items is expected to leave no selection.
                    Assert.Null(dropDown.SelectedItem);
                }
            });
        }

        [Fact]
        public void FileBrowserOpensAFolderAndReportsTheSelection()
        {
            // On the windows' thread that the other window tests share.
            GuiSetup.OnUi(() =>
            {
                // A random name gives each run its own folder, and the single subfolder makes the
                // expected child list exactly "Album".
                string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(Path.Combine(root, "Album"));
                try
                {
                    FileBrowserCtrl browser = new FileBrowserCtrl();
                    using (Show(browser))
                    {
                        string selected = null;
                        browser.SelectedFolderChanged += delegate (object sender, SelectedFolderChangedEventArgs e) { selected = e.Path; };
                        // Selecting the path is expected to raise SelectedFolderChanged with that
                        // path.
                        browser.SelectPath(root, true);

                        Assert.Equal(root, selected);
                        Assert.Equal(root, browser.SelectedItem.Path);
                        TreeNode node = browser.Controls.OfType<TreeView>().Single().SelectedNode;
                        Assert.Equal(new string[] { "Album" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    }
                }
                finally
                {
                    // Runs even when an assertion fails, so the temporary folder never outlives
                    // the test.
                    Directory.Delete(root, true);
                }
            });
        }

        [Fact]
        public void CheckBoxListChecksSongsAndReportsTheCheckedOnes()
        {
            // On the windows' thread that the other window tests share.
            GuiSetup.OnUi(() =>
            {
                TalvetraCheckBoxList list = new TalvetraCheckBoxList();
                using (Show(list))
                {
                    MediaItemDisplay song = new MediaItemDisplay("/music/a.mp3", "Song A", "Album", "Artist", 3.5);
                    list.Add(song);
                    list.Add(new MediaItemDisplay("/music/b.mp3", "Song B", "Album", "Artist", 1.0));
                    // Makes the first song, Song A, the current row.
                    list.SetFirst();
                    Assert.Same(song, list.SelectedItem);
                    IList checkedSongs = null;
                    list.CheckChange.CheckedChangeEvent += delegate (object sender, CheckedChangeEventArgs args) { checkedSongs = args.MediaItemList; };

                    // A click on the check box of the current row checks its song.
                    MyDataGrid grid = list.Controls.OfType<MyDataGrid>().Single();
                    // OnClick carries no coordinates, so the mouse cursor is moved to the centre
                    // of cell (0, 0) on screen before the click is raised. The test expects the
                    // grid to locate the click from the cursor.
                    Rectangle box = grid.GetCellBounds(0, 0);
                    Cursor.Position = grid.PointToScreen(new Point(box.X + box.Width / 2, box.Y + box.Height / 2));
                    Raise(grid, "OnClick", EventArgs.Empty);
                    Assert.True(list.GetItemChecked(0));
                    Assert.Equal(new object[] { song }, checkedSongs.Cast<object>());

                    // Clearing every mark is expected to uncheck the song and report an empty
                    // checked list.
                    list.DeSelectAll();
                    Assert.False(list.GetItemChecked(0));
                    Assert.Empty(checkedSongs);
                }
            });
        }
    }
}
