/*
 * Runs the desktop window's panel behaviour: dragging the borderless form with the mouse,
 * restoring it on a custom activation message, sliding the explorer panel, and showing one content
 * panel per media type. Audio, contacts, pictures and video each map to their own tree grid,
 * contents grid and file manager through parallel lookup methods, which return null for any other
 * value. Tree grid nodes are filled lazily from AppEngine on selection or expansion, with check
 * states taken from the active profile's preferences. A check change is pushed down to descendants
 * and up to ancestors, updating the preference collection and the profile's counts and sizes, and
 * the handlers that start such changes then save the active profile. Selecting a node fills the
 * contents grid while pumping messages, and a generation counter abandons a fill that a newer
 * selection has replaced.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using VelraLor.Buttons;
using VelraLor.LabelsEx;
using TalleMex.Engine;
using FileBrowser;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Media;
using Container;
using ExplorerPanel;
using Grid;
using TreeContainer;
using TalleMex.Media.MediaDBs;
using TalleMex;
using TalleMex.Util;
using FileManager;
using SlingShot;

namespace SlingShotGUI
{
	public partial class DesktopWindow : System.Windows.Forms.Form
	{
		#region mouseMoveEvents

		/// <summary>
		/// A mousePosition.X of -1 means no drag is in progress; mouseUp sets it. The form moves by
		/// the cursor's offset from the press point. For example, pressed at (10,10) and now at
		/// (15,8) in client coordinates gives Left += 5 and Top -= 2. Because the form moves with
		/// the cursor, later events stay relative to the press point.
		/// </summary>
		private void mouseMove(object sender, MouseEventArgs e)
		{
			if (this.mousePosition.X != -1 )
			{
				int LeftCorrect = e.X - this.mousePosition.X;
				int TopCorrect  = e.Y - this.mousePosition.Y;

				this.Left += LeftCorrect;
				this.Top  += TopCorrect;
			}
		}

		/// <summary>
		/// Recording the press point in client coordinates starts a drag that mouseMove follows.
		/// </summary>
		private void mouseDown(object sender, MouseEventArgs e)
		{
			this.mousePosition.X = e.X ;
			this.mousePosition.Y = e.Y ;
		}

		private void mouseUp(object sender, MouseEventArgs e)
		{			
			// Only X is reset, because X alone marks the drag state; the stale Y is never read
			// while X is -1.
			this.mousePosition.X = -1;
		}

		#endregion

		/// <summary>
		/// Function which catches wnd proc messages sent to the Form and handle them
		/// </summary>
		/// <param name="m"></param>
		protected override void DefWndProc(ref System.Windows.Forms.Message m)
		{
			// The application's activation message restores a minimized window and brings it
			// forward. Every other message goes to the base class so default processing still
			// happens.
			if (m.Msg == (long)SlingShot.Program.ActivateSlingshotDesktopMessage)
			{
				if( this.WindowState == FormWindowState.Minimized )
				{
					this.Show();
					this.WindowState = FormWindowState.Normal;												
				}
				this.Activate();
				this.Focus();			                    
			}			
			else
				base.DefWndProc (ref m);
		}		

		/// <summary>
		/// Function which hides/shows the panel 
		/// </summary>
		/// <param name="collapse"></param>
		private void collapseExplorerPanel(bool collapse)
		{
			// The file browser control is created only on the first expansion; clearing
			// firstExpand stops it from being created again.
			if( this.firstExpand && collapse == false )
			{
                this.firstExpand = false;
                this.initializeFileBrowserCtrl();
            }            
            // When collapsed only the header shows at the bottom edge; when expanded the whole
            // panel sits one pixel above it. For example, with Height 600, header 30 and panel
            // 400, collapsed Y is 570 and expanded Y is 199.
            this.panelExplorer.Location = new Point(this.panelExplorer.Location.X, collapse ? this.Height - this.explorerHeader.Height : this.Height - this.panelExplorer.Height - 1);            
        }				

		/// <summary>
		/// Function which is called when the State property of the ExplorerPanel is changed <br/>
		/// This will make visible or unvisible the container if the profile
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CheckedChanged (object sender, EventArgs e)
		{
			// The header stays disabled while the switch runs and is enabled again at the end of
			// the method.
			this.explorerHeader.Enabled = false;
			// The explorer and the profile contents are never shown together.
			this.profileContentsContainer.Visible = !this.explorerHeader.ExplorerVisible;
				
            if(this.explorerHeader.ExplorerVisible == true)
            {
				 this.mediaSelector.SelectMediaType(MediaTypeFlags.none, false);				
            }
            this.collapseExplorerPanel(!this.explorerHeader.ExplorerVisible);
            
            if( this.explorerHeader.ExplorerVisible == true )
            {
	            if(this.fileBrowserCtrl != null && this.fileBrowserCtrl.SelectedItem != null)
	            {	            	
		            // The path shown is that of the item already selected in the file browser, if
		            // any.
		            this.labelNavigationInfo.Text = " " + this.fileBrowserCtrl.SelectedItem.Path;
		        }
            }
            else
            {
	            // When the explorer closes and a profile is selected, the profile's media type is
	            // selected again, falling back to Pictures when the profile gives none.
	            if (this.profileSelector.SelectedIndex != -1 )
	            {
	            	MediaTypeFlags mediaType =  this.getSelectedMediaTypeByActiveProfile();
	            	if( mediaType == MediaTypeFlags.none )
	            	{
	            		this.mediaSelector.SelectMediaType(MediaTypeFlags.Pictures);
	            	} 
	            	else 
	            	{
	            		this.mediaSelector.SelectMediaType(mediaType);
					}		
	            }	            	
	        }	        
	        this.explorerHeader.Enabled = true;
		}        

		/// <summary>
		/// Function which hides all panels 
		/// </summary>
		private void HideAllPanels()
		{
			this.panelMusic.Visible = false;
			this.panelPicture.Visible = false;
			this.panelVideo.Visible = false;
			this.panelContact.Visible = false;
		}
		
		/// <summary>
		/// Only the four media types have panels; any other value, including combined flags, does
		/// nothing. The change is queued with BeginInvoke, so it runs later on the panel's UI
		/// thread rather than inside this call.
		/// </summary>
		private void ShowNeededPanel(MediaTypeFlags mediaType, bool visible)
		{
			Panel panelToDisplay = null;
			if(mediaType == MediaTypeFlags.Audio)
			{
				panelToDisplay = this.panelMusic;
			}			
			else if(mediaType == MediaTypeFlags.Contacts)
			{
				panelToDisplay = this.panelContact;
			}
			else if(mediaType == MediaTypeFlags.Pictures)
			{
				panelToDisplay = this.panelPicture;
			}
			else if(mediaType == MediaTypeFlags.Video)
			{
				panelToDisplay = this.panelVideo;
			}

			Panel p = panelToDisplay;
			if (p != null) 
			{
				p.BeginInvoke(new ChangePanelVisibilityDelegate(this.ChangePanelVisibility), new object[]{ panelToDisplay, visible });
			}
		}
		
		
		private void ChangePanelVisibility(Panel panel, bool visible)
		{
			// Invalidate followed by Update forces the panel to repaint at once instead of waiting
			// for the next paint cycle.
			panel.Visible = visible;
			panel.Invalidate();
			panel.Update();
		}

		/// <summary>
		/// These flags mark each panel's content as stale; UpdateNeededPanels refills a panel only
		/// when its flag is set.
		/// </summary>
		private void SetUpdateStateForAllPanels(bool state)
		{
			this.needUpdateContactPanel = state;
			this.needUpdateMusicPanel = state;
			this.needUpdatePicturePanel = state;
			this.needUpdateVideoPanel = state;	
		}
		
		/// <summary>
		/// At most one branch matches, because type is compared for equality. That panel's content
		/// is rebuilt once and its flag is cleared, so later switches to the same type reuse the
		/// filled content.
		/// </summary>
		private void UpdateNeededPanels(MediaTypeFlags type)
		{
			if(this.needUpdateContactPanel == true && type == MediaTypeFlags.Contacts)
			{
                this.fillContent(type);
                this.needUpdateContactPanel = false;
            }
            
			if(this.needUpdateMusicPanel == true && type == MediaTypeFlags.Audio)
			{
                this.fillContent(type);
                this.needUpdateMusicPanel = false;
            }
			
			if(this.needUpdatePicturePanel == true && type == MediaTypeFlags.Pictures)
			{
                this.fillContent(type);                
                this.needUpdatePicturePanel = false;
            }
			
			if(this.needUpdateVideoPanel == true && type == MediaTypeFlags.Video)
			{
                this.fillContent(type);
                this.needUpdateVideoPanel = false;
            }
		}

		/// <summary>
		/// The three lookup methods compare for equality. Any other value, such as none or a
		/// combination like Audio|Video, yields null, and every caller checks for that.
		/// </summary>
		private TalvetraTreeGrid GetNeededTreeGrid(MediaTypeFlags mediaType)
		{
			if(mediaType == MediaTypeFlags.Audio)
			{
				return this.talvetraTreeGridMusic;
			}			
			else if(mediaType == MediaTypeFlags.Contacts)
			{
				return this.talvetraTreeGridContact;
			}
			else if(mediaType == MediaTypeFlags.Pictures)
			{
				return this.talvetraTreeGridPicture;
			}
			else if(mediaType == MediaTypeFlags.Video)
			{
				return this.talvetraTreeGridVideo;
			}
			return null;
		}
		
		private TalvetraGridEx GetNeededGridEx(MediaTypeFlags mediaType)
		{
			if(mediaType == MediaTypeFlags.Audio)
			{
				return this.gridProfileMusic;
			}			
			else if(mediaType == MediaTypeFlags.Contacts)
			{
				return this.gridProfileContact;
			}
			else if(mediaType == MediaTypeFlags.Pictures)
			{
				return this.gridProfilePicture;
			}
			else if(mediaType == MediaTypeFlags.Video)
			{
				return this.gridProfileVideo;
			}
			return null;
		}
		
		private FileManager.FileManager GetNeededFileManager(MediaTypeFlags mediaType)
		{
			if(mediaType == MediaTypeFlags.Audio)
			{
				return this.fileManagerMusic;
			}			
			else if(mediaType == MediaTypeFlags.Contacts)
			{
				return this.fileManagerContact;
			}
			else if(mediaType == MediaTypeFlags.Pictures)
			{
				return this.fileManagerPicture;
			}
			else if(mediaType == MediaTypeFlags.Video)
			{
				return this.fileManagerVideo;
			}
			return null;
		}
		
		/// <summary>
		/// Grid columns are set whenever a grid exists. The tree is filled only when both the
		/// active profile's media DBs and its preferences are loaded.
		/// </summary>
		private void fillContent(MediaTypeFlags type)
		{
			TalvetraGridEx gridEx = this.GetNeededGridEx(type);
			if(gridEx != null)
			{				
				this.setGridColumns(gridEx, type);				
			}			
			
			if(this.activeProfileComputerMediaDBs != null && this.activeProfilePreferences != null) 
			{
				TalvetraTreeGrid treeGrid = this.GetNeededTreeGrid(type);
				if(treeGrid != null)
				{
					this.fillProfileContentsTreeGrid(treeGrid, this.activeProfileComputerMediaDBs, this.activeProfilePreferences.dbPrefs, type);
				}
			}
		}		

		private void fillProfileContentsTreeGrid(TalvetraTreeGrid talvetraTreeGrid, MediaDBCollection mediaDBCollection, SortedList dbPreferences, MediaTypeFlags mediaType)
		{
			// The grid is cleared first so that refilling it does not duplicate nodes.
			talvetraTreeGrid.Clear();
			//add first level DB
			if( mediaDBCollection != null)
			{
				ArrayList itemsToAdd = new ArrayList();
				foreach (MediaDBGeneric db in mediaDBCollection.MediaDBs)
				{
					// do not add db which does not have media type
					MediaTypeFlags dbSupportedMediaTypes = db.getSupportedMediaTypes();
					// A DB is kept when any of its supported types overlaps the requested type.
					// For example, a DB supporting Audio|Video is listed for Video, but not for
					// Pictures.
					if ( ((int)(dbSupportedMediaTypes & mediaType)) != 0 ) 
					{						 
						Item treeGridDBNode = new Item();
						treeGridDBNode.Data.Value = db;
						treeGridDBNode.Data.Text = NameTranslator.translateIndividualName(db.displayName);						
						treeGridDBNode.Data.ExpandedVisible = true;

						if ( dbPreferences != null ) 
						{
							// DB preferences are keyed by DB ID; a DB without an entry keeps the
							// node's default check state.
							MediaDBPref db_pref = dbPreferences[db.ID] as MediaDBPref;
							if ( db_pref != null ) 
							{
								treeGridDBNode.Data.State = db_pref.GetCheckState( mediaType );
							}
						}
						itemsToAdd.Add( treeGridDBNode );
					}
				}
				talvetraTreeGrid.Add( itemsToAdd );
			}
			
			if ( talvetraTreeGrid.Items.Count > 0 ) 
			{
				// The first DB is selected whenever the grid has any nodes.
				talvetraTreeGrid.Items[0].Data.IsSelected = true;
			}
		}

		/// <summary>
		/// Adds child collections first, then media items, each filtered by overlap with mediaType.
		/// When prefCollection is null, the new children keep default states, and the parent is
		/// neither reconciled nor saved.
		/// </summary>
		private void fillProfileContentsTreeGridItem(IItem treeGridNode, ArrayList mediaCollections, SortedList mediaItems , PrefCollection prefCollection, MediaTypeFlags mediaType)
		{
			#region add medias to treeNode
			if( mediaCollections != null)
			{
				foreach( MediaCollection mc in mediaCollections )
				{	
					//add only collections with selected media type
					if ( ((int)mediaType & (int)mc.mediaType) != 0)
					{
						MediaCollectionTreeGridNode newNode = new MediaCollectionTreeGridNode(mc); 
						newNode.Data.Text = NameTranslator.translateIndividualName(mc.displayName);		
						if ( prefCollection != null && newNode.CompleteId != null ) 
						{
							// List preferences are keyed by the node's CompleteId; a node without
							// a CompleteId or without an entry keeps its default state.
							MediaListPref prefList = prefCollection.listPrefs[newNode.CompleteId] as MediaListPref;
							if ( prefList != null ) 
							{
								newNode.Data.State = prefList.GetCheckState( mediaType );
							}
						}
						treeGridNode.Add(newNode);
					}					
				}
			}

			if ( mediaItems != null ) 
			{
				foreach( MediaCollectionItem mci in mediaItems.Values )
				{
					//add only items with selected media type
					if ( mci.MediaProps != null && ( (int)mci.MediaProps.MediaType & (int)mediaType) != 0 ) 
					{					
						MediaItemTreeGridNode newNode = new MediaItemTreeGridNode(mci, treeGridNode as MediaCollectionTreeGridNode);
						if ( prefCollection != null && newNode.CompleteId != null ) 
						{
							MediaItemPref prefItem = prefCollection.itemPrefs[newNode.CompleteId] as MediaItemPref;
							if ( prefItem != null )
							{
								// A stored item choice gives only Checked or Unchecked, never
								// Indeterminate.
								newNode.Data.State = prefItem.userChoice == UserChoice.selectedToSync ? CheckState.Checked : CheckState.Unchecked;
							}
						}
						treeGridNode.Add(newNode);
					}
				}
			}
			
			// Once children exist, the parent's state is recomputed from them. If it differs from
			// the stored state, the preferences change and the active profile is saved right away.
			if ( prefCollection != null && this.checkUserPreferences( treeGridNode, prefCollection, mediaType ) ) 
			{
				Exception ex = null;
				AppEngine.instance.saveActiveProfile(ref ex, false);
				this.checkError(ex);
			}
			#endregion
		}

		/// <summary>
		/// Returns true only when the node's state actually changed. A collection node updates its
		/// list preference and then its ancestors; a DB node updates only its DB preference.
		/// </summary>
		private bool checkUserPreferences( IItem treeGridNode, PrefCollection prefCollection, MediaTypeFlags mediaType ) 
		{
			bool result = false;
			CheckState treeGridNodeNewState = this.GetNeededTreeGridNodeState( treeGridNode );
			if ( treeGridNodeNewState != treeGridNode.Data.State ) 
			{
				treeGridNode.Data.State = treeGridNodeNewState;
				
				MediaCollectionTreeGridNode nodeList = treeGridNode as MediaCollectionTreeGridNode;
				if ( nodeList != null ) 
				{
					prefCollection.updateListCheckState( nodeList.CompleteId, treeGridNodeNewState, mediaType );
					this.updateUserPreferencesUp( nodeList, prefCollection, mediaType );
				}
				else
				{
					MediaDBGeneric nodeDB = treeGridNode.Data.Value as MediaDBGeneric;
					if ( nodeDB != null )
					{
						prefCollection.updateDBCheckState( nodeDB.ID, treeGridNodeNewState, mediaType );
					}
				}
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// Incremented on each selection. Because the fill loop pumps messages, this handler can
		/// run again before the loop ends; a changed value tells the older run to stop.
		/// </summary>
		private int selectChangedGeneration;

		private void talvetraTreeGrid_SelectChanged(object sender, ChangedEventArgs args)
		{
			int generation = ++this.selectChangedGeneration;
			MediaTypeFlags mediaType = this.getSelectedMediaType();
			//stop loading media items for grid
			this.stopLoadingImagesForProfilesGrid();
			
			TalvetraTreeGrid treeGrid = this.GetNeededTreeGrid(mediaType);
			TalvetraGridEx gridEx = this.GetNeededGridEx(mediaType);			
			if(gridEx != null)
			{
				// After the grid is cleared, a full collection runs, pending finalizers are
				// awaited and a second collection runs, so objects released by finalizers are
				// reclaimed as well.
				gridEx.DeleteAll();
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();

				//update the columns of the grid according to selected media type
				this.setGridColumns(gridEx, mediaType);
				
				MediaCollectionTreeGridNode node = args.Item as MediaCollectionTreeGridNode;
				if( node != null )
				{					
					// A collection's children are loaded from AppEngine the first time it is
					// selected, using the active profile's preferences.
					if ( node.Items.Count == 0 )
					{							
						MediaCollection mediaCollection = (MediaCollection) node.Data.Value; 			
						Exception ex = null;
						
						ArrayList mediaCollections = AppEngine.instance.listMediaCollections(ref ex, false, mediaCollection);
						this.checkError(ex);
					
						ex = null;
						SortedList mediaItems = AppEngine.instance.listMediaItems(ref ex, false, mediaCollection);
						this.checkError(ex);
						
						this.fillProfileContentsTreeGridItem( node, mediaCollections, mediaItems, this.activeProfilePreferences, mediaType);
					}
					
					// Only direct item children become grid rows; subcollection nodes fail the
					// cast and are skipped.
					if ( node.Items.Count != 0 )
					{
						gridEx.SuspendLayout();
						for(int i = 0; i < node.Items.Count; i++)
						{
							MediaItemTreeGridNode itemNode = node.Items[i] as MediaItemTreeGridNode;
							if( itemNode != null )
							{
								MediaCollectionItem item = (MediaCollectionItem) itemNode.Data.Value;
								if ( item.MediaProps != null && ( ( int) item.MediaProps.MediaType & ( int) mediaType ) != 0 ) 
								{
									Image image = this.getDefaultItemImage(item.MediaProps.MediaType);
									ListViewElementGenerator.MediaItemListViewElement element = ListViewElementGenerator.GetListViewElement( item, image );
									if(element != null)
									{
										element.Node = itemNode;
										gridEx.AddItem(element);
									}
								}
							}
							// Pumping messages keeps the window responsive during a long fill but
							// can start a new selection. If that happens, this run restores layout
							// and returns without loading images, leaving the newer run in charge.
							Application.DoEvents();
							Application.DoEvents();
							if ( generation != this.selectChangedGeneration )
							{
								gridEx.ResumeLayout();
								return;
							}
						}
						gridEx.ResumeLayout();
						Application.DoEvents();
					}
				}
				else
				{
					// Selecting a single media item shows just that item in the grid and selects
					// its row.
					MediaItemTreeGridNode itemNode = args.Item as MediaItemTreeGridNode;
					if( itemNode != null )
					{
						MediaCollectionItem item = (MediaCollectionItem) itemNode.Data.Value;
						//add only items with selected media type
						if ( item.MediaProps != null && ( (int)item.MediaProps.MediaType & (int)mediaType) != 0 ) 
						{				
							Image image = this.getDefaultItemImage(item.MediaProps.MediaType);
							ListViewElementGenerator.MediaItemListViewElement element = ListViewElementGenerator.GetListViewElement( item, image );
							if(element != null)
							{
								element.Node = itemNode;
								gridEx.AddItem(element);
							}
						}
						gridEx.SelectFirstRow();
					}	
				}
			}
			//load media items for profile contents grid
			this.loadImagesForProfilesGrid();
		}
		
		/// <summary>
		/// Indeterminate children count as neither checked nor unchecked. For example, two checked
		/// and one unchecked gives Indeterminate, and three checked gives Checked. With no
		/// children, 0 equals the count of 0, so the result is Unchecked.
		/// </summary>
		CheckState GetNeededTreeGridNodeState( IItem item ) 
		{	
			int checkedCount = 0;
			int notCheckedCount = 0;
			for (int i = 0; i < item.Items.Count; i++) 
			{
				if ( item.Items[i].Data.State == CheckState.Checked )
				{
					checkedCount++;
				}
				else if ( item.Items[i].Data.State == CheckState.Unchecked )
				{
					notCheckedCount++;
				}
			}
			
			CheckState result;
			if ( notCheckedCount == item.Items.Count ) 
			{
				result = CheckState.Unchecked;
			}					
			else if ( checkedCount == item.Items.Count )
			{
				result = CheckState.Checked;
			}
			else 
			{
				result = CheckState.Indeterminate;
			}
			return result;
		}

		/// <summary>
		/// Walks from the item's parent to the root. Each ancestor's state is recomputed from its
		/// children and stored as a list or DB preference, so the parent is always settled before
		/// its own parent is computed.
		/// </summary>
		private void updateUserPreferencesUp( IItem item, PrefCollection prefCollection, MediaTypeFlags mediaType ) 
		{
			if ( item.Parent != null ) 
			{
				item.Parent.Data.State = this.GetNeededTreeGridNodeState( item.Parent );
				
				MediaCollectionTreeGridNode nodeList = item.Parent as MediaCollectionTreeGridNode;
				if ( nodeList != null ) 
				{
					prefCollection.updateListCheckState( nodeList.CompleteId, nodeList.Data.State, mediaType );
				}
				else
				{
					MediaDBGeneric nodeDB = item.Parent.Data.Value as MediaDBGeneric;
					if ( nodeDB != null )
					{
						prefCollection.updateDBCheckState( nodeDB.ID, item.Parent.Data.State, mediaType );
					}
				}
				this.updateUserPreferencesUp( item.Parent, prefCollection, mediaType );
			} 
		}

		/// <summary>
		/// Adds to or subtracts from the active profile's totals for the item's type. Contacts
		/// change only a count, Indeterminate changes nothing, and other types are ignored. The
		/// caller runs it only when the state differs from the stored choice, so each change is
		/// counted once.
		/// </summary>
		private void updateProfileInfo(MediaCollectionItem mediaItem, CheckState checkState, double sizeMB) 
		{
			switch(mediaItem.MediaProps.MediaType ) 
			{
				case MediaTypeFlags.Audio: 
				{
					if ( checkState == CheckState.Checked ) 
					{
						this.activeProfileInfo.MusicCount++;
						this.activeProfileInfo.MusicSizeMB += sizeMB;
	                }				
					else if ( checkState == CheckState.Unchecked ) 
					{
						this.activeProfileInfo.MusicCount--;
						this.activeProfileInfo.MusicSizeMB -= sizeMB;
					}
					break;
                }
				case MediaTypeFlags.Video: 
				{
					if ( checkState == CheckState.Checked ) 
					{
						this.activeProfileInfo.VideoCount++;
						this.activeProfileInfo.VideoSizeMB += sizeMB;
					}
					else if ( checkState == CheckState.Unchecked ) 
					{
						this.activeProfileInfo.VideoCount--;
						this.activeProfileInfo.VideoSizeMB -= sizeMB;
					}
					break;
				}
				case MediaTypeFlags.Pictures: 
				{
					if ( checkState == CheckState.Checked ) 
					{
						this.activeProfileInfo.PhotosCount++;
						this.activeProfileInfo.PhotosSizeMB += sizeMB;
					}
					else if ( checkState == CheckState.Unchecked ) 
					{
						this.activeProfileInfo.PhotosCount--;
						this.activeProfileInfo.PhotosSizeMB -= sizeMB;
					}
					break;
				}
				case MediaTypeFlags.Contacts: 
				{
					if ( checkState == CheckState.Checked ) 
					{
						this.activeProfileInfo.ContactsCount++;
					}
					else if ( checkState == CheckState.Unchecked ) 
					{
						this.activeProfileInfo.ContactsCount--;
					}
					break;
				}
			}
		}
		
		private void updateProfileInfo(MediaItemTreeGridNode itemNode)
		{
			this.updateProfileInfo( (MediaCollectionItem)itemNode.Data.Value, itemNode.Data.State, itemNode.SizeMB);
		}
		
		/// <summary>
		/// For a media item, the stored choice (Unchecked when missing) is compared with the node's
		/// state; on a difference the totals are updated and a new preference is stored, replacing
		/// the old one when addItemPref refuses a duplicate. A collection or DB node stores its own
		/// state, loads missing children, copies its state to each child and recurses.
		/// </summary>
		private void updateUserPreferencesDown(IItem item, PrefCollection prefCollection, MediaTypeFlags mediaType)
		{
			MediaItemTreeGridNode itemNode = item as MediaItemTreeGridNode;
			if ( itemNode != null ) 
			{
				CheckState oldState = CheckState.Unchecked;
				MediaItemPref itemPref = prefCollection.itemPrefs[itemNode.CompleteId] as MediaItemPref;
				if( itemPref != null && itemPref.userChoice == UserChoice.selectedToSync)
				{
					oldState = CheckState.Checked;
				}
				
				if(itemNode.Data.State != oldState)
				{
					UserChoice userChoice = (itemNode.Data.State == CheckState.Checked ) ? UserChoice.selectedToSync : UserChoice.notSelectedToSync;
					MediaTypeFlags flags =  (itemNode.Data.Value as MediaCollectionItem).MediaProps.MediaType;
					long size = itemNode.Size;
					
					this.updateProfileInfo(itemNode);
					
					MediaItemPref p = new MediaItemPref(itemNode.CompleteId, userChoice, flags, size);
					if(!prefCollection.addItemPref(p))
					{
						prefCollection.itemPrefs[itemNode.CompleteId] = p;
						return;
					}	
				}
			} 
			else 
			{
				MediaCollectionTreeGridNode hierarchyNode = item as MediaCollectionTreeGridNode;
				if (hierarchyNode != null ) 
				{
					prefCollection.updateListCheckState( hierarchyNode.CompleteId, hierarchyNode.Data.State, mediaType );
					if ( hierarchyNode.Items.Count == 0 )
					{
						Exception ex = null;
						ArrayList mediaCollections = AppEngine.instance.listMediaCollections(ref ex, false, (MediaCollection)hierarchyNode.Data.Value);
						this.checkError(ex);
						ex = null;
						
						SortedList mediaItems = AppEngine.instance.listMediaItems(ref ex, false, (MediaCollection)hierarchyNode.Data.Value);
						this.checkError(ex);
						// Children load without preferences because their states are overwritten
						// from the parent right after.
						this.fillProfileContentsTreeGridItem(hierarchyNode, mediaCollections, mediaItems, null, mediaType);
					}
					for ( int i = 0; i < hierarchyNode.Items.Count; i++ ) 
					{
						IItem newItem = hierarchyNode.Items[i];
						newItem.Data.State = hierarchyNode.Data.State;
						this.updateUserPreferencesDown( newItem, prefCollection, mediaType );
                        // The media buttons refresh after each child, so totals update while a
                        // large subtree is processed.
                        this.updateMediaButtonsInfo(this.activeProfileInfo);
                    }
				} 
				else 
				{
					MediaDBGeneric nodeDB = item.Data.Value as MediaDBGeneric;
					if ( nodeDB != null )
					{
						prefCollection.updateDBCheckState( nodeDB.ID, item.Data.State, mediaType );
						if ( item.Items.Count == 0 )
						{
							Exception ex = null;
							ArrayList mediaCollections = AppEngine.instance.listMediaCollections(ref ex, false, nodeDB);

							this.checkError(ex);
							this.fillProfileContentsTreeGridItem(item, mediaCollections, null, null, mediaType);

						}
						// DB nodes load only collections, since items hang below collections.
						for ( int i = 0; i < item.Items.Count; i++ ) 
						{
							IItem newItem = item.Items[i];
							newItem.Data.State = item.Data.State;
							this.updateUserPreferencesDown( newItem, prefCollection, mediaType );
						}
					}				
				}
			}
		}
		
		/// <summary>
		/// The subtree is updated first, then the ancestors, which recompute from children whose
		/// states are already final.
		/// </summary>
		private void updateUserPreferences( IItem item, PrefCollection prefCollection, MediaTypeFlags mediaType ) 
		{
			this.updateUserPreferencesDown( item, prefCollection, mediaType );			
            this.updateUserPreferencesUp(item, prefCollection, mediaType);

		}

		/// <summary>
		/// Each check change updates preferences and totals, then saves the active profile,
		/// reporting any error through checkError.
		/// </summary>
		private void talvetraTreeGrid_CheckedChanged(object sender, ChangedEventArgs args)
		{
			this.updateUserPreferences( args.Item, this.activeProfilePreferences, this.getSelectedMediaType() );    
			this.updateMediaButtonsInfo(this.activeProfileInfo);
			Exception ex = null;
			AppEngine.instance.saveActiveProfile(ref ex, false);
			checkError(ex);
		}

		private void talvetraTreeGrid_ExpandedChanged(object sender, ChangedEventArgs args)
		{
			// Children are loaded only on the first expansion. DB nodes receive collections;
			// collection nodes receive collections and items.
			if ( args.Item.Items.Count == 0 )
			{
				TalvetraTreeGrid treeGrid = this.GetNeededTreeGrid(this.getSelectedMediaType());
				MediaDBGeneric itemDB = args.Item.Data.Value as MediaDBGeneric;
				if ( itemDB != null ) 
				{
					Exception ex = null;
					ArrayList mediaCollections = AppEngine.instance.listMediaCollections(ref ex, false, itemDB);
					this.checkError(ex);
					this.fillProfileContentsTreeGridItem(args.Item, mediaCollections, null, this.activeProfilePreferences, this.getSelectedMediaType());
					if(treeGrid != null)
					{
						treeGrid.UpdateItems();
					}
				} 
				else 
				{
					MediaCollection itemMediaCollection = args.Item.Data.Value as MediaCollection;
					if ( itemMediaCollection != null ) 
					{
						Exception ex = null;
						ArrayList mediaCollections = AppEngine.instance.listMediaCollections(ref ex, false, itemMediaCollection);
						this.checkError(ex);
						ex = null;
						SortedList mediaItems = AppEngine.instance.listMediaItems(ref ex, false, itemMediaCollection);
						this.checkError(ex);

						this.fillProfileContentsTreeGridItem(args.Item, mediaCollections, mediaItems, this.activeProfilePreferences, this.getSelectedMediaType());
						if(treeGrid != null)
						{
							treeGrid.UpdateItems();
						}
					}
				}
			}
		}
		
		private void fileManager1_Leave(object sender, EventArgs e)
		{
			MediaTypeFlags mediaType =  this.getSelectedMediaType();			
			FileManager.FileManager fileManager = this.GetNeededFileManager(mediaType);
			if(fileManager != null)
			{
				// Leaving the file manager disables both buttons until a grid selection enables
				// them again.
				fileManager.AddButtonEnabled = false;
				fileManager.DeleteButtonEnabled = false;
			}
		}
		
		/// <summary>
		/// Add is enabled when any selected row is not checked, and Delete when any is checked. For
		/// example, 5 selected with 2 checked enables both, and all 5 checked enables only Delete.
		/// Rows without a node count as not checked.
		/// </summary>
		private void setFileManagerButtonsEnabled(TalvetraGridEx contentsGrid, FileManager.FileManager fileManager)
		{
			int checkedCount = 0;
			for(int i = 0; i < contentsGrid.SelectedIndexs.Count; i++)
			{				
				int index = contentsGrid.SelectedIndexs[i];
				ListViewElementGenerator.MediaItemListViewElement element = (ListViewElementGenerator.MediaItemListViewElement)contentsGrid.GetItem(index);
				if( element.Node != null && element.Node.Data.State == CheckState.Checked )
				{
					checkedCount++;
				}	
			}
			
			fileManager.AddButtonEnabled = ( contentsGrid.SelectedIndexs.Count - checkedCount ) > 0;
			fileManager.DeleteButtonEnabled = checkedCount > 0;
		}

		private void explorerGrid_SelectedIndexChanged(object sender, EventArgs e)
		{
			MediaTypeFlags mediaType =  this.getSelectedMediaType();			
			TalvetraGridEx contentsGrid = this.GetNeededGridEx(mediaType);
			FileManager.FileManager fileManager = this.GetNeededFileManager(mediaType);			
			
			if(contentsGrid != null && fileManager != null )
			{					
				this.setFileManagerButtonsEnabled(contentsGrid, fileManager);
			}
		}

		/// <summary>
		/// Only selected rows in oldCheckState are switched, and each one's subtree preferences are
		/// updated. The rows come from one collection node's children and so share ancestors, which
		/// is why one upward pass from the first changed row covers all of them.
		/// </summary>
		private void changeUserPreferences(TalvetraGridEx contentsGrid, FileManager.FileManager fileManager, PrefCollection prefCollection, MediaTypeFlags mediaType, CheckState oldCheckState, CheckState newCheckState)
		{
			IItem firstItem = null;			
			for(int i = 0; i < contentsGrid.SelectedIndexs.Count; i++)
			{
				int index = contentsGrid.SelectedIndexs[i];
				ListViewElementGenerator.MediaItemListViewElement element = (ListViewElementGenerator.MediaItemListViewElement)contentsGrid.GetItem(index);
				if( element.Node != null && element.Node.Data.State == oldCheckState)
				{
					if(firstItem == null)
					{
						firstItem = element.Node;
					}
					element.Node.Data.State = newCheckState;
                    this.updateUserPreferencesDown(element.Node,prefCollection, mediaType );										
				}
			}
			
			if( firstItem != null )
			{
				this.updateUserPreferencesUp( firstItem, prefCollection, mediaType );
			}							
		}
		
		private void fileManagerAddOrDeleteClick( CheckState oldCheckState, CheckState newCheckState )
		{
			MediaTypeFlags mediaType =  this.getSelectedMediaType();			
			FileManager.FileManager fileManager = this.GetNeededFileManager(mediaType);
			TalvetraGridEx contentsGrid = this.GetNeededGridEx(mediaType);
			if(fileManager != null && contentsGrid != null)
			{				
				// Both buttons are disabled while preferences change, then enabled again from the
				// new grid states.
				fileManager.AddButtonEnabled = false;
				fileManager.DeleteButtonEnabled = false;
								
				this.changeUserPreferences(contentsGrid, fileManager, this.activeProfilePreferences, mediaType ,oldCheckState, newCheckState);
				
				this.updateMediaButtonsInfo(this.activeProfileInfo);
				
				Exception ex = null;
				AppEngine.instance.saveActiveProfile(ref ex, false);
				checkError(ex);
				contentsGrid.Focus();		
				this.setFileManagerButtonsEnabled(contentsGrid, fileManager);
			}
		}
		
		private void fileManager1_AddClick(object sender, EventArgs e)
		{
			// Add marks unchecked selected rows for sync.
			this.fileManagerAddOrDeleteClick(CheckState.Unchecked, CheckState.Checked);
		}		

		private void fileManager1_DeleteClick(object sender, EventArgs e)
		{
			// Delete removes checked selected rows from sync.
			this.fileManagerAddOrDeleteClick(CheckState.Checked, CheckState.Unchecked);
		}		
		
		/// <summary>
		/// All panels are hidden, and the current selection's panel is refilled if it is stale.
		/// That panel is shown, and image loading restarted, only when mediaType matches the
		/// current selection; otherwise the call only hides panels.
		/// </summary>
		private void mediaRadioButtonChecked(MediaTypeFlags mediaType)
		{
			this.HideAllPanels();
			MediaTypeFlags selectedMediaType = this.getSelectedMediaType();			
			this.UpdateNeededPanels(selectedMediaType);

			if(selectedMediaType == mediaType)
			{
				this.ShowNeededPanel(selectedMediaType, true);
				//stop media items loading for grid
				this.stopLoadingImagesForProfilesGrid();				
				this.loadImagesForProfilesGrid();
			}
		}		
	}
}
