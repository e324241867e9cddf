/*
 * Adds files picked in the explorer to the active device profile and keeps the profile contents
 * tree grids, list grids and stored preferences in step with them. It also lays out the form's
 * panels whenever the window resizes, opens the localized help file, and cancels drags that leave
 * the form. Adding runs in a fixed order: stop image loading, build per-media-type lookup tables
 * from the Pictures, Music and Video tree grids, add and record each item, push preferences upward
 * once per media type, save the profile, then restart image loading. The layout code sizes the
 * outer panels first because each inner panel copies its size from its container. GlobalUtil wraps
 * folder lookups and file dialogs, and a small command reports whether the desktop window instance
 * exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using TalleMex;
using TalleMex.DeviceManager;
using TalleMex.Engine;
using TalleMex.Engine.EngineParts;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Engine.EngineParts.Commands;
using TalleMex.Engine.MediaItems;
using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Util;
using TalleMex.Util.Localization;


using TreeContainer;
using SlingShotGUI.Tools.Scale9;

namespace SlingShotGUI
{
	public partial class DesktopWindowSkinned : Scale9Form 
	{
		/// <summary>
		/// Walks a directory tree depth first and appends the full path of every file it reaches to
		/// resultPathes, so the list grows in place rather than being returned. An exception is
		/// caught and logged at the level where it happens. Paths already added stay in the list,
		/// and sibling directories higher up are still visited.
		/// </summary>
		private void listFiles( System.IO.DirectoryInfo directoryInfo, System.Collections.ArrayList resultPathes )
		{
			try
			{
				System.IO.FileInfo[]  filesList = directoryInfo.GetFiles( );

				foreach(System.IO.FileInfo fileInfo in filesList)
				{
					resultPathes.Add( fileInfo.FullName );
				}//foreach

				System.IO.DirectoryInfo[] subDirectories = directoryInfo.GetDirectories();
				foreach(System.IO.DirectoryInfo subDirInfo in subDirectories)
				{
					listFiles( subDirInfo, resultPathes );
				}//foreach
			}
			catch (Exception e)
			{
				Logger.LogStyle logStyle = Logger.LogStyle.Red | Logger.LogStyle.DarkRed;
				Logger.Write("listFiles[ERROR]\n{0}\n{1}", logStyle, e.ToString(), e.StackTrace);
			}
		}

		private void addNewIndividualItems( string[] pathes )
		{	
			// The overload that takes a path array turns the selection into a flat list of file
			// paths before they are added.
			System.Collections.ArrayList filePathes = listFiles( pathes );
			addIndividualItems( filePathes, activeProfilePreferences );
		}

		/// <summary>
		/// Each path in pathes is added through the engine and then placed either in the visible
		/// tree and list grids or only in prefCollection. The choice depends on whether the
		/// individual media collection for the item's type is already loaded or selected.
		/// </summary>
		private void addIndividualItems( System.Collections.ArrayList pathes, PrefCollection prefCollection )
		{
			// First, stop loading the images (which deny loading nonsupported images)
			// When adding new items we are adding items to existing MediaCollectionItems that already exist. 
			// this means that if the collection hasn't changed we won't change it (including the images)
			stopLoadingImagesForProfilesGrid();

			Exception exception = null;
			
			// The three lookup tables are keyed only by Pictures, Audio and Video. They are built
			// once before the loop, so every item sees the grid selection as it was at the start.
			System.Collections.SortedList individualMediaDBNodes = getIndividualMediaDBNodes();
			System.Collections.SortedList individualMediaCollectionNodes = getIndividualMediaCollectionNodes( individualMediaDBNodes );
			System.Collections.SortedList updateContentsGridExFlags = getUpdateContentsGridExFlags( individualMediaCollectionNodes );

			
			// Keep this hashtable for updating again only the UserChoices for the MediaTypes of the added items.
			System.Collections.SortedList individualMediaCollectionNodesToBeUpdated = new System.Collections.SortedList();

			
			foreach ( string currentPath in pathes )
			{
				exception = null;
				
				// A null addResult skips the item, but checkError still sees any exception
				// reported for it.
				Pair addResult = AppEngine.instance.addIndividualItem( ref exception, false, currentPath );
				checkError( exception );
				if( addResult != null )
				{	
					CompleteMediaItemId cMediaItemId = (CompleteMediaItemId)addResult.First;
					MediaCollectionItem mediaItem = (MediaCollectionItem)addResult.Second;

					MediaItemTreeGridNode mediaItemNode = new MediaItemTreeGridNode( mediaItem, cMediaItemId );

					if( mediaItem.MediaProps != null )
					{
						MediaCollectionTreeGridNode individualMediaCollectionNode = (MediaCollectionTreeGridNode)individualMediaCollectionNodes[ mediaItem.MediaProps.MediaType ];
						bool updateContentsGridEx = (bool)updateContentsGridExFlags[ mediaItem.MediaProps.MediaType ];
						
						// The item goes into the grids only when the individual collection node
						// exists and either already has children or is the selected node.
						// Otherwise its state is written straight into prefCollection in the else
						// branch.
						if( individualMediaCollectionNode != null && ( individualMediaCollectionNode.Items.Count > 0 || updateContentsGridEx ) )
						{	
							// Don't add the item to the TreeView it it's selected on the fileManager
							if( updateContentsGridEx == false )
							{
								// I need to set the CheckState to mi Node
								mediaItemNode.Data.State = System.Windows.Forms.CheckState.Checked;
								individualMediaCollectionNode.Add( mediaItemNode );
							}//if

							// Runs whether or not the node was added to the tree, so the item's
							// preferences follow its collection.
							updateUserPreferencesDown( mediaItemNode, prefCollection, mediaItem.MediaProps.MediaType );

							if( individualMediaCollectionNodesToBeUpdated.ContainsKey( mediaItem.MediaProps.MediaType ) == false )
							{
								individualMediaCollectionNodesToBeUpdated.Add( mediaItem.MediaProps.MediaType, mediaItemNode );
							}//if

							// The list element is given a default image for its type. Real
							// previews come later, once loadImagesForProfilesGrid runs.
							if( updateContentsGridEx == true )
							{
								// Get here the Image
								System.Drawing.Image image = getDefaultItemImage( mediaItem.MediaProps.MediaType );
								ListViewElementGenerator.MediaItemListViewElement EMIlistItem =
									ListViewElementGenerator.GetListViewElement( mediaItem, image );
								if( EMIlistItem != null )
								{
									// Associate the Node
									EMIlistItem.Node = mediaItemNode;

									// Get here the GridEx where we are going to Add the listItem
									Grid.TalvetraGridEx workingGridEx = GetNeededGridEx( mediaItem.MediaProps.MediaType );
									workingGridEx.AddItem( EMIlistItem );
								}//if
							}//if
						}
						else
						{
							// Let's add the new item to our User Profile
							MediaItemPref mediaItemPref = prefCollection.itemPrefs[ mediaItemNode.CompleteId ] as MediaItemPref;
							// updateProfileInfo is called only when an entry is created or flipped
							// from notSelectedToSync. An item that is already selected is not
							// counted twice toward the profile size.
							if( mediaItemPref == null )
							{
								mediaItemPref = new MediaItemPref( mediaItemNode.CompleteId, UserChoice.selectedToSync, mediaItem.MediaProps.MediaType, mediaItemNode.Size );
								prefCollection.addItemPref( mediaItemPref );

								// Update the Device Info Elements State
								updateProfileInfo( mediaItem, CheckState.Checked, mediaItemNode.SizeMB );
							}
							else if( mediaItemPref.userChoice == UserChoice.notSelectedToSync )
							{	
								mediaItemPref.userChoice = UserChoice.selectedToSync;
								// Update the Device Info Elements State
								updateProfileInfo( mediaItem, CheckState.Checked, mediaItemNode.SizeMB );
							}//if

							if( individualMediaCollectionNode != null )
							{	
								individualMediaCollectionNode.Data.State = CheckState.Checked;
							}//if

							// Update the MediaList Preferences
							prefCollection.updateListCheckState( cMediaItemId.mediaListId, CheckState.Checked, mediaItem.MediaProps.MediaType );

							// Update the DB Preferences
							TreeContainer.IItem individualMediaDBNode = (TreeContainer.IItem)individualMediaDBNodes[ mediaItem.MediaProps.MediaType ];
							if( individualMediaDBNode != null )
							{
								individualMediaDBNode.Data.State = CheckState.Checked;
							}//if	
							prefCollection.updateDBCheckState( cMediaItemId.mediaListId.mediaDBId, CheckState.Checked, mediaItem.MediaProps.MediaType );
						}//if

						// Update the Media Selection Indicators
						updateMediaButtonsInfo( activeProfileInfo );
					}//if
				}//if
			}//foreach

			// Update User Preferences of the added Items Media List
			foreach( MediaItemTreeGridNode nodeToBeUpdated in individualMediaCollectionNodesToBeUpdated.Values )
			{
				// Each stored node is the first one added for its media type.
				updateUserPreferencesUp( nodeToBeUpdated, prefCollection, ((MediaCollectionItem)nodeToBeUpdated.Data.Value).MediaProps.MediaType );
			}//foreach

			exception = null;
			// The profile is saved once, after all items are processed. An error here goes through
			// checkError, as the per-item errors do.
			AppEngine.instance.saveActiveProfile( ref exception, false );
		
			checkError( exception );

			loadImagesForProfilesGrid();
		}//addIndividualItems

		/// <summary>
		/// Pre-order depth-first search: an item is tested before its children, and the first
		/// selected item found ends the search. If the first top-level item is unselected but its
		/// second child is selected, that child is returned even when a later top-level item is
		/// also selected. Returns false and leaves selectedItem unchanged when nothing is selected.
		/// </summary>
		private bool _getTreeGridSelectedItem( TreeContainer.IItems items, ref TreeContainer.IItem selectedItem )
		{
			bool isSelectedFound = false;
			if( items != null )
			{
				for( int i = 0; i < items.Count; ++i )
				{
					TreeContainer.IItem item = items[i];
					if( item.Data.IsSelected == true )
					{
						selectedItem = item;
						isSelectedFound = true;
						break;
					}//if

					if( _getTreeGridSelectedItem( item.Items, ref selectedItem ) == true )
					{
						isSelectedFound = true;
						break;
					}//if
				}//for
			}//if

			return isSelectedFound;
		}//_getTreeGridSelectedItem

		private TreeContainer.IItem getTreeGridSelectedItem( TreeContainer.TalvetraTreeGrid treeGrid )
		{	
			TreeContainer.IItem selectedItem = null;
			if( treeGrid != null )
			{
				_getTreeGridSelectedItem( treeGrid.Items, ref selectedItem );
			}//if

			return selectedItem;
		}//getTreeGridSelectedItem

		/// <summary>
		/// True only when the grid's selected item is a collection node whose CompleteId compares
		/// equal to the individual collection for mediaType. A selected DB node or media item gives
		/// false.
		/// </summary>
		private bool isIndividualMediaCollectionSelected( System.Collections.SortedList individualMediaCollectionNodes, TalleMex.Media.MediaTypeFlags mediaType, TreeContainer.TalvetraTreeGrid contentsGrid )
		{	
			bool isSelected = false;

			TreeContainer.IItem treeGridSelectedItem = getTreeGridSelectedItem( contentsGrid );
			if( treeGridSelectedItem is MediaCollectionTreeGridNode )
			{	
				MediaCollectionTreeGridNode selectedMediaCollectionNode = (MediaCollectionTreeGridNode)treeGridSelectedItem;
				
				MediaCollectionTreeGridNode individualMediaCollectionNode = individualMediaCollectionNodes[ mediaType ] as MediaCollectionTreeGridNode;
				if( individualMediaCollectionNode != null )
				{	
					isSelected = ( individualMediaCollectionNode.CompleteId.CompareTo( selectedMediaCollectionNode.CompleteId ) == 0 );
				}//if
			}//if

			return isSelected;
		}//isIndividualMediaCollectionSelected

		/// <summary>
		/// Each flag is computed against the tree grid that shows that media type: Pictures, Music
		/// or Video.
		/// </summary>
		private System.Collections.SortedList getUpdateContentsGridExFlags( System.Collections.SortedList individualMediaCollectionNodes )
		{	
			System.Collections.SortedList updateContentsGridExFlags = new System.Collections.SortedList();
			updateContentsGridExFlags.Add( MediaTypeFlags.Pictures, 
				isIndividualMediaCollectionSelected(individualMediaCollectionNodes, MediaTypeFlags.Pictures, talvetraTreeGridPicture ) );
			updateContentsGridExFlags.Add( MediaTypeFlags.Audio, 
				isIndividualMediaCollectionSelected(individualMediaCollectionNodes, MediaTypeFlags.Audio, talvetraTreeGridMusic ) );
			updateContentsGridExFlags.Add( MediaTypeFlags.Video, 
				isIndividualMediaCollectionSelected(individualMediaCollectionNodes, MediaTypeFlags.Video, talvetraTreeGridVideo ) );

			return updateContentsGridExFlags;
		}//getUpdateContentsGridExFlags

		/// <summary>
		/// Only top-level items are scanned, and the loop does not stop early. If several nodes
		/// hold a MediaDBFileSystemIndividual value, the last one wins.
		/// </summary>
		private TreeContainer.Item getIndividualMediaDBNode( TreeContainer.TalvetraTreeGrid contentsGrid )
		{
			TreeContainer.Item individualMediaDBNode = null;

			// Find the correct MediaDB, iterating through the nodes
			for( int i = 0; i < contentsGrid.Items.Count; ++i )
			{	
				TreeContainer.Item node = (TreeContainer.Item)contentsGrid.Items[ i ];
				if( node.Data.Value is MediaDBFileSystemIndividual )
				{	
					individualMediaDBNode = node;
				}//if
			}//for

			return individualMediaDBNode;
		}//getIndividualMediaDBNode

		/// <summary>
		/// The individual collection is taken to be the first child of the DB node. A null DB node
		/// or one with no children gives null.
		/// </summary>
		private MediaCollectionTreeGridNode getIndividualMediaCollectionNode( TreeContainer.Item individualMediaDBNode )
		{	
			MediaCollectionTreeGridNode individualMediaCollectionNode = null;

			if( individualMediaDBNode != null && individualMediaDBNode.Items.Count > 0 )
			{	
				individualMediaCollectionNode = (MediaCollectionTreeGridNode)individualMediaDBNode.Items[ 0 ];
			}//if

			return individualMediaCollectionNode;
		}//getIndividualMediaCollectionNode

		private System.Collections.SortedList getIndividualMediaDBNodes()
		{
			System.Collections.SortedList individualMediaDBNodes = new System.Collections.SortedList();
			individualMediaDBNodes.Add( MediaTypeFlags.Pictures, getIndividualMediaDBNode( talvetraTreeGridPicture ) );
			individualMediaDBNodes.Add( MediaTypeFlags.Audio, getIndividualMediaDBNode( talvetraTreeGridMusic ) );
			individualMediaDBNodes.Add( MediaTypeFlags.Video, getIndividualMediaDBNode( talvetraTreeGridVideo ) );

			return individualMediaDBNodes;
		}//getIndividualMediaDBNodes

		/// <summary>
		/// Reads the DB table from getIndividualMediaDBNodes, so that table must be built first.
		/// </summary>
		private System.Collections.SortedList getIndividualMediaCollectionNodes( System.Collections.SortedList individualMediaDBNodes )
		{
			System.Collections.SortedList individualMediaCollectionNodes = new System.Collections.SortedList();
			individualMediaCollectionNodes.Add( MediaTypeFlags.Pictures, 
				getIndividualMediaCollectionNode( (Item)individualMediaDBNodes[ MediaTypeFlags.Pictures ] ) );
			individualMediaCollectionNodes.Add( MediaTypeFlags.Audio, 
				getIndividualMediaCollectionNode( (Item)individualMediaDBNodes[ MediaTypeFlags.Audio ] ) );
			individualMediaCollectionNodes.Add( MediaTypeFlags.Video,
				getIndividualMediaCollectionNode( (Item)individualMediaDBNodes[ MediaTypeFlags.Video ] ) );
		
			return individualMediaCollectionNodes;
		}//getIndividualMediaCollectionNodes

		private void bitmapButtonAddFilesToProfile_Click(object sender, System.EventArgs e)
		{	
			// The selected explorer paths may name folders as well as files, because the paths are
			// expanded by listFiles before adding.
			string[] pathes = explorerGrid.GetSelectedItemsPath();
			addNewIndividualItems( pathes );
		}//bitmapButtonAddFilesToProfile_Click

		private void gridProfileContents_Wheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{	
			// Wheel events are forwarded to the tree grid of the media type currently selected.
			TreeContainer.TalvetraTreeGrid currentTalvetraTreeGrid = GetNeededTreeGrid( getSelectedMediaType() );
			if( currentTalvetraTreeGrid != null )
			{
				// If the MouseEventsargs are not on top of the control, just avoid
				// scrolling. This happens when the Gui is located on top of another 
				// application window.
				Point p = currentTalvetraTreeGrid.PointToClient(Cursor.Position);				
				// The event reaches the grid only when the cursor position passes this bounds
				// test.
				if( p.X >= currentTalvetraTreeGrid.Left && p.Y >= currentTalvetraTreeGrid.Top &&
					p.X <= currentTalvetraTreeGrid.Right && p.Y <= currentTalvetraTreeGrid.Bottom )
				{	
					currentTalvetraTreeGrid.Wheel( sender, e );
				}//if
			}//if
		}//gridProfileContents_Wheel

		private void fileManager1_grid_QueryDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			this.RectangleToScreen( this.Bounds );

			// Check if the cursor is inside the form.
			if( (Cursor.Position.X > this.Right) | (Cursor.Position.X < this.Left) |
				(Cursor.Position.Y > this.Bottom) | (Cursor.Position.Y < this.Top) )
			{
				// Cursor is outside the form and dehind MobileMedia2, cancel drag operation.
				e.Action = DragAction.Cancel;
			}//if
		}//fileManager1_grid_QueryDrag

		private void fileManager2_grid_QueryDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{	
			// Same bounds test as the other file manager's drag handler.
			this.RectangleToScreen( this.Bounds );

			// Check if the cursor is inside the form.
			if( (Cursor.Position.X > this.Right) | (Cursor.Position.X < this.Left) |
				(Cursor.Position.Y > this.Bottom) | (Cursor.Position.Y < this.Top) )
			{
				// Cursor is outside the form and dehind MobileMedia2, cancel drag operation.
				e.Action = DragAction.Cancel;
			}//if
		}//fileManager2_grid_QueryDrag

		public void ComputerProfileWizardClosed()
		{	
		}//ComputerProfileWizardClosed

		private void DesktopWindow_KeyDown(object sender, KeyEventArgs e)
		{	
			// F1 reaches the form even when a child control has focus, because KeyPreview is set
			// in InitializeComponent.
			if( e.KeyCode == Keys.F1 )
			{	
				// Popup content is F1
				this.OpenDocument(@"MobileMedia.chm", HelpFileNotFound );
			}//if
		}//DesktopWindow_KeyDown

		/// <summary>
		/// Single media types map to fixed indexes of imageListDefaultPreviews. All takes its image
		/// from a different list, defaultPreviewImagesForListView. The combined flags listed, and
		/// any other value, return null.
		/// </summary>
		private Image getDefaultItemImage( MediaTypeFlags mediaType )
		{	
			Image defaultImage = null;
			switch( mediaType )
			{
				case MediaTypeFlags.Audio:
					defaultImage = imageListDefaultPreviews.Images[ 0 ];
					break;
				case MediaTypeFlags.Video:
					defaultImage = imageListDefaultPreviews.Images[ 1 ];
					break;
				case MediaTypeFlags.Pictures:
					defaultImage = imageListDefaultPreviews.Images[ 2 ];
					break;
				case MediaTypeFlags.Contacts:
					defaultImage = imageListDefaultPreviews.Images[ 3 ];
					break;
				case MediaTypeFlags.All:	
					defaultImage = defaultPreviewImagesForListView.Images[2];
					break;
				case (MediaTypeFlags.Audio|MediaTypeFlags.Video):
					break;
				case (MediaTypeFlags.Audio|MediaTypeFlags.Pictures):
					break;
				case (MediaTypeFlags.Video|MediaTypeFlags.Pictures):
					break;
			}//switch
		
			return defaultImage;
		}//getDefaultItemImage

		/// <summary>
		/// Prefers a copy of the document in a subfolder named by the two-letter language code. For
		/// a Spanish UI, for example, appFolder\es\fileName is tried before falling back to
		/// appFolder\fileName. The fallback is used without checking that it exists.
		/// </summary>
		private void OpenDocument( string fileName, string errorMessage )
		{
			System.Diagnostics.Process myProcess = new System.Diagnostics.Process();	
			try
			{	
				LanguageManager languageManager = new LanguageManager();
				string nLangTag = languageManager.GetLanguage().TwoLetterISOLanguageName;

				// Get the path of the application
				string appFolderPath = PathGenerator.GetExecutableDirectory();
				string helpFilePathLang = System.IO.Path.Combine( appFolderPath, nLangTag );
				helpFilePathLang = System.IO.Path.Combine( helpFilePathLang, fileName );
				
				string helpFilePath = System.IO.Path.Combine( appFolderPath, fileName );
				if( System.IO.File.Exists( helpFilePathLang ) == true )
				{	
					myProcess.StartInfo.FileName = helpFilePathLang;
				}//if
				else
				{
					myProcess.StartInfo.FileName = helpFilePath;
				}//if
				
				// The open verb asks the shell to open the document with the program associated
				// with its file type.
				myProcess.StartInfo.Verb = "open";
				myProcess.Start();
			}//try
			catch( Win32Exception getException )
			{	
				Logger.WriteError( String.Format( "Exception occured in call OpenDocument(\"{0}\",...)\n{1}", fileName, getException.ToString() ) );		
				if( errorMessage != null )
				{
					MessageBox.Show( errorMessage, 
						ErrorMessageBoxCaption, MessageBoxButtons.OK, 
						MessageBoxIcon.Error );
				}//if
			}//catch
		}//OpenDocument

		/// <summary>
		/// Columns specific to one media type, taken from ListViewElementGenerator.
		/// </summary>
		private void setGridColumns( Grid.TalvetraGridEx grid, MediaTypeFlags mediaType )
		{
			Grid.Pair[] pairs = ListViewElementGenerator.GetColumns( mediaType );
			grid.SetColumn( pairs );
		}//setGridColumns

		/// <summary>
		/// Generic columns used when no single media type applies.
		/// </summary>
		private void setGridColumns( Grid.TalvetraGridEx grid )
		{
			Grid.Pair[] pairs = ListViewElementGenerator.GetGenericColumns();
			grid.SetColumn( pairs );					
		}//setGridColumns
			
		#region Panels Visibility
		private enum Panels
		{
			PANEL_NONE		= 0,
			PANEL_DEVICEINFO= 1,
			PANEL_CONTENTS  = 2
		}
		/// <summary>
		/// PANEL_NONE matches neither branch, so it leaves visibility unchanged. Suspending layout
		/// lets the three visibility changes cause one layout pass instead of three.
		/// </summary>
		private void ShowPanel( Panels pnl )
		{
			SuspendLayout();

			if( pnl == Panels.PANEL_DEVICEINFO )
			{
				profileContentsContainer.Visible = false;
				panelExplorer.Visible = false;
				panelDeviceInfo.Visible = true; 
			}
			else if( pnl == Panels.PANEL_CONTENTS )
			{
				profileContentsContainer.Visible = true;
				panelExplorer.Visible = true;
				panelDeviceInfo.Visible = false;
				// AutoScroll is turned off only for the contents view.
				m_Middle.AutoScroll = false;
			}//if

			ResumeLayout();
		}//ShowPanel
		#endregion

		#region Panels Positioning
		private void SizeAndPlacePanel_ContentsContainer()
		{
			if( profileContentsContainer != null )
			{
				profileContentsContainer.Location = new Point( m_Middle.PanelX, m_Middle.PanelY );
				// The container's height leaves out the explorer header. This keeps room for the
				// collapsed explorer strip at the bottom of the middle area.
				profileContentsContainer.Size = new Size( m_Middle.PanelWidth, m_Middle.PanelHeight - explorerHeader.Height );

				// The four media panels copy profileContentsContainer.Size, so they must be sized
				// after the container.
				SizeAndPlacePanel_Photos();
				SizeAndPlacePanel_Music();
				SizeAndPlacePanel_Videos();
				SizeAndPlacePanel_Contacts();
			}//if
		}//SizeAndPlacePanel_ContentsContainer
	
		private void SizeAndPlacePanel_DeviceInfo()
		{
			if( panelDeviceInfo != null)
			{
				panelDeviceInfo.Location = new Point( m_Middle.PanelX, m_Middle.PanelY );
				panelDeviceInfo.Size = new Size( m_Middle.PanelWidth, m_Middle.PanelHeight );
			
				// deviceInfo keeps its own height and only stretches to the middle area's width.
				// deviceOptions starts at a fixed y of 185, and its height is what remains below
				// deviceInfo.
				deviceInfo.Location = new Point( 0, 1 );
				deviceInfo.Size = new Size( m_Middle.PanelWidth, deviceInfo.Height );

				deviceOptions.Location = new Point( 0, 185 );
				deviceOptions.Size = new Size( m_Middle.PanelWidth, m_Middle.PanelHeight - deviceInfo.Height );

				// The scroll minimum is set only when the middle area's panel region is smaller
				// than panelDeviceInfo. Otherwise the earlier AutoScrollMinSize stays as it was.
				if( m_Middle.PanelWidth < panelDeviceInfo.Width || m_Middle.PanelHeight < panelDeviceInfo.Height)
				{
					m_Middle.AutoScrollMinSize = new Size( panelDeviceInfo.Width, panelDeviceInfo.Height );
				}//if
			}//if
		}//SizeAndPlacePanel_DeviceInfo

		/// <summary>
		/// With collapse true, only the header strip stays visible, pinned to the bottom. For
		/// example, a 600-high middle area with a 24-high header and a bottom margin of 8 gives
		/// locY 568 and height 24. Otherwise the explorer fills the whole panel region.
		/// </summary>
		private void SizeAndPlacePanel_Explorer( bool collapse )
		{
			if( panelExplorer != null )
			{
				int locX = m_Middle.PanelX;
				int width = m_Middle.PanelWidth;
				int locY = m_Middle.PanelY;
				int height = m_Middle.PanelHeight;

				if( collapse == true )
				{
					locY = m_Middle.Height - explorerHeader.Height - m_Middle.MarginBottom;
					height = explorerHeader.Height;
				}//if

				panelExplorer.Location = new Point( locX, locY );
				panelExplorer.Size = new Size( width, height );
		
				SizeAndPlacePanel_Panel2();
				// Invalidate followed by Update repaints the contents container right away instead
				// of waiting for the next paint message.
				profileContentsContainer.Invalidate();
				profileContentsContainer.Update();
			}//if
		}//SizeAndPlacePanel_Explorer

		private void SizeAndPlacePanel_Panel2()
		{
			// A 10-pixel splitter sits at the left edge, and fileManager2 fills the rest. A
			// 600-wide panel2, for example, puts fileManager2 at x 10 with width 590.
			panel2.Location = new Point( 0, 0 );
			panel2.Size = new Size( m_Middle.PanelWidth, m_Middle.PanelHeight ); 

			int sendToSplitterWidth = 10;
			fileManager2.Location = new Point( sendToSplitterWidth, 0 );
			fileManager2.Size = new Size( panel2.Width - sendToSplitterWidth, panel2.Height );

			talvetraSplitter2.Location = new Point( 0, 0 );
			talvetraSplitter2.Size = new Size( sendToSplitterWidth, panel2.Height );
		}//SizeAndPlacePanel_Panel2

		private void SizeAndPlacePanel_Photos()
		{
			// The tree grid takes the left 258 pixels. The panel docks its children once, when its
			// layout resumes, so the splitter follows the tree at that width and the file manager
			// fills the rest.
			int explorerXoffset = 258;

			panelPicture.SuspendLayout();
			panelPicture.Location = new Point( 0, 0 );
			panelPicture.Size = profileContentsContainer.Size;

			fileManagerPicture.Location = new Point( explorerXoffset, 0 );
			fileManagerPicture.Size = new Size( profileContentsContainer.Size.Width - explorerXoffset, profileContentsContainer.Size.Width  );

			talvetraSplitterPicture.Location = new Point( explorerXoffset, 0 );
			talvetraSplitterPicture.Size = new Size( 10, profileContentsContainer.Size.Height );
			
			talvetraTreeGridPicture.Location = new Point( 0, 0 );
			talvetraTreeGridPicture.Size = new Size( explorerXoffset, profileContentsContainer.Size.Height );
			panelPicture.ResumeLayout();
		}//SizeAndPlacePanel_Photos

		/// <summary>
		/// Same layout as the photos panel, for music. With an 800-wide container the file manager
		/// starts at x 258 and is 542 wide.
		/// </summary>
		private void SizeAndPlacePanel_Music()
		{
			int explorerXoffset = 258;

			panelMusic.SuspendLayout();
			panelMusic.Location = new Point( 0, 0 );
			panelMusic.Size = profileContentsContainer.Size;

			fileManagerMusic.Location = new Point( explorerXoffset, 0 );
			fileManagerMusic.Size = new Size( profileContentsContainer.Size.Width - explorerXoffset, profileContentsContainer.Size.Width );

			talvetraSplitterMusic.Location = new Point( explorerXoffset, 0 );
			talvetraSplitterMusic.Size = new Size( 10, profileContentsContainer.Size.Height );
			
			talvetraTreeGridMusic.Location = new Point( 0, 0 );
			talvetraTreeGridMusic.Size = new Size( explorerXoffset, profileContentsContainer.Size.Height );
			panelMusic.ResumeLayout();
		}//SizeAndPlacePanel_Music

		/// <summary>
		/// Same layout as the photos panel, for video.
		/// </summary>
		private void SizeAndPlacePanel_Videos()
		{
			int explorerXoffset = 258;

			panelVideo.SuspendLayout();
			panelVideo.Location = new Point( 0, 0 );
			panelVideo.Size = profileContentsContainer.Size;

			fileManagerVideo.Location = new Point( explorerXoffset, 0 );
			fileManagerVideo.Size = new Size( profileContentsContainer.Size.Width - explorerXoffset, 
				profileContentsContainer.Size.Width  );

			talvetraSplitterVideo.Location = new Point( explorerXoffset, 0 );
			talvetraSplitterVideo.Size = new Size( 10, profileContentsContainer.Size.Height );
			
			talvetraTreeGridVideo.Location = new Point( 0, 0 );
			talvetraTreeGridVideo.Size = new Size( explorerXoffset, profileContentsContainer.Size.Height );
			panelVideo.ResumeLayout();
		}//SizeAndPlacePanel_Videos

		/// <summary>
		/// Same layout as the photos panel, for contacts.
		/// </summary>
		private void SizeAndPlacePanel_Contacts()
		{
			int explorerXoffset = 258;

			panelContact.SuspendLayout();
			panelContact.Location = new Point( 0, 0 );
			panelContact.Size = profileContentsContainer.Size;

			fileManagerContact.Location = new Point( explorerXoffset, 0 );
			fileManagerContact.Size = new Size( profileContentsContainer.Size.Width - explorerXoffset, 
				profileContentsContainer.Size.Width  );

			talvetraSplitterContact.Location = new Point( explorerXoffset, 0 );
			talvetraSplitterContact.Size = new Size( 10, profileContentsContainer.Size.Height );
			
			talvetraTreeGridContact.Location = new Point( 0, 0 );
			talvetraTreeGridContact.Size = new Size( explorerXoffset, profileContentsContainer.Size.Height );
			panelContact.ResumeLayout();
		}//SizeAndPlacePanel_Contacts
		#endregion

		#region Window Resizing
		/// <summary>
		/// The explorer is placed before the contents container, and the device info panel last.
		/// _collapsed carries the explorer's current collapse state into every resize.
		/// </summary>
		private void ResizeWindow()
		{	
			SuspendLayout();
			if( m_TopMid != null )
			{
				//adapt the toolbar to the size of the window
				if ( WindowState == System.Windows.Forms.FormWindowState.Maximized)
				{
					// The toolbar strip is told whether the form is maximized, so it can adapt to
					// the window size.
					m_TopMid.SetMaximizedState( true );
				}
				else
				{
					m_TopMid.SetMaximizedState( false );
				}//if
			}//if

			SizeAndPlacePanel_Explorer( _collapsed );
			SizeAndPlacePanel_ContentsContainer();
			SizeAndPlacePanel_DeviceInfo();
			ResumeLayout();
		}//ResizeWindow

		/// <summary>
		/// Must see an activation before a deactivation: the value restored on deactivation is the
		/// one saved on the last activation. SystemInformation.DragFullWindows is a system-wide
		/// setting, so turning it off affects every window while this form is active.
		/// </summary>
		private void OnNcActivate( bool bActive )
		{
			if( bActive )
			{
				// remember whether window dragging is disabled and disable it
				_dragWindowsEnabled = SystemInformation.DragFullWindows;
				SetDragFullWindows( false );
			}
			else 
			{
				// reset the original drag windows setting, if necessary
				SetDragFullWindows( _dragWindowsEnabled );
			}//if
		}//OnNcActivate

		/****************************** EVENTS OVERRIDES **************************************/
		protected override void OnSizeChanged(EventArgs e)
		{
			// The base call runs first so SizeChanged subscribers run before the panels are laid
			// out again.
			base.OnSizeChanged( e );
			ResizeWindow();
		}//OnSizeChanged
		/****************************** END EVENTS OVERRIDES **********************************/	

		/*************************** STATIC TOOLS **********************************/
		
		// Sets the window animation.
		private void SetDragFullWindows( bool bSet )
		{
			// The second argument, 1 or 0, switches full-window dragging on or off through
			// SystemParametersInfo.
			SystemParametersInfo( SPI_SETDRAGFULLWINDOWS, bSet? 1 : 0, null, 1 );
		}//SetDragFullWindows

		/// <summary>
		/// Limits maximizing to the working area, which leaves out the taskbar, plus one frame
		/// border on each side. For example, a 1920x1040 working area with 4-pixel borders gives a
		/// maximum of 1928x1048.
		/// </summary>
		private void SetMaximumSize()
		{
			// Get only the visible port in which the window were going to be maximized
			Size clientSize = SystemInformation.WorkingArea.Size;
			
			// Add the border Dimensions to avoid that the border of the window is not drawn
			clientSize.Width = clientSize.Width + ( 2 * SystemInformation.FrameBorderSize.Width );
			clientSize.Height = clientSize.Height + ( 2 * SystemInformation.FrameBorderSize.Height );

			// Set the window maximum size
			this.MaximumSize = clientSize;
		}//SetMaximumSize
		/*************************** END STATIC TOOLS ******************************/

		private delegate void OnDeviceConnectedOrDisconnectedNonBlockedDelegate(
			Exception error, DeviceType deviceType, 
			System.Collections.ArrayList connectedDevices, 
			System.Collections.ArrayList disconnectedDevices );

		private delegate void InitializationCompleteDelegate();


		private delegate void AddItemDelegate( object profile );
		private delegate void SetItemPropDelegate( int itemIndex, int subItemIndex, string newValue );
		private delegate void RemoveItemDelegate( int index );
		
		private delegate void SetGridElementImageDelegate( int index, Image image );
		private delegate void UploadDeviceClientDelegate( DeviceIdGeneric deviceID );
		private delegate void UpdateGridElementDelegate( Grid.TalvetraGridEx grid, int itemIndex, MediaCollectionItem item, Image defaultImage );
		private delegate void ChangePanelVisibilityDelegate( System.Windows.Forms.Panel panel, bool visible );
		#endregion

		/// <summary>
		/// KeyPreview routes key presses to the form before the focused control, which
		/// DesktopWindow_KeyDown relies on for F1.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(800, 640);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.KeyPreview = true;
			this.Name = "DesktopWindow";
			this.Text = "Mobile Media";
		}
	}//DesktopWindowSkinned
	
	#region Global Util
	public class GlobalUtil
	{	
		public static string GetMyMusic()
		{
			return System.Environment.GetFolderPath( Environment.SpecialFolder.MyMusic );
		}//GetMyMusic

		public static string GetMyPicture()
		{
			return System.Environment.GetFolderPath( Environment.SpecialFolder.MyPictures );
		}//GetMyPicture

		/// <summary>
		/// The video folder is taken to be a sibling of the user's music folder. The text after the
		/// last backslash is replaced, so a path ending in \Music becomes one ending in \Videos.
		/// </summary>
		public static string GetMyVideo()
		{
			// The Environment.SpecialFolder.CommonVideos enumeration is not defined in this's framework version
			string strMyMusic = System.Environment.GetFolderPath( Environment.SpecialFolder.MyMusic );
			string strMyVideo = strMyMusic.Substring( 0, strMyMusic.LastIndexOf("\\") ) + "\\Videos";
			
			return strMyVideo;
		}//GetMyVideo

		/// <summary>
		/// Returns sPath unchanged when the dialog is cancelled. An empty sPath leaves the dialog's
		/// starting folder at its default.
		/// </summary>
		public static string BrowseFolder( string sPath, string sDescription )
		{
			FolderBrowserDialog dlgFolder = new FolderBrowserDialog();
			dlgFolder.ShowNewFolderButton = false;
			if (sPath != "") { dlgFolder.SelectedPath = sPath; }
			dlgFolder.Description = sDescription;
			if ( dlgFolder.ShowDialog() == DialogResult.OK )
			{
				sPath = dlgFolder.SelectedPath;
			}
			dlgFolder.Dispose();
			return sPath;
		}

		/// <summary>
		/// A save dialog for playlist files, with the .wpl filter selected first. It defaults to
		/// Playlist1.wpl when sPath is empty. On cancel, or when an empty file name comes back, the
		/// incoming sPath is returned.
		/// </summary>
		public static string BrowseFile(string sPath, string sDescription)
		{
			SaveFileDialog saveFileDlg = new SaveFileDialog();
			saveFileDlg.Title = sDescription;
			saveFileDlg.Filter = "wpl files (*.wpl)|*.wpl|All files (*.*)|*.*" ;
			saveFileDlg.FilterIndex = 1 ;
			saveFileDlg.RestoreDirectory = true ;
			saveFileDlg.DefaultExt = "wpl";
			if (sPath != "") { saveFileDlg.FileName = sPath; } else {saveFileDlg.FileName="Playlist1.wpl"; }
			saveFileDlg.CreatePrompt = false;
			saveFileDlg.OverwritePrompt = true;


			if ( saveFileDlg.ShowDialog() == DialogResult.OK && saveFileDlg.FileName != "" )
			{
				sPath = saveFileDlg.FileName;
			}
			saveFileDlg.Dispose();
			return sPath;
		}
	}//GlobalUtil
	#endregion
}

namespace TalleMex.Engine.EngineParts.Commands
{
	public class CommandSetSelectedMediaType : CommandGeneric
	{
		private MediaTypeFlags groupMediaType;

		public CommandSetSelectedMediaType( MediaTypeFlags _groupMediaType )
		{
			groupMediaType = _groupMediaType;
		}//CommandSetSelectedMediaType

		/// <summary>
		/// The result is true exactly when DesktopWindow.Instance is not null. It is stored in the
		/// inherited result field and returned unboxed, and the engine argument is not read.
		/// </summary>
		public override bool doAction( AppEngine engine )
		{	
			SlingShotGUI.DesktopWindow desktopWindow = SlingShotGUI.DesktopWindow.Instance;
			if( desktopWindow != null )
			{
				result = true;
			}
			else
			{
				result = false;
			}//if

			return (bool)result;
		}//doAction
	}//CommandSetSelectedMediaType
}
