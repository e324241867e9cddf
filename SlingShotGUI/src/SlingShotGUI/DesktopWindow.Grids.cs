/*
 * Backs the main window's file explorer grid, the per-media-type profile contents grids and the
 * commands for adding files to the active profile, plus menu, drag-and-drop and help handling. Two
 * worker threads, kept in updateLoopProfilesGridThread and updateLoopExplorerGridThread, walk a
 * grid and load preview images or media properties, and hand each row change to the invoke
 * helpers. Callers stop the matching worker before clearing or changing a grid, fill it on the UI
 * thread, and then start a new worker. Adding files resolves each path through the app engine,
 * inserts tree nodes, updates preferences and check states, and saves the active profile once at
 * the end.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Threading;
using FileBrowser;
using Grid;
using TalleMex.Util;
using TalleMex.Engine;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.DeviceManager;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Engine.MediaItems;
using TalleMex.Media.MediaLocations;
using TalleMex.Util.Localization;
using Microsoft.Win32;
using IxvaRex;

namespace SlingShotGUI
{
    public partial class DesktopWindow : Form
    {
        #region Delegates
        private delegate void AddItemDelegate(Object profile);
        private delegate void ChangePanelVisibilityDelegate(Panel panel, bool visible);
        private delegate void InitializationCompleteDelegate();
        private delegate void OnDeviceConnectedOrDisconnectedNonBlockedDelegate(Exception error, DeviceType deviceType, ArrayList connectedDevices, ArrayList disconnectedDevices);
        private delegate void RemoveItemDelegate(int index);
        private delegate void SetGridElementImageDelegate(int index, System.Drawing.Image image);
        private delegate void SetItemPropDelegate(int itemIndex, int subItemIndex, String newValue);
        private delegate void UpdateGridElementDelegate(TalvetraGridEx grid, int itemIndex, MediaCollectionItem item, System.Drawing.Image defaultImage);
        private delegate void UploadDeviceClientDelegate(DeviceIdGeneric deviceID);
        #endregion

        /// <summary>
        /// Maps a single media type to its placeholder preview image. Audio, Video, Pictures and
        /// Contacts take indexes 0 to 3 of imageListDefaultPreviews, while All takes index 2 of the
        /// separate defaultPreviewImagesForListView list. For example, Video returns
        /// imageListDefaultPreviews.Images[1]. Any other value, including none or a flag
        /// combination that is not exactly All, falls through the switch and returns null, so
        /// callers must accept a null image.
        /// </summary>
        private System.Drawing.Image getDefaultItemImage(MediaTypeFlags mediaType)
        {
            System.Drawing.Image result = null;

            switch (mediaType)
            {
                case MediaTypeFlags.Audio:
                    result = this.imageListDefaultPreviews.Images[0];
                    break;

                case MediaTypeFlags.Video:
                    result = this.imageListDefaultPreviews.Images[1];
                    break;

                case MediaTypeFlags.Pictures:
                    result = this.imageListDefaultPreviews.Images[2];
                    break;

                case MediaTypeFlags.Contacts:
                     result = this.imageListDefaultPreviews.Images[3];
                    break;

                case MediaTypeFlags.All:
                    result = this.defaultPreviewImagesForListView.Images[2];
                    break;
            }

            return result;
        }

        
        /// <summary>
        /// Opens a document that ships next to the executable, preferring a copy in a subfolder
        /// named after the two-letter language code. For example, language "de" and file "x.doc"
        /// try &lt;exe dir&gt;\de\x.doc first, then &lt;exe dir&gt;\x.doc. Only Win32Exception is
        /// caught: it is logged and, when errorMessage is not null, shown to the user. Any other
        /// exception propagates to the caller.
        /// </summary>
        private void OpenDocument(String fileName, String errorMessage)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            try
            {
                TalleMex.Util.Localization.LanguageManager languageManager = new TalleMex.Util.Localization.LanguageManager();
                String language = languageManager.GetLanguage().TwoLetterISOLanguageName;
                String directory = PathGenerator.GetExecutableDirectory();
                String pathForCurrentLanguage = Path.Combine(directory, language);
                pathForCurrentLanguage = Path.Combine(pathForCurrentLanguage, fileName);

                String rootPath = Path.Combine(directory, fileName);

                // The language-specific copy wins only if it exists on disk.
                if (File.Exists(pathForCurrentLanguage))
                {
                    process.StartInfo.FileName = pathForCurrentLanguage;
                }
                else
                {
                    // The fallback path is not checked, so a missing root file surfaces as an
                    // exception from Start.
                    process.StartInfo.FileName = rootPath;
                }

                // With the "open" verb the file is handed to the program associated with its type,
                // not executed directly.
                process.StartInfo.Verb = "open";

                process.Start();
            }
            catch (System.ComponentModel.Win32Exception exception)
            {
                Logger.WriteError(String.Format("Exception occured in call OpenDocument(\"{0}\",...)\n{1}",fileName,exception.ToString()));
                // User probably clicked cancel when the question for opening the program came up
                if (errorMessage != null)
                {
                    MessageBox.Show(errorMessage, ErrorMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

            }
        }

        #region Grid Stuff

        /// <summary>
        /// Set Grid Header info
        /// </summary>
        /// <param name="grid">Target grid</param>
        /// <param name="mediaType">Header type</param>
        private void setGridColumns(TalvetraGridEx grid, MediaTypeFlags mediaType)
        {
            // Column headers depend on the media type. The overload below sets the generic columns
            // that the explorer grid uses.
            Grid.Pair[] columns = ListViewElementGenerator.GetColumns(mediaType);

            grid.SetColumn(columns);
        }

        /// <summary>
        /// Set Grid Header info
        /// </summary>
        /// <param name="grid">Target grid</param>
        private void setGridColumns(TalvetraGridEx grid)
        {
            Grid.Pair[] columns = ListViewElementGenerator.GetGenericColumns();

            grid.SetColumn(columns);
        }
        #endregion

        #region Load images for List of Media Items

        /// <summary>
        /// Starts Grid Refresh Thread. This Thread will load image for every element.
        /// </summary>
        private void loadImagesForProfilesGrid()
        {
                // Each call creates a new thread and overwrites the field, so only the latest
                // thread can be stopped later. Callers stop any running loader first, as
                // addIndividualItems does.
                updateLoopProfilesGridThread = new System.Threading.Thread(
                    new ThreadStart(_loadImagesForProfilesGrid));
                updateLoopProfilesGridThread.Name = "Load Images For Profiles Grid";
                updateLoopProfilesGridThread.Start();
        }

        /// <summary>
        /// Stops Refresh Thread
        /// </summary>
        private void stopLoadingImagesForProfilesGrid()
        {
                // The null check covers the case where no loader was ever started. Join after
                // Abort blocks until the thread has ended, so the grid receives no further updates
                // from it once this returns. Join on a thread that has already finished returns at
                // once.
                if (this.updateLoopProfilesGridThread != null)
                {
                    updateLoopProfilesGridThread.Abort();
                    updateLoopProfilesGridThread.Join();
                }
        }

        /// <summary>
        /// This function will be called by Grid Refresh Thread.
        /// </summary>
        private void _loadImagesForProfilesGrid()
        {
            // Runs on the worker thread. It picks the grid for the media type that is selected
            // when the thread starts and then visits every row. The count is read again on each
            // pass, so rows added before the loop reaches them are still processed.
            MediaTypeFlags mediaType = this.getSelectedMediaType();
            TalvetraGridEx gridEx = this.GetNeededGridEx(mediaType);
            
            if (gridEx != null)
            {
                for (int i = 0; i < gridEx.GetItemCount(); ++i)
                {
                    // Every row in this grid must be a MediaItemListViewElement, or the cast
                    // throws.
                    ListViewElementGenerator.MediaItemListViewElement item = (ListViewElementGenerator.MediaItemListViewElement)gridEx.GetItem(i);
                    
                    // Rows that are already updated are skipped, so a restarted loader only works
                    // on new or unfinished rows.
                    if (!item.IsUpdated)
                    {
                        MediaManager.loadProps(item.Item);
                        
                        // When the selected type is none, properties are loaded but the row is
                        // neither updated nor flagged, so a later run visits it again.
                        if (mediaType != MediaTypeFlags.none)
                        {
                            String path = item.FullPath;

                            ImageGetter getter = new ImageGetter(mediaType);
                            System.Drawing.Image img = getter.GetImage(path);

                            // Grid changes go through the invoke helper because this code is not
                            // on the UI thread.
                            this.updateGridElementInvoke(gridEx, i, item.Item, img);
                            // The flag is set only after the update, so an abort before this point
                            // leaves the row to be redone by the next loader.
                            item.IsUpdated = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region Load images for Explorer
        /// <summary>
        /// Start Grid Refresh Thread. It should be used by File Browser Sellect Event
        /// </summary>
        private void loadImagesForExplorerGrid()
        {
                // Works the same way as the profiles loader but targets explorerGrid. The previous
                // thread must be stopped before the grid is refilled.
                updateLoopExplorerGridThread = new System.Threading.Thread(
                    new ThreadStart(_loadImagesForExplorerGrid));
                updateLoopExplorerGridThread.Name = "Load Images For Explorer Grid";
                updateLoopExplorerGridThread.Start();
        }

        /// <summary>
        /// Stop Grid Refresh Thread
        /// </summary>
        private void stopLoadingImagesForExplorerGrid()
        {
                // Aborts the explorer loader and waits for it to end.
                // fileBrowserCtrl_SelectedFolderChanged calls this before DeleteAll so the old
                // thread never indexes rows that are being removed.
                if (this.updateLoopExplorerGridThread != null)
                {
                    updateLoopExplorerGridThread.Abort();
                    updateLoopExplorerGridThread.Join();
                }
        }

        /// <summary>
        /// Reads the type label from the second column and turns it back into a media type.
        /// Localized music, video and photo labels map to Audio, Video and Pictures, and the
        /// literal "Media" maps to All. A row with fewer than two columns, or any other text, gives
        /// none. For example, a row whose column 1 equals Localizer.GetString("VideoText") yields
        /// Video.
        /// </summary>
        private MediaTypeFlags getListViewElementType(ListViewElement item)
        {
            MediaTypeFlags type = MediaTypeFlags.none;
            String typeString = "None";
            if (item.SubItems.Length > 1)
            {
                typeString = item.SubItems[1];
            }
            if (typeString.CompareTo(Localizer.GetString("MusicText")) == 0)
            {
                type = MediaTypeFlags.Audio;
            }
            else if (typeString.CompareTo(Localizer.GetString("VideoText")) == 0)
            {
                type = MediaTypeFlags.Video;
            }
            else if (typeString.CompareTo(Localizer.GetString("PhotosText")) == 0)
            {
                type = MediaTypeFlags.Pictures;
            }
            else if (typeString.CompareTo("Media") == 0)
            {
                type = MediaTypeFlags.All;
            }
            return type;
        }

        /// <summary>
        /// The inverse of getListViewElementType for the three concrete types. Only Audio, Pictures
        /// and Video produce a label, and any other type leaves the cell unchanged. The write goes
        /// through setItemPropInvoke because the explorer worker thread calls this.
        /// </summary>
        private void setListViewElementType(TalvetraGridEx grid, int itemIndex, MediaTypeFlags mediaType)
        {
            String mediaTextType = String.Empty;
            if (mediaType == MediaTypeFlags.Audio)
            {
                mediaTextType = Localizer.GetString("MusicText");
            }
            else if (mediaType == MediaTypeFlags.Pictures)
            {
                mediaTextType = Localizer.GetString("PhotosText");
            }
            else if (mediaType == MediaTypeFlags.Video)
            {
                mediaTextType = Localizer.GetString("VideoText");
            }

            if (mediaTextType.Length > 0)
            {
                this.setItemPropInvoke(grid, itemIndex, 1, mediaTextType);
            }
        }

        /// <summary>
        /// Resolves the real media type of a file by building a throwaway MediaCollectionItem that
        /// points at the path on the local computer's file system and letting MediaManager load its
        /// format. It returns none when loading fails or no media properties are produced.
        /// </summary>
        private MediaTypeFlags getMediaItemType(String path)
        {
            MediaTypeFlags type = MediaTypeFlags.none;
            MediaCollectionItem item = new MediaCollectionItem();
            item.location = new UniversalLocation(new TalleMex.Media.Pathes.PathFileSystem(DeviceManager.Instance.Computer.ID, path));
            item.displayName = path;
            if (MediaManager.loadMediaFormat(item))
            {
                if (item.MediaProps != null)
                {
                    type = item.MediaProps.MediaType;
                }
            }
            return type;
        }

        /// <summary>
        /// This function will be called by Grid Refresh Thread.
        /// </summary>
        private void _loadImagesForExplorerGrid()
        {
            // Runs on the worker thread and loads a preview for every explorer row that has a
            // known type. Rows labelled none, such as folders or unrecognized labels, are skipped.
            for (int i = 0; i < this.explorerGrid.GetItemCount(); ++i)
            {
                ListViewElement item = this.explorerGrid.GetItem(i);

                MediaTypeFlags type = this.getListViewElementType(item);
                

                if (type != MediaTypeFlags.none)
                {
                    String path = item.FullPath;
                    
                    
                    

                    // Generic "Media" rows are probed for their actual type. On success, the row's
                    // label is rewritten and the concrete type is used for the image. Otherwise
                    // the type stays All.
                    if (type == MediaTypeFlags.All)
                    {
                        MediaTypeFlags mediaItemType =  this.getMediaItemType(path);
                        if (mediaItemType != MediaTypeFlags.none)
                        {
                            this.setListViewElementType(this.explorerGrid, i, mediaItemType);
                            type = mediaItemType;
                        }
                        

                    }
                    ImageGetter getter = new ImageGetter(type);
                    System.Drawing.Image img = getter.GetImage(path);

                    // A null image leaves the default placeholder that was set when the row was
                    // added.
                    if (img != null)
                    {
                        this.setGridElementImageInvoke(this.explorerGrid, i, img);
                    }
                }
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Refreshes the explorer grid for a newly selected folder. The order matters: stop the old
        /// loader, list the folder, reset the columns, clear the grid, add folders and then files,
        /// and finally start a new loader over the fresh rows. The label shows e.Item.Path, while
        /// the listing uses e.Path.
        /// </summary>
        private void fileBrowserCtrl_SelectedFolderChanged(object sender, FileBrowser.SelectedFolderChangedEventArgs e)
        {
            this.labelNavigationInfo.Text = " " + e.Item.Path;
            

            this.stopLoadingImagesForExplorerGrid();

            ArrayList files = new ArrayList();
            ArrayList folders = new ArrayList();

            String path = e.Path;
            // The browser reports this one identifier instead of a directory path, and
            // DirectoryInfo cannot list it, so the user's desktop folder is listed in its place.
            if (e.Path == "::{450d8fba-ad25-11d0-98a8-0800361b1103}")
            {
                path = PathGenerator.GetMyDesktop();
            }

            
            listFilesAndFolders(path, folders, files);

            this.setGridColumns(this.explorerGrid);
            this.explorerGrid.DeleteAll();
            this.fillGridFromCollectionDirectories(this.explorerGrid, folders);
            this.fillGridFromCollectionFiles(this.explorerGrid, files);

            this.loadImagesForExplorerGrid();
        }

        /// <summary>
        /// All folders are added before any file, so folders appear at the top of the grid.
        /// </summary>
        private void fillGridFromCollectionDirectories(TalvetraGridEx grid, ArrayList paths)
        {
            foreach (String path in paths)
            {
                this.fillGridDirectory(grid, path);
            }
        }

        private void fillGridFromCollectionFiles(TalvetraGridEx grid, ArrayList paths)
        {
            foreach (String path in paths)
            {
                this.fillGridFile(grid, path);
            }
        }

        private void fillGridDirectory(TalvetraGridEx grid, String path)
        {
            // Folder rows always use image index 4 of the list-view image list. A null element
            // from the generator is skipped.
            System.Drawing.Image folderImage = defaultPreviewImagesForListView.Images[4];
            ListViewElement folderElement = ListViewElementGenerator.GetFolderListViewElement(path, folderImage);

            if (folderElement != null)
            {
                grid.AddItem(folderElement);
            }
        }

        /// <summary>
        /// Only files whose extension maps to a media type are shown. For example, an extension for
        /// which SupportedExtensions returns none is dropped, and the others get the placeholder
        /// image for their type.
        /// </summary>
        private void fillGridFile(TalvetraGridEx grid, String path)
        {
            String extension = Path.GetExtension(path);
            MediaTypeFlags type = SupportedExtensions.GetMediaType(extension);

            if (type != MediaTypeFlags.none)
            {
                System.Drawing.Image defaultImage = this.getDefaultItemImage(type);
                ListViewElement fileElement = ListViewElementGenerator.GetGenericListViewElement(path, type, defaultImage);
                if (fileElement != null)
                {
                    grid.AddItem(fileElement);
                }
            }
        }

        /// <summary>
        /// Lists only the immediate children of the path, as full paths. Any exception, such as a
        /// missing folder or denied access, is logged and swallowed. The lists may then hold
        /// partial results: if GetFiles throws, the folders already added stay.
        /// </summary>
        private void listFilesAndFolders(String path, ArrayList folders, ArrayList files)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                if (dirInfo != null)
                {
                    DirectoryInfo[] dirs = dirInfo.GetDirectories();
                    foreach (DirectoryInfo tmpDir in dirs)
                    {
                        folders.Add(tmpDir.FullName);
                    }
                    FileInfo[] fileInfo = dirInfo.GetFiles();
                    foreach (FileInfo tmpFile in fileInfo)
                    {
                        files.Add(tmpFile.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Write("listFilesAndFolders[ERROR] for {0}\n{1}\n{2}", Logger.LogStyle.Red, path, e.ToString(), e.StackTrace);
            }
            
        }


        private void explorerGrid_GridItemClick(object sender, EventArgs e, Grid.ListViewElement element)
        {
            // Only rows whose second column is exactly "File Folder" navigate. Other clicks do
            // nothing, and a row with fewer than two columns throws here.
            if (element.SubItems[1].CompareTo("File Folder") == 0)
            {
                try
                {
                    // Selecting the path in the folder tree moves the browser to the clicked
                    // folder. Failures are logged rather than shown.
                    this.fileBrowserCtrl.SelectPath(element.FullPath, true);
                }
                catch (Exception err)
                {
                    Logger.Write("explorerGrid_GridItemClick[ERROR] for {0}\n{1}\n{2}", Logger.LogStyle.Red, element.FullPath, err.ToString(), err.StackTrace);
                }
            }
        }

        #region Release Notes Menu

        private void menuItemReleaseNotes_DrawItem(object sender, DrawItemEventArgs e)
        {

            // The grayed state is checked before the selected state, so a disabled item never gets
            // the highlight background.
            if ((e.State & DrawItemState.Grayed) == DrawItemState.Grayed)
            {
                e.Graphics.FillRectangle(this.dropDownMenuBackGroundBrush, e.Bounds);
            }
            else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(this.dropDownMenuSelectedItemBackGroundBrush, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(this.dropDownMenuBackGroundBrush, e.Bounds);
            }
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();

            // The text is centered vertically within the item bounds. Disabled items are drawn
            // gray and the others black.
            stringFormat.LineAlignment = StringAlignment.Center;

            if ((e.State & DrawItemState.Grayed) == DrawItemState.Grayed)
            {
                e.Graphics.DrawString(((MenuItem)sender).Text, dropDownMenuFont, Brushes.Gray, e.Bounds, stringFormat);
            }
            else
            {
                e.Graphics.DrawString(((MenuItem)sender).Text, dropDownMenuFont, Brushes.Black, e.Bounds, stringFormat);
            }
        }

        private void menuItemReleaseNotes_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // The text is read from contextMenuDropDown by index, so the measured item must belong
            // to that menu.
            SizeF size = e.Graphics.MeasureString(this.contextMenuDropDown.MenuItems[e.Index].Text,dropDownMenuFont);

            // Height is 1.5 times the text height using integer math for padding. For example,
            // height 13 gives (3*13)/2 = 19, and width is the truncated text width.
            e.ItemHeight = (3 * (int)size.Height) / 2;
            e.ItemWidth = (int)size.Width;
        }
        #region Show About Dialog

        private void showAboutDialog()
        {
            AboutDialog aboutDialog = new AboutDialog();
            aboutDialog.Version = TalleMex.Util.SystemInfo.SlingShotBuild;
            // Shown modally with this window as owner, so the main window stays blocked until the
            // dialog closes.
            aboutDialog.ShowDialog(this);

        }


        #endregion
        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            this.showAboutDialog();
            return;
        }

        private void menuItemCheckForUpdates_Click(object sender, EventArgs e)
        {
            // Opens the updates address held in UpdatesSource. SupportSource is used the same way
            // below.
            BrowserUtil.OpenUrl(UpdatesSource);
        }

        private void menuItemSupport_Click(object sender, EventArgs e)
        {
            BrowserUtil.OpenUrl(SupportSource);
        }

        private void menuItemReleaseNotes_Click(object sender, EventArgs e)
        {
            // Missing or unopenable release notes show the ReleaseNotesFileNotFound message
            // through OpenDocument.
            this.OpenDocument("LorreRen_Beta1_ReleaseNotes.doc", DesktopWindow.ReleaseNotesFileNotFound);
        }

        #endregion

        /// <summary>
        /// When something is dragged over the panel set the effect to Copy (drop allowed) if it
        /// contains files else set the effect to None (drop is not allowed)
        /// </summary>
        private void panelDragAndDrop_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only drops that carry file paths are accepted. The effect chosen here decides
            // whether DragDrop fires for this panel.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Drop event
        /// </summary>
        private void panelDragAndDrop_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (true == e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The dropped paths may mix files and folders. addNewIndividualItems expands
                // folders recursively before adding.
                String[] dirs = (String[])e.Data.GetData(DataFormats.FileDrop);
                this.addNewIndividualItems(dirs);
            }
        }

        /// <summary>
        /// Flattens a mix of file and folder paths into file paths. Folders are walked recursively,
        /// and anything else is added as given without an existence check. For example, {"C:\a",
        /// "C:\b.mp3"}, where a holds x.mp3 and sub\y.mp3, yields C:\a\x.mp3, C:\a\sub\y.mp3,
        /// C:\b.mp3.
        /// </summary>
        private ArrayList listFiles(String[] pathes)
        {
            ArrayList result = new ArrayList();
            foreach (String path in pathes)
            {
                if (Directory.Exists(path))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    listFiles(dirInfo, result);
                }
                else
                {
                    result.Add(path);
                }
            }
            return result;
        }

        /// <summary>
        /// Each directory adds its own files before descending into its subfolders. An exception
        /// stops only that directory's remaining work: files already added are kept, and sibling
        /// folders at the parent level still run because each level has its own catch.
        /// </summary>
        private void listFiles(DirectoryInfo directoryInfo, ArrayList resultPathes)
        {
            try
            {
                FileInfo[] files = directoryInfo.GetFiles();

                foreach (FileInfo tmpFile in files)
                {
                    resultPathes.Add(tmpFile.FullName);
                }

                DirectoryInfo[] subdirs = directoryInfo.GetDirectories();
                foreach (DirectoryInfo tmpDir in subdirs)
                {
                    this.listFiles(tmpDir, resultPathes);
                }
            }
            catch (Exception e)
            {
                Logger.Write("listFiles[ERROR]\n{0}\n{1}", Logger.LogStyle.Red, e.ToString(), e.StackTrace);
            }
        }

        private void addNewIndividualItems(String[] pathes)
        {
            // Files are always added to the active profile's preferences.
            ArrayList filePathes = this.listFiles(pathes);
            this.addIndividualItems(filePathes, activeProfilePreferences);
        }

        private void addIndividualItems(ArrayList pathes, PrefCollection prefCollection)
        {
            // The profiles loader is stopped first because this method changes the contents tree
            // and grid on the UI thread while the loader would be reading them.
            this.stopLoadingImagesForProfilesGrid();

            Exception error = null;

            // Lookups keyed by Pictures, Audio and Video: the individual media DB node, its first
            // collection node, and whether that collection is currently selected in its contents
            // grid. Missing nodes are stored as null values.
            System.Collections.SortedList individualMediaDBNodes = this.getIndividualMediaDBNodes();
            // SortedList<MediaTypeFlags, MediaCollectionTreeGridNode>
            System.Collections.SortedList individualMediaCollectionNodes = this.getIndividualMediaCollectionNodes(individualMediaDBNodes);
            // SortedList<TalleMex.Media.MediaTypeFlags, Boolean>
            System.Collections.SortedList updateContentsGridExFlags = this.getUpdateContentsGridExFlags(individualMediaCollectionNodes);

            System.Collections.SortedList newIndividualMediaCollectionNodes = new System.Collections.SortedList();

            foreach (String path in pathes)
            {
                error = null;
                // MediaItemId, MediaCollectionItem
                TalleMex.Util.Pair infoPair = AppEngine.instance.addIndividualItem(ref error, false, path);
                this.checkError(error);

                if (infoPair != null)
                {
                    CompleteMediaItemId mediaItemId = (CompleteMediaItemId)infoPair.First;
                    MediaCollectionItem mediaCollItem = (MediaCollectionItem)infoPair.Second;

                    MediaItemTreeGridNode mediaItemNode = new MediaItemTreeGridNode(mediaCollItem, mediaItemId);
                    // Insert only if media item supported
                    if (mediaCollItem.MediaProps != null)
                    {
                        // The SortedList indexer gives null for a type whose individual collection
                        // node does not exist.
                        MediaCollectionTreeGridNode mediaCollectionNode = (MediaCollectionTreeGridNode)individualMediaCollectionNodes[mediaCollItem.MediaProps.MediaType];
                        
                        bool updateGridEx = (bool)updateContentsGridExFlags[mediaCollItem.MediaProps.MediaType];
                        if (mediaCollectionNode != null)
                        {
                            // An item is inserted into the tree when its collection already has
                            // children or is currently shown in the contents grid. Otherwise only
                            // the preferences and check states are updated below.
                            if (mediaCollectionNode.Items.Count > 0 || updateGridEx)
                            {
                                mediaItemNode.Data.State = System.Windows.Forms.CheckState.Checked;

                                // Insert item into mediaCollection node
                                mediaCollectionNode.Add(mediaItemNode);

                                // Pushes the profile's preferences down to the new checked node.
                                this.updateUserPreferencesDown(mediaItemNode, prefCollection, mediaCollItem.MediaProps.MediaType);

                                // Only the first inserted node per media type is kept, so the
                                // upward preference pass after the loop runs once per type.
                                if (!newIndividualMediaCollectionNodes.ContainsKey(mediaCollItem.MediaProps.MediaType))
                                {
                                    newIndividualMediaCollectionNodes.Add(mediaCollItem.MediaProps.MediaType, mediaItemNode);
                                }

                                // The grid row is added right away only when the individual
                                // collection is the one on display. Its image is filled in later
                                // by the restarted loader.
                                if (updateGridEx)
                                {
                                    Image defaultImage = getDefaultItemImage(mediaCollItem.MediaProps.MediaType);
                                    ListViewElementGenerator.MediaItemListViewElement item = ListViewElementGenerator.GetListViewElement(mediaCollItem, defaultImage);

                                    if (item != null)
                                    {
                                        item.Node = mediaItemNode;
                                        TalvetraGridEx grid = this.GetNeededGridEx(mediaCollItem.MediaProps.MediaType);
                                        grid.AddItem(item);
                                    }
                                }
                                // An inserted item skips the preference and check-state block
                                // below.
                                continue;
                            }
                        }

                        // get item preferences
                        MediaItemPref pref = prefCollection.itemPrefs[mediaItemNode.CompleteId] as MediaItemPref;
                        // A missing preference means the user never chose for this file. It is
                        // created as selected to sync, and the profile totals grow by the item's
                        // size.
                        if (pref == null)
                        {
                            // user didnt specified chouises for this file. lets add pref and add file on next synch
                            pref = new MediaItemPref(mediaItemNode.CompleteId, TalleMex.Media.UserChoice.selectedToSync, mediaCollItem.MediaProps.MediaType, mediaItemNode.Size);
                            prefCollection.addItemPref(pref);

                            this.updateProfileInfo(mediaCollItem, System.Windows.Forms.CheckState.Checked, mediaItemNode.SizeMB);
                        }
                        else if (pref.userChoice == UserChoice.notSelectedToSync)
                        {
                            pref.userChoice = UserChoice.selectedToSync;

                            this.updateProfileInfo(mediaCollItem, System.Windows.Forms.CheckState.Checked, mediaItemNode.SizeMB);
                        }

                        // The collection, list and DB levels are all marked checked, both on the
                        // tree nodes when they exist and in the preference collection, so that the
                        // new selection shows at every level.
                        if (mediaCollectionNode != null)
                        {
                            mediaCollectionNode.Data.State = System.Windows.Forms.CheckState.Checked;
                        }
                        prefCollection.updateListCheckState(mediaItemId.mediaListId, System.Windows.Forms.CheckState.Checked, mediaCollItem.MediaProps.MediaType);

                        TreeContainer.IItem individualMediaDBNode = (TreeContainer.IItem)individualMediaDBNodes[mediaCollItem.MediaProps.MediaType];
                        if (individualMediaDBNode != null)
                        {
                            individualMediaDBNode.Data.State = System.Windows.Forms.CheckState.Checked;
                        }
                        prefCollection.updateDBCheckState(mediaItemId.mediaListId.mediaDBId, System.Windows.Forms.CheckState.Checked, mediaCollItem.MediaProps.MediaType);

                        // The media buttons are refreshed after each item that takes this path, so
                        // their figures track the running totals.
                        this.updateMediaButtonsInfo(activeProfileInfo);
                    }
                }
            }

            // Update all new individual media collection nodes
            foreach (MediaItemTreeGridNode node in newIndividualMediaCollectionNodes.Values)
            {
                // The stored value is the item node, and its data value holds the
                // MediaCollectionItem that gives the type for the upward preference pass.
                this.updateUserPreferencesUp(node, prefCollection, ((MediaCollectionItem)node.Data.Value).MediaProps.MediaType);
            }

            error = null;
            // The profile is saved once after all paths, not per file, and any save error is
            // reported through checkError.
            AppEngine.instance.saveActiveProfile(ref error, false);
            this.checkError(error);

            // The loader is restarted, and rows that are already updated are skipped, so only the
            // newly added rows load.
            this.loadImagesForProfilesGrid();
        }

        /// <summary>
        /// Get SelectedItem from TreeGrid
        /// </summary>
        private Boolean _getTreeGridSelectedItem(TreeContainer.IItems items, ref TreeContainer.IItem selectedItem)
        {
            // A depth-first, pre-order search: each node is tested before its subtree, and its
            // subtree before the next sibling. The first selected node found wins. On false,
            // selectedItem keeps whatever value it had.
            bool flag = false;

            if (items != null)
            {
                for (int index = 0; index < items.Count; ++index)
                {
                    TreeContainer.IItem item = items[index];

                    if (item.Data.IsSelected)
                    {
                        selectedItem = item;
                        flag = true;
                        break;
                    }
                    else if (this._getTreeGridSelectedItem(item.Items, ref selectedItem))
                    {
                        flag = true;
                        break;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Select item from treegrid that's selected - Looped implementation
        /// </summary>
        private TreeContainer.IItem getTreeGridSelectedItem(TreeContainer.TalvetraTreeGrid treeGrid)
        {
            // A null grid, or a grid with no selection, gives null.
            TreeContainer.IItem selectedItem = null;

            if (treeGrid != null)
            {
                this._getTreeGridSelectedItem(treeGrid.Items, ref selectedItem);
            }

            return selectedItem;
        }

        /// <summary>
        /// Finds out if individual media collection for item is selected in profile
        /// </summary>
        private bool isIndividualMediaCollectionSelected(System.Collections.SortedList individualMediaCollectionNodes, TalleMex.Media.MediaTypeFlags mediaType, TreeContainer.TalvetraTreeGrid contentsGrid)
        {
            Boolean result = false;

            // The as cast yields null when the selection is a DB or item node, so only a selected
            // collection node can give true.
            MediaCollectionTreeGridNode treeGridNode = this.getTreeGridSelectedItem(contentsGrid) as MediaCollectionTreeGridNode;

            if (treeGridNode != null)
            {
                MediaCollectionTreeGridNode node = individualMediaCollectionNodes[mediaType] as MediaCollectionTreeGridNode;
                if (node != null)
                {
                    // The result is true only when the selected collection and the individual
                    // collection for this type have equal complete ids.
                    result = (node.CompleteId.CompareTo(treeGridNode.CompleteId) == 0);
                }
            }

            return result;
        }

        /// <summary>
        /// Contents Grid should be updated when user adds individual item from explorer and if individual 
        /// mediaCollection is selected at that moment
        /// </summary>
        /// <param name="individualMediaCollectionNodes">MediaTypeFlags, MediaCollectionTreeGridNode</param>
        private System.Collections.SortedList getUpdateContentsGridExFlags(System.Collections.SortedList individualMediaCollectionNodes)
        {
            // SortedList<MediaTypeFlags, Boolean>
            System.Collections.SortedList result = new System.Collections.SortedList();

            // Each of the three media types is checked against its own contents tree grid.
            result.Add(MediaTypeFlags.Pictures, this.isIndividualMediaCollectionSelected(individualMediaCollectionNodes, MediaTypeFlags.Pictures, talvetraTreeGridPicture));
            result.Add(MediaTypeFlags.Audio, this.isIndividualMediaCollectionSelected(individualMediaCollectionNodes, MediaTypeFlags.Audio, talvetraTreeGridMusic));
            result.Add(MediaTypeFlags.Video, this.isIndividualMediaCollectionSelected(individualMediaCollectionNodes, MediaTypeFlags.Video, talvetraTreeGridVideo));

            return result;
        }

        /// <summary>
        /// Scans only the top-level nodes of the grid for an individual file-system media DB. If
        /// several match, the last one wins, and none gives null.
        /// </summary>
        private TreeContainer.Item getIndividualMediaDBNode(TreeContainer.TalvetraTreeGrid contentsGrid)
        {
            TreeContainer.Item resultNode = null;

            for (int index = 0; index < contentsGrid.Items.Count; ++index)
            {
                TreeContainer.Item node = (TreeContainer.Item)contentsGrid.Items[index];

                if (node.Data.Value is MediaDBFileSystemIndividual)
                {
                    resultNode = node;
                }
            }

            return resultNode;
        }

        private MediaCollectionTreeGridNode getIndividualMediaCollectionNode(TreeContainer.Item individualMediaDBNode)
        {
            MediaCollectionTreeGridNode result = null;

            // The individual collection is taken to be the first child of the DB node. A missing
            // DB node or one without children gives null.
            if ((individualMediaDBNode != null) && (individualMediaDBNode.Items.Count > 0))
            {
                result = (MediaCollectionTreeGridNode)individualMediaDBNode.Items[0];
            }

            return result;
        }

        /// <summary>
        /// Returns IndividualMediaDB (Type: TreeContainer.Item) nodes for every media type
        /// </summary>
        /// <returns>MediaTypeFlags, TreeContainer.Item</returns>
        private System.Collections.SortedList getIndividualMediaDBNodes()
        {
            // SortedList<MediaTypeFlags, TreeContainer.Item>
            System.Collections.SortedList result = new System.Collections.SortedList();

            // The three keys are always present, though their values may be null when a grid has
            // no individual media DB.
            result.Add(MediaTypeFlags.Pictures, this.getIndividualMediaDBNode(this.talvetraTreeGridPicture));
            result.Add(MediaTypeFlags.Audio, this.getIndividualMediaDBNode(this.talvetraTreeGridMusic));
            result.Add(MediaTypeFlags.Video, this.getIndividualMediaDBNode(this.talvetraTreeGridVideo));

            return result;
        }

        /// <summary>
        /// Returns IndividualMediaCollection (Type: MediaCollectionTreeGridNode) nodes for every media type
        /// </summary>
        private System.Collections.SortedList getIndividualMediaCollectionNodes(System.Collections.SortedList individualMediaDBNodes)
        {
            // SortedList<MediaTypeFlags, MediaCollectionTreeGridNode>
            System.Collections.SortedList result = new System.Collections.SortedList();

            // Each DB node is looked up by type, and a null DB node passes through as a null
            // collection.
            result.Add(MediaTypeFlags.Pictures, this.getIndividualMediaCollectionNode((TreeContainer.Item)individualMediaDBNodes[MediaTypeFlags.Pictures]));
            result.Add(MediaTypeFlags.Audio, this.getIndividualMediaCollectionNode((TreeContainer.Item)individualMediaDBNodes[MediaTypeFlags.Audio]));
            result.Add(MediaTypeFlags.Video, this.getIndividualMediaCollectionNode((TreeContainer.Item)individualMediaDBNodes[MediaTypeFlags.Video]));

            return result;
        }

        private void bitmapButtonAddFilesToProfile_Click(object sender, EventArgs e)
        {
            // Selected explorer rows may include folders, which are expanded recursively before
            // being added.
            String[] path = explorerGrid.GetSelectedItemsPath();
            this.addNewIndividualItems(path);
        }

        private void gridProfileContents_Wheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Wheel events go to the tree grid of the currently selected media type, if one
            // exists.
            TreeContainer.TalvetraTreeGrid grid = this.GetNeededTreeGrid(this.getSelectedMediaType());
            if (grid != null)
            {
                Point pt;
                // The cursor is converted to the grid's client coordinates and compared with the
                // grid's Left/Top/Right/Bottom before the event is forwarded.
                pt = grid.PointToClient(Control.MousePosition);

                if (pt.X >= grid.Left && pt.Y >= grid.Top && pt.X <= grid.Right && pt.Y <= grid.Bottom)
                {
                    grid.Wheel(sender, e);
                }
            }
        }

        private void fileManager1_grid_QueryDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            Rectangle parentscreen;
            parentscreen = this.RectangleToScreen(this.Bounds);

            // The drag is cancelled once the cursor is outside the window's Left/Right/Top/Bottom
            // range. The non-short-circuit | evaluates all four tests but gives the same result as
            // ||.
            if (Control.MousePosition.X > this.Right | Control.MousePosition.X < this.Left | Control.MousePosition.Y > this.Bottom | Control.MousePosition.Y < this.Top)
            {

                e.Action = DragAction.Cancel;
            }
        }

        private void fileManager2_grid_QueryDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            Rectangle parentscreen;
            parentscreen = this.RectangleToScreen(this.Bounds);

            // Applies the same rule as the first file manager: a drag that leaves the window is
            // cancelled.
            if (Control.MousePosition.X > this.Right | Control.MousePosition.X < this.Left | Control.MousePosition.Y > this.Bottom | Control.MousePosition.Y < this.Top)
            {

                e.Action = DragAction.Cancel;
            }
        }

        public void ComputerProfileWizardClosed()
        {
    
        }

        private void DesktopWindow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F1 opens the help file through OpenDocument, which shows HelpFileNotFound when it
            // cannot be opened.
            if (e.KeyCode == Keys.F1)
            {
                this.OpenDocument("MobileMedia.chm", DesktopWindow.HelpFileNotFound);
            }
            
        }
        #endregion
    }
}
