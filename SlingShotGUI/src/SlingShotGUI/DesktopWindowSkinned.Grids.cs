using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using TalleMex.Media;
using TalleMex.Media.MediaDBs;
using TalleMex.Media.Pathes;
using TalleMex.Media.MediaLocations;
using TalleMex.DeviceManager;
using TalleMex.Util;
using BrandingConfig;

using SlingShotGUI.Tools.Scale9;

namespace SlingShotGUI
{
	public partial class DesktopWindowSkinned : Scale9Form
	{
		#region Profiles Grid

		#region Contents Generation

		private int selectChangedGeneration;

		/// <summary>
		/// method for filling the profile contents grid
		/// </summary>
		/// <param name="sender">not used</param>
		/// <param name="args">used for getting the selected node</param>
		private void talvetraTreeGrid_SelectChanged(object sender, TreeContainer.ChangedEventArgs args)
		{
			int generation = ++this.selectChangedGeneration;
			MediaTypeFlags selectedMediaType = getSelectedMediaType();
			// The image thread reads this same grid, so it is stopped before the grid is emptied
			// and refilled.
			stopLoadingImagesForProfilesGrid();
			GetNeededTreeGrid(selectedMediaType);
			Grid.TalvetraGridEx talvetraGridEx = GetNeededGridEx(selectedMediaType);
			if (talvetraGridEx != null)
			{
				talvetraGridEx.DeleteAll();
				// clean the memory
				System.GC.Collect();
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect();

				setGridColumns(talvetraGridEx, selectedMediaType);

				MediaCollectionTreeGridNode item = args.Item as MediaCollectionTreeGridNode;
				if (item != null)
				{
					// Children are only loaded the first time; once a node has children they are
					// reused.
					if (item.Items.Count == 0)
					{
						// there are no child nodes
						// if it's not physical the next lines will execute 2 times
						MediaCollection collection = (MediaCollection)item.Data.Value;

						Exception error = null;
						ArrayList mediaCollection = TalleMex.Engine.AppEngine.instance.listMediaCollections(ref error, false, collection);
						checkError(error);
						error = null;
						SortedList items = TalleMex.Engine.AppEngine.instance.listMediaItems(ref error, false, collection);
						checkError(error);

						fillProfileContentsTreeGridItem(item, mediaCollection, items, activeProfilePreferences, selectedMediaType);
					}
					// This is checked again because the fill above may have added children.
					if (item.Items.Count != 0)
					{
						talvetraGridEx.SuspendLayout();
						for (int i = 0; i < item.Items.Count; i++)
						{
							MediaItemTreeGridNode itemNode = item.Items[i] as MediaItemTreeGridNode;
							if (itemNode != null)
							{
								MediaCollectionItem collectionItem = (MediaCollectionItem)itemNode.Data.Value;
								if (collectionItem.MediaProps != null
									&& (collectionItem.MediaProps.MediaType & selectedMediaType) != 0)
								{
									Image image = getDefaultItemImage(collectionItem.MediaProps.MediaType);
									ListViewElementGenerator.MediaItemListViewElement listViewElement = ListViewElementGenerator.GetListViewElement(collectionItem, image);
									if (listViewElement != null)
									{
										// to be functional with the listViewElement
										listViewElement.Node = itemNode;

										talvetraGridEx.AddItem(listViewElement);
									}
								}
							}
							// Keeps the window responsive while a large collection is added one
							// row at a time.
							Application.DoEvents();
							Application.DoEvents();
							if ( generation != this.selectChangedGeneration )
							{
								talvetraGridEx.ResumeLayout();
								return;
							}
						}
						talvetraGridEx.ResumeLayout();
						Application.DoEvents();
					}
				}
				else
				{
					MediaItemTreeGridNode itemNode = args.Item as MediaItemTreeGridNode;
					if (itemNode != null)
					{
						MediaCollectionItem collectionItem = (MediaCollectionItem)itemNode.Data.Value;
						if (collectionItem.MediaProps != null
							&& (collectionItem.MediaProps.MediaType & selectedMediaType) != 0)
						{
							Image image = getDefaultItemImage(collectionItem.MediaProps.MediaType);
							ListViewElementGenerator.MediaItemListViewElement listViewElement = ListViewElementGenerator.GetListViewElement(collectionItem, image);
							if (listViewElement != null)
							{
								// to be functional with the listViewElement
								listViewElement.Node = itemNode;
								
								talvetraGridEx.AddItem(listViewElement);
							}
						}
						// normally this line shouldn't execute
						talvetraGridEx.SelectFirstRow();
					}

				}
			}

			// Restarted even when no grid was found; the thread then finds no grid and ends.
			loadImagesForProfilesGrid();

		}

		#endregion

		#region Profiles Grid Checkbox Handling

		#region Actual Checkbox Handling

		/// <summary>
		/// A parent is Checked only when every child is Checked and Unchecked only when every child
		/// is Unchecked; any mix, or any Indeterminate child, gives Indeterminate. With no children
		/// both counts equal zero, so the result is Unchecked.
		/// </summary>
		private CheckState GetNeededTreeGridNodeState(TreeContainer.IItem item)
		{
			int isCheckedCount = 0;
			int isNotCheckedCount = 0;
			
			for (int i = 0; i < item.Items.Count; i++)
			{
				// now we need to do all the children checked to have this parent Checked, I know some of you would prefer 70%
				// but you just don't understand the big picture
				// who cares anyway
				// it's it as easy to write one line here as it is a hard line to explain the reason

				if (item.Items[i].Data.State == CheckState.Checked)
				{
					isCheckedCount++;
				}
				else if (item.Items[i].Data.State == CheckState.Unchecked)
				{
					isNotCheckedCount++;
				}
			}

			CheckState state;

			// This test comes first, so a node with no children is reported Unchecked and never
			// Checked.
			if (isNotCheckedCount == item.Items.Count)
			{
				state = CheckState.Unchecked;
			}
			else
			{
				if (isCheckedCount == item.Items.Count)
				{
					state = CheckState.Checked;
				}
				else
				{
					state = CheckState.Indeterminate;
				}
			}
			return state;

		}

		/// <summary>
		/// first propagate the event to the parent, and then updates the user preferences
		/// </summary>
		/// <param name="prefCollection">the preferences collection to be updated</param>
		/// <param name="item">the item that has to be updated</param>
		private void updateUserPreferencesUp(TreeContainer.IItem item, TalleMex.Engine.DeviceProfiles.Preferences.PrefCollection prefCollection, MediaTypeFlags mediaType)
		{
			// only the visible parents have to be updated, the other parents have to be kept the same
			if (item.Parent != null)
			{
				

				// The parent's state has to be set before it is written to the preferences below,
				// otherwise the stored state would lag one change behind the tree.
				item.Parent.Data.State = GetNeededTreeGridNodeState(item.Parent);

				// update the collection's info
				MediaCollectionTreeGridNode collectionItem = item.Parent as MediaCollectionTreeGridNode;
				if (collectionItem != null)
				{
					prefCollection.updateListCheckState(collectionItem.CompleteId, collectionItem.Data.State, mediaType);
				}
				else
				{
					// update the db's info
					MediaDBGeneric dbItem = item.Parent.Data.Value as MediaDBGeneric;
					if (dbItem != null)
					{
						prefCollection.updateDBCheckState(dbItem.ID, item.Parent.Data.State, mediaType);
					}
				}

				// now call the function recursively
				updateUserPreferencesUp(item.Parent, prefCollection, mediaType);
			}
		}
		
		// these are used for updating the infos
		private void updateProfileInfo(MediaCollectionItem mediaItem, CheckState checkState, double sizeMB)
		{
			switch (mediaItem.MediaProps.MediaType)
			{
				case MediaTypeFlags.Audio:
					if (checkState == CheckState.Checked)
					{
						activeProfileInfo.MusicCount++;
						activeProfileInfo.MusicSizeMB += sizeMB;
						return;
					}
					if (checkState == CheckState.Unchecked)
					{
						activeProfileInfo.MusicCount--;
						activeProfileInfo.MusicSizeMB -= sizeMB;
						return;
					}
					break;
				case MediaTypeFlags.Video:
					if (checkState == CheckState.Checked)
					{
						activeProfileInfo.VideoCount++;
						activeProfileInfo.VideoSizeMB += sizeMB;
						return;
					}
					if (checkState == CheckState.Unchecked)
					{
						activeProfileInfo.VideoCount--;
						activeProfileInfo.VideoSizeMB -= sizeMB;
						return;
					}
					break;
				case MediaTypeFlags.Pictures:
					if (checkState == CheckState.Checked)
					{
						activeProfileInfo.PhotosCount++;
						activeProfileInfo.PhotosSizeMB += sizeMB;
						return;
					}
					if (checkState == CheckState.Unchecked)
					{
						activeProfileInfo.PhotosCount--;
						activeProfileInfo.PhotosSizeMB -= sizeMB;
						return;
					}
					break;
				case MediaTypeFlags.Contacts:
					if (checkState == CheckState.Checked)
					{
						activeProfileInfo.ContactsCount++;
						return;
					}
					if (checkState == CheckState.Unchecked)
					{
						activeProfileInfo.ContactsCount--;
						return;
					}
					break;
			}
		}
		// alias
		private void updateProfileInfo(MediaItemTreeGridNode itemNode)
		{
			updateProfileInfo((MediaCollectionItem)itemNode.Data.Value, itemNode.Data.State, itemNode.SizeMB);
		}

		/// <summary>
		/// first update the user preferences and then propagate the event to the child(ren)
		/// </summary>
		/// <param name="prefCollection">the preferences collection to be updated</param>
		/// <param name="item">the item that has to be updated</param>
		private void updateUserPreferencesDown(TreeContainer.IItem item, TalleMex.Engine.DeviceProfiles.Preferences.PrefCollection prefCollection, MediaTypeFlags mediaType)
		{
			MediaItemTreeGridNode itemNode = item as MediaItemTreeGridNode;
			if (itemNode != null)
			{
				// With no stored preference the item counts as Unchecked, so an unchecked item
				// without a preference is left alone and the totals do not change.
				CheckState currentState = CheckState.Unchecked;
				TalleMex.Engine.DeviceProfiles.Preferences.MediaItemPref itemPref = prefCollection.itemPrefs[itemNode.CompleteId] as TalleMex.Engine.DeviceProfiles.Preferences.MediaItemPref;
				if (itemPref != null)
				{
					if (itemPref.userChoice == UserChoice.selectedToSync)
					{
						currentState = CheckState.Checked;
					}
					else
					{
						currentState = CheckState.Unchecked;
					}
				}

				// The counts and sizes are only adjusted when the node state differs from the
				// stored choice; this keeps a repeated call on the same item from counting it
				// twice.
				if (itemNode.Data.State != currentState)
				{
					UserChoice userChoice;
					if (itemNode.Data.State == CheckState.Checked)
					{
						userChoice = UserChoice.selectedToSync;
					}
					else
					{
						userChoice = UserChoice.notSelectedToSync;
					}

					MediaTypeFlags itemMediaType = ((MediaCollectionItem)itemNode.Data.Value).MediaProps.MediaType;
					long itemSize = itemNode.Size;
					// This runs before the preference is replaced, and it adds or subtracts
					// according to the node's new state.
					updateProfileInfo(itemNode);

					// initialize the current preference
					TalleMex.Engine.DeviceProfiles.Preferences.MediaItemPref newItemPref = new TalleMex.Engine.DeviceProfiles.Preferences.MediaItemPref(
																							itemNode.CompleteId,
																							userChoice,
																							itemMediaType,
																							itemSize
																				);

					// if there is already an element with the specified key, don't add the new element, but overwrite the existing one
					if (!prefCollection.addItemPref(newItemPref))
					{
						prefCollection.itemPrefs[itemNode.CompleteId] = newItemPref;
					}

				}
				return;
			}
			MediaCollectionTreeGridNode collectionItem = item as MediaCollectionTreeGridNode;
			if (collectionItem != null)
			{
				prefCollection.updateListCheckState(collectionItem.CompleteId, collectionItem.Data.State, mediaType);

				// to be able to select all the items, even if they are not in the profile yet
				if (collectionItem.Items.Count == 0)
				{
					// there are no child nodes
					// if it's not physical the next lines will execute 2 times

					Exception error = null;
					ArrayList mediaCollection = TalleMex.Engine.AppEngine.instance.listMediaCollections(ref error, false, (MediaCollection)collectionItem.Data.Value);
					checkError(error);
					error = null;
					SortedList items = TalleMex.Engine.AppEngine.instance.listMediaItems(ref error, false, (MediaCollection)collectionItem.Data.Value);
					checkError(error);

					fillProfileContentsTreeGridItem(collectionItem, mediaCollection, items, null, mediaType);
				}

				for (int i = 0; i < collectionItem.Items.Count; i++)
				{
					TreeContainer.IItem child = collectionItem.Items[i];
					// A child takes the parent's state before it recurses, because the item branch
					// compares that state with its stored choice.
					child.Data.State = collectionItem.Data.State;
					updateUserPreferencesDown(child, prefCollection, mediaType);
					updateMediaButtonsInfo(activeProfileInfo);
				}
				return;
			}
			MediaDBGeneric dbItem = item.Data.Value as MediaDBGeneric;
			if (dbItem != null)
			{
				prefCollection.updateDBCheckState(dbItem.ID, item.Data.State, mediaType);

				// to be able to select all the items, even if they are not in the profile yet
				if (item.Items.Count == 0)
				{
					Exception error;
					// if there are no child nodes
					// if it's not physical the next lines will execute 2 times
					error = null;
					ArrayList mediaCollection = TalleMex.Engine.AppEngine.instance.listMediaCollections(ref error, false, dbItem);
					checkError(error);
					
					fillProfileContentsTreeGridItem(item, mediaCollection, null, null, mediaType);
				}
				for (int i = 0; i < item.Items.Count; i++)
				{
					TreeContainer.IItem child = item.Items[i];
					child.Data.State = item.Data.State;
					updateUserPreferencesDown(child, prefCollection, mediaType);
				}
			}

			return;
		}

		/// <summary>
		/// in this method we have to propagate the event up and down
		/// </summary>
		/// <param name="item">the item whose check state changed</param>
		/// <param name="prefCollection">the preferences collection to be updated</param>
		/// <param name="mediaType">the currently selected media type</param>
		private void updateUserPreferences(TreeContainer.IItem item, TalleMex.Engine.DeviceProfiles.Preferences.PrefCollection prefCollection, MediaTypeFlags mediaType)
		{
			// update the user preferences of the item and of it's children/subchildren
			updateUserPreferencesDown(item, prefCollection, mediaType);

			// update the user preferences of it's parent
			updateUserPreferencesUp(item, prefCollection, mediaType); 
		}	

		#endregion

		#region Profiles Grid Checkbox Handling - Events Handling

		/// <summary>
		/// Every checkbox change saves the active profile at once, so the stored profile follows
		/// the grid.
		/// </summary>
		private void talvetraTreeGrid_CheckedChanged(object sender, TreeContainer.ChangedEventArgs args)
		{
			updateUserPreferences(args.Item, activeProfilePreferences, getSelectedMediaType());
			updateMediaButtonsInfo(activeProfileInfo);
			// save the changes
			Exception error = null;
			TalleMex.Engine.AppEngine.instance.saveActiveProfile(ref error, false);
			checkError(error);
		}

		#endregion

		// this is used to generate the expanded contents
		private void talvetraTreeGrid_ExpandedChanged(object sender, TreeContainer.ChangedEventArgs args)
		{
			// only for collections and databases have to be updated the expanded nodes 
			if (args.Item.Items.Count == 0)
			{
				TreeContainer.TalvetraTreeGrid tree = this.GetNeededTreeGrid(getSelectedMediaType());

				// there are no child nodes
				MediaDBGeneric db = args.Item.Data.Value as MediaDBGeneric;
				if (db != null)
				{
					Exception error = null;
					ArrayList mediaCollection = TalleMex.Engine.AppEngine.instance.listMediaCollections(ref error, false, db);
					checkError(error);
					
					fillProfileContentsTreeGridItem(args.Item, mediaCollection, null, activeProfilePreferences, getSelectedMediaType());

					if (tree != null)
					{
						tree.UpdateItems();
					}
				}
				else
				{
					MediaCollection collection = args.Item.Data.Value as MediaCollection;
					if (collection != null)
					{
						Exception error = null;
						ArrayList mediaCollection = TalleMex.Engine.AppEngine.instance.listMediaCollections(ref error, false, collection);
						checkError(error);
						error = null;
						SortedList items = TalleMex.Engine.AppEngine.instance.listMediaItems(ref error, false, collection);
						checkError(error);

						fillProfileContentsTreeGridItem(args.Item, mediaCollection, items, activeProfilePreferences, getSelectedMediaType());

						if (tree != null)
						{
							tree.UpdateItems();
						}
					}
				}
			}
		}
		#endregion

		#endregion

		#region File Manager

		#region Events Handling

		private void fileManager1_Leave(object sender, EventArgs e)
		{
			MediaTypeFlags selectedMediaType = getSelectedMediaType();
			FileManager.FileManager fileManager = GetNeededFileManager(selectedMediaType);
			
			if (fileManager != null)
			{
				fileManager.AddButtonEnabled = false;
				fileManager.DeleteButtonEnabled = false;
			}
		}
		private void setFileManagerButtonsEnabled(Grid.TalvetraGridEx contentsGrid, FileManager.FileManager fileManager)
		{
			// Despite its name, this counts the selected items that are already Checked, that is,
			// already in the profile. Add is enabled when some selected item is not yet Checked,
			// Delete when some is.
			int selectedInactiveElementsCount = 0;
			for (int i = 0; i < contentsGrid.SelectedIndexs.Count; i++)
			{
				int selectedIndex = contentsGrid.SelectedIndexs[i];
				ListViewElementGenerator.MediaItemListViewElement item = (ListViewElementGenerator.MediaItemListViewElement)contentsGrid.GetItem(selectedIndex);
				if (item.Node != null
					&& item.Node.Data.State == CheckState.Checked)
				{
					selectedInactiveElementsCount++;
				}
			}
			fileManager.AddButtonEnabled = ((contentsGrid.SelectedIndexs.Count - selectedInactiveElementsCount) > 0);
			fileManager.DeleteButtonEnabled = (selectedInactiveElementsCount > 0);
		}
		private void explorerGrid_SelectedIndexChanged(object sender, EventArgs e)
		{
			MediaTypeFlags selectedMediaType = getSelectedMediaType();
			Grid.TalvetraGridEx contentsGrid = GetNeededGridEx(selectedMediaType);
			FileManager.FileManager fileManager = GetNeededFileManager(selectedMediaType);

			if (contentsGrid != null && fileManager != null)
			{
				setFileManagerButtonsEnabled(contentsGrid, fileManager);
			}
		}

		/// <summary>
		/// add or delete button update user preferences by setting the state propriety
		/// </summary>
		/// <param name="contentsGrid"></param>
		/// <param name="prefCollection"></param>
		/// <param name="mediaType"></param>
		/// <param name="oldCheckState"></param>
		/// <param name="newCheckState"></param>
		private void changeUserPreferences(Grid.TalvetraGridEx contentsGrid, FileManager.FileManager fileManager, TalleMex.Engine.DeviceProfiles.Preferences.PrefCollection prefCollection, MediaTypeFlags mediaType, CheckState oldCheckState, CheckState newCheckState)
		{
			// Only the first changed node is walked up. This covers parents correctly when all the
			// changed nodes share one parent, as rows of a single grid do.
			TreeContainer.IItem selectedItem = null;
			for (int i = 0; i < contentsGrid.SelectedIndexs.Count; i++)
			{
				int selectedIndex = contentsGrid.SelectedIndexs[i];
				ListViewElementGenerator.MediaItemListViewElement item = (ListViewElementGenerator.MediaItemListViewElement)contentsGrid.GetItem(selectedIndex);
				// Rows whose node is not in oldCheckState are skipped, so Add never touches items
				// that are already included.
				if (item.Node != null
					&& item.Node.Data.State == oldCheckState)
				{
					if (selectedItem == null)
					{
						selectedItem = item.Node;
					}
					item.Node.Data.State = newCheckState;
					updateUserPreferencesDown(item.Node, prefCollection, mediaType);
				}
			}
			if (selectedItem != null)
			{
				updateUserPreferencesUp(selectedItem, prefCollection, mediaType);
			}
		}

		private void fileManagerAddOrDeleteClick(CheckState oldCheckState, CheckState newCheckState)
		{
			MediaTypeFlags selectedMediaType = getSelectedMediaType();
			FileManager.FileManager fileManager = GetNeededFileManager(selectedMediaType);
			Grid.TalvetraGridEx contentsGrid = GetNeededGridEx(selectedMediaType);
			if (fileManager != null && contentsGrid != null)
			{
				fileManager.AddButtonEnabled = false;
				fileManager.DeleteButtonEnabled = false;
				changeUserPreferences(contentsGrid, fileManager, activeProfilePreferences, selectedMediaType, oldCheckState, newCheckState);
				updateMediaButtonsInfo(activeProfileInfo);
				// save the changes
				Exception error = null;
				TalleMex.Engine.AppEngine.instance.saveActiveProfile(ref error, false);
				checkError(error);
				// Focus goes back to the grid and the buttons are recomputed from the new states,
				// since both buttons were disabled above.
				contentsGrid.Focus();
				setFileManagerButtonsEnabled(contentsGrid, fileManager);
			}
		}

		private void fileManager1_AddClick(object sender, System.EventArgs e)
		{
			fileManagerAddOrDeleteClick(CheckState.Unchecked, CheckState.Checked);
		}

		private void fileManager1_DeleteClick(object sender, System.EventArgs e)
		{
			fileManagerAddOrDeleteClick(CheckState.Checked, CheckState.Unchecked);
		}

		#endregion
		
		#endregion
		
		#region Common Code for Panels Visibility

		private void mediaRadioButtonChecked(MediaTypeFlags mediaType)
		{
			// hide all panels and then show only the current one
			HideAllPanels();

			MediaTypeFlags selectedMediaType = getSelectedMediaType();

			// update the panels in order to show the updated profile
			UpdateNeededPanels(selectedMediaType);

			// The panel is only shown, and its previews reloaded, when the type is still the
			// selected one; otherwise every panel stays hidden.
			if (selectedMediaType == mediaType)
			{
				ShowNeededPanel(selectedMediaType, true);
				// if the needed panel is visible, then update the preview images
				stopLoadingImagesForProfilesGrid();
				loadImagesForProfilesGrid();
			}
		}

		#endregion

		#region Profiles Grid Image Refreshing

		/// <summary>
		/// Callers stop the earlier thread first, because only the latest thread is kept in this
		/// field.
		/// </summary>
		private void loadImagesForProfilesGrid()
		{
			updateLoopProfilesGridThread = new Thread(new ThreadStart(_loadImagesForProfilesGrid));
			updateLoopProfilesGridThread.Name = "Load Images For Profiles Grid";
			updateLoopProfilesGridThread.Start();
		}
		/// <summary>
		/// Join waits until the aborted thread has really ended, so it cannot go on touching the
		/// grid after this returns.
		/// </summary>
		private void stopLoadingImagesForProfilesGrid()
		{
			if (updateLoopProfilesGridThread != null)
			{
				updateLoopProfilesGridThread.Abort();
				updateLoopProfilesGridThread.Join();
			}
		}
		/// <summary>
		/// the thread that adds image previews to the current profile contents grid
		/// </summary>
		private void _loadImagesForProfilesGrid()
		{
			/*
			 * there is no use to check if the elements aren't already updated because they are different 
			 * for each profile (the idea is that the thread stops when we switch profile)
			*/
			MediaTypeFlags mediaType = getSelectedMediaType();
			Grid.TalvetraGridEx grid = GetNeededGridEx(mediaType);
			if (grid != null)
			{
				// The loop runs off the UI thread, so grid changes go through the Invoke helper.
				// IsUpdated lets a restarted thread skip rows that already have a preview.
				for (int i = 0; i < grid.GetItemCount(); i++)
				{
					ListViewElementGenerator.MediaItemListViewElement item = (ListViewElementGenerator.MediaItemListViewElement)grid.GetItem(i);
					if (!item.IsUpdated)
					{
						MediaManager.loadProps(item.Item);
						if (mediaType != MediaTypeFlags.none)
						{
							string fullPath = item.FullPath;
							ImageGetter imageGetter = new ImageGetter(mediaType);
							Image image = imageGetter.GetImage(fullPath);
							updateGridElementInvoke(grid, i, ((MediaCollectionItem)item.Item), image);

							item.IsUpdated = true;
						}
					}
				}
			}
		}

		#endregion

		#region Explorer Grid Image Refreshing

		/// <summary>
		/// start a thread which will load the elements of the corresponding files from a specified file browser's path
		/// </summary>
		private void loadImagesForExplorerGrid()
		{
			updateLoopExplorerGridThread = new Thread(new ThreadStart(_loadImagesForExplorerGrid));
			updateLoopExplorerGridThread.Name = "Load Images For Explorer Grid";
			updateLoopExplorerGridThread.Start();
		}
		private void stopLoadingImagesForExplorerGrid()
		{
			if (updateLoopExplorerGridThread != null)
			{
				updateLoopExplorerGridThread.Abort();
				updateLoopExplorerGridThread.Join();
			}
		}

		/// <summary>
		/// The type is read back from the localized text in the second column. "Media" marks a file
		/// whose type is not yet known, and it is mapped to all three types.
		/// </summary>
		private MediaTypeFlags getListViewElementType(Grid.ListViewElement item)
		{
			MediaTypeFlags mediaTypeOutput = MediaTypeFlags.none;
			string possibleSubItemType = "None";
			if (item.SubItems.Length > 1) {
				possibleSubItemType = item.SubItems[1];
			}

			// localization support
			if (possibleSubItemType.CompareTo(TalleMex.Util.Localization.Localizer.GetString("MusicText")) == 0)
			{
				mediaTypeOutput = MediaTypeFlags.Audio;
			}
			else
			{
				if (possibleSubItemType.CompareTo(TalleMex.Util.Localization.Localizer.GetString("VideoText")) == 0)
				{
					mediaTypeOutput = MediaTypeFlags.Video;
				}
				else
				{
					if (possibleSubItemType.CompareTo(TalleMex.Util.Localization.Localizer.GetString("PhotosText")) == 0)
					{
						mediaTypeOutput = MediaTypeFlags.Pictures;
					}
					else
					{
						if (possibleSubItemType.CompareTo("Media") == 0)
						{
							mediaTypeOutput = MediaTypeFlags.Audio | MediaTypeFlags.Video | MediaTypeFlags.Pictures;
						}
					}
				}
			}

			return mediaTypeOutput;
		}

		private void setListViewElementType(Grid.TalvetraGridEx grid, int itemIndex, MediaTypeFlags mediaType)
		{
			string subItemType = String.Empty;
			if (mediaType == MediaTypeFlags.Audio)
			{
				subItemType = TalleMex.Util.Localization.Localizer.GetString("MusicText");
			}
			else
			{
				if (mediaType == MediaTypeFlags.Pictures)
				{
					subItemType = TalleMex.Util.Localization.Localizer.GetString("PhotosText");
				}
				else
				{
					if (mediaType == MediaTypeFlags.Video)
					{
						subItemType = TalleMex.Util.Localization.Localizer.GetString("VideoText");
					}
				}
			}
			if (subItemType.Length > 0)
			{
				// the second subitem is for displaying the type
				setItemPropInvoke(grid, itemIndex, 1, subItemType);
			}
		}

		private MediaTypeFlags getMediaItemType(string path)
		{
			// output params
			MediaTypeFlags mediaTypeOutput = MediaTypeFlags.none;
			
			// init the mediaCollectionItem
			MediaCollectionItem item = new MediaCollectionItem();
			item.location = new UniversalLocation(new PathFileSystem(TalleMex.DeviceManager.DeviceManager.Instance.Computer.ID, path));
			item.displayName = path;
			
			// load the complete mediaItem
			if (MediaManager.loadMediaFormat(item) && item.MediaProps != null)
			{
				mediaTypeOutput = item.MediaProps.MediaType;
			}
			
			return mediaTypeOutput;
		}
	
		private void _loadImagesForExplorerGrid()
		{
			for (int i = 0; i < explorerGrid.GetItemCount(); i++)
			{
				Grid.ListViewElement item = explorerGrid.GetItem(i);
				MediaTypeFlags originalMediaType = getListViewElementType(item);
				if (originalMediaType != MediaTypeFlags.none)
				{
					string fullPath = item.FullPath;
					MediaTypeFlags mediaType;

					// The combined value stands for "Media"; the real type is found from the file
					// and written back to the row.
					if (originalMediaType == (MediaTypeFlags.Audio | MediaTypeFlags.Video | MediaTypeFlags.Pictures))
					{
						mediaType = getMediaItemType(fullPath);

						if (mediaType != MediaTypeFlags.none)
						{
							setListViewElementType(explorerGrid, i, mediaType);
							originalMediaType = mediaType;
						}
					}

					ImageGetter imageGetter = new ImageGetter(originalMediaType);
					Image image = imageGetter.GetImage(fullPath);
					
					if (image != null)
					{
						setGridElementImageInvoke(explorerGrid, i, image);
					}
				}
			}
		}

		#endregion

		#region Explorer Behavior

		private void fileBrowserCtrl_SelectedFolderChanged(object sender, FileBrowser.SelectedFolderChangedEventArgs e)
		{
			// first of all show the currently selected path in the caption
			this.m_Middle.labelNavigationInfo.Text = " " + e.Item.Path;

			// then, stop the update thread
			stopLoadingImagesForExplorerGrid();

			// list the folders and fill the grid
			ArrayList files = new ArrayList();
			ArrayList folders = new ArrayList();

			string selectedPath = e.Path;
			// This shell folder id is turned into the desktop path before the folder is listed.
			if (e.Path == "::{450d8fba-ad25-11d0-98a8-0800361b1103}")
			{
				selectedPath = TalleMex.Util.PathGenerator.GetMyDesktop();
			}

			listFilesAndFolders(selectedPath, folders, files);

			// first of all, we have to set the proper columns (this will clear the entries also)
			setGridColumns(explorerGrid);
			
			// then delete all the elements
			explorerGrid.DeleteAll();

			// then fill the explorer grid
			fillGridFromCollectionDirectories(explorerGrid, folders);
			fillGridFromCollectionFiles(explorerGrid, files);

			// then start the thread update
			loadImagesForExplorerGrid();
		}

		private void fillGridFromCollectionDirectories(Grid.TalvetraGridEx grid, ArrayList paths)
		{
			foreach (string path in paths)
			{
				fillGridDirectory(grid, path);
			}
		}

		private void fillGridFromCollectionFiles(Grid.TalvetraGridEx grid, ArrayList paths)
		{
			foreach (string path in paths)
			{
				fillGridFile(grid, path);
			}
		}

		private void fillGridDirectory(Grid.TalvetraGridEx grid, string path)
		{
			// Index 4 of the image list is the folder image.
			Image image = defaultPreviewImagesForListView.Images[4];
			Grid.ListViewElement item = ListViewElementGenerator.GetFolderListViewElement(path, image);
			if (item != null)
			{
				grid.AddItem(item);
			}
		}

		private void fillGridFile(Grid.TalvetraGridEx grid, string path)
		{
			// extract the media type from the path
			MediaTypeFlags mediaType = SupportedExtensions.GetMediaType(System.IO.Path.GetExtension(path));

			if (mediaType != MediaTypeFlags.none)
			{
				// get the element from the data source
				Image image = getDefaultItemImage(mediaType);

				Grid.ListViewElement item = ListViewElementGenerator.GetGenericListViewElement(path, mediaType, image);
				if (item != null)
				{
					grid.AddItem(item);
				}
			}
		}

		/// <summary>
		/// returns 2 arrays containing the files and folders from a specific directory
		/// </summary>
		/// <param name="path">the path to the directory to be listed</param>
		/// <param name="folders">an array that will be filled with the sub-folders</param>
		/// <param name="files">an array that will be filled with the files</param>
		private void listFilesAndFolders(string path, ArrayList folders, ArrayList files)
		{
			// An unreadable folder is only logged, and the grid then shows whatever was collected
			// before the error.
			try
			{
				// list the directory's content
				DirectoryInfo diCurrent = new DirectoryInfo(path);

				if (diCurrent != null)
				{
					// first list the folders
					DirectoryInfo[] subFolders = diCurrent.GetDirectories();
					foreach (DirectoryInfo subFolder in subFolders)
					{
						folders.Add(subFolder.FullName);
					}

					// add the files
					FileInfo[] fileCollection = diCurrent.GetFiles();
					foreach (FileInfo file in fileCollection)
					{
						files.Add(file.FullName);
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
			// the idea is to navigate through the directories when is double clicked on the Folder
			// but double clicking on the BMP is for something else, so check this out
			if (element.SubItems[1].CompareTo("File Folder") == 0)
			{
				try
				{
					fileBrowserCtrl.SelectPath(element.FullPath, true);
				}
				catch (Exception e1)
				{
					Logger.Write("explorerGrid_GridItemClick[ERROR] for {0}\n{1}\n{2}", Logger.LogStyle.Red, element.FullPath, e1.ToString(), e1.StackTrace);
				}
			}
		}

		#endregion

		#region Menu Items

		private void menuItemReleaseNotes_DrawItem(object sender, DrawItemEventArgs e)
		{
			// draw the background
			if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
			{
				e.Graphics.FillRectangle(dropDownMenuBackGroundBrush, e.Bounds);
			}
			else
			{
				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				{
					e.Graphics.FillRectangle(dropDownMenuSelectedItemBackGroundBrush, e.Bounds);
				}
				else
				{
					e.Graphics.FillRectangle(dropDownMenuBackGroundBrush, e.Bounds);
				}
			}

			// draw the text of the menu item, not the text of the menu (there are 2 differences)
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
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
			// when drawing we need 2 things: the item's height and the item's width

			SizeF areaSize = e.Graphics.MeasureString(contextMenuDropDown.MenuItems[e.Index].Text, dropDownMenuFont);
			// The row height is one and a half times the text height; for example, 14 px text
			// gives a 21 px row.
			e.ItemHeight = 3 * (int)areaSize.Height / 2;
			e.ItemWidth = (int)areaSize.Width;
		}

		#region Drop Down Menu Events Handling

		private void showAboutDialog() 
		{
			AboutDialog about = new AboutDialog();
			about.Version = TalleMex.Util.SystemInfo.SlingShotBuild;
			
			about.ShowDialog(this); 
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			showAboutDialog();
		}

		private void menuItemCheckForUpdates_Click(object sender, EventArgs e)
		{
			TalleMex.Util.BrowserUtil.OpenUrl(UpdatesSource);
		}

		private void menuItemSupport_Click(object sender, EventArgs e)
		{
			TalleMex.Util.BrowserUtil.OpenUrl(SupportSource);
		}

		private void menuItemReleaseNotes_Click(object sender, EventArgs e)
		{
			OpenDocument("LorreRen_Beta1_ReleaseNotes.doc", ReleaseNotesFileNotFound);
		}

		#endregion

		#endregion


		private void panelDragAndDrop_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// just to make sure about the data that was dragged over the panel			
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void panelDragAndDrop_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// handle different types of formats here
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] paths = (string[]) e.Data.GetData(DataFormats.FileDrop);
				addNewIndividualItems(paths);
			}
		}

		// strangly, this are not defined in MediaManager
		private ArrayList listFiles(string[] pathes)
		{
			ArrayList output = new ArrayList();
			foreach (string path in pathes)
			{
				if (Directory.Exists(path))
				{
					DirectoryInfo di = new DirectoryInfo(path);
					this.listFiles(di, output);
				}
				else
				{
					output.Add(path);
				}
			}
			return output;
		}
	}
}
