/*
 * Runs a modal progress dialog that prepares, then drives, a synchronization of the active profile
 * with the first device in the list it was built with. DoSync resets state, starts a worker thread
 * running calculation and then blocks in ShowDialog. The worker initializes the device, checks
 * free space, rebuilds the profile's media groups in calculationSummary and calls Sync to start
 * the engine. After that, the engine's progress, start, end, abort and device-removal events
 * update the labels, the progress bar and synchronizationResult, which DoSync returns once the
 * dialog closes. Worker-thread code reaches controls through the Invoke and BeginInvoke helpers,
 * and the Stop button suspends, resumes or aborts either the worker or the engine, depending on
 * which one is running.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using TalleMex.Engine;
using TalleMex.Engine.Notifications;
using TalleMex.Engine.DeviceProfiles;
using TalleMex.Engine.MediaGroups;
using TalleMex.Util;
using TalleMex.Media.MediaDBs;
using TalleMex.Engine.DeviceProfiles.Preferences;
using TalleMex.Util.CustomData;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Exceptions;
using TalleMex.Engine.Exceptions;
using VelraLor.LabelsEx;
using ButtonsEx;
using TalleMex.Util.Localization;

namespace SlingShotGUI
{
	public class SyncDialog : System.Windows.Forms.Form
	{
		#region Private Fields

		/// <summary>
		/// Error returned by calculationSummary. It is exposed through CalculationResult and
		/// checked by calculation before the engine sync is started.
		/// </summary>
		System.Exception calculationResult = null;

		/// <summary>
		/// Each message property looks its text up through Localizer on every read, so the current
		/// language applies whenever the string is used.
		/// </summary>
		private static string SyncMessageFormat
		{
			get
			{
				return Localizer.GetString("SyncMessageFormat");
			}
		}

        private static string CancelSyncMessageFormat
        {
            get 
            {
                return Localizer.GetString("CancelSyncMessageFormat");
            }
        }

		private static string DeviceDisconnectedMessage
		{
			get
			{
				return Localizer.GetString("DeviceDisconnectedMessage");
			}
		}

		private static string CalculationMessage
		{
			get
			{
				return Localizer.GetString("CalculationMessage");
			}
		}

		private static string NotEnoughSpaceOnDevice
		{
			get
			{
				return Localizer.GetString("NotEnoughSpaceOnDevice");
			}
		}

		private static string NotEnoughSpaceOnDeviceCaption
		{
			get
			{
				return Localizer.GetString("NotEnoughSpaceOnDeviceCaption");
			}
		}

		private static string ErrorText
		{
			get
			{
				return Localizer.GetString("ErrorText");
			}
		}

		private static string ConfirmCancelSyncProcess
		{
			get
			{
				return Localizer.GetString("ConfirmCancelSyncProcess");
			}
		}

		private static string ConfirmText
		{
			get
			{
				return Localizer.GetString("ConfirmText");
			}
		}

		private static string ItemsCountingMessageFormat
		{
			get
			{
				return Localizer.GetString("ItemsCountingMessageFormat");
			}
		}

		private static string ConvertMessage
		{
			get
			{
				return Localizer.GetString("ConvertMessage");
			}
		}

		private static string SyncToMobileDeviceMessageFormat
		{
			get
			{
				return Localizer.GetString("SyncToMobileDeviceMessageFormat");
			}
		}

		private static string SyncToComputerMessageFormat
		{
			get
			{
				return Localizer.GetString("SyncToComputerMessageFormat");
			}
		}

		private static string DeviceInitializationMessageFormat
		{
			get
			{
				return Localizer.GetString("DeviceInitializationMessageFormat");
			}
		}

		private static string CheckingSyncProfileMessage
		{
			get
			{
				return Localizer.GetString("CheckingSyncProfileMessage");
			}
		}

		/// <summary>
		/// Hides all four status picture boxes and sets the heading label to the text for the given
		/// stage. It touches controls directly, so code off the UI thread goes through
		/// showStatusInvoke.
		/// </summary>
		private void showStatus(SynchronizationStatus status)
		{
			pictureBoxAborted.Visible = false;
			pictureBoxComplete.Visible = false;
			pictureBoxSyncing.Visible = false;
			pictureBoxCalculating.Visible = false;
			switch (status)
			{
				case SynchronizationStatus.Syncing:
					label1.Text = Localizer.GetString("Synchronizong");
					break;
				case SynchronizationStatus.Aborted:
					label1.Text = Localizer.GetString("Aborted");
					break;
				case SynchronizationStatus.Complete:
					label1.Text = Localizer.GetString("SyncCompleteTitle");
					break;
				case SynchronizationStatus.Calculation:
					label1.Text = Localizer.GetString("Calculating");
					break;
			}
		}

		public System.Exception CalculationResult
		{
			get
			{
				return calculationResult;
			}
		}

		/// <summary>
		/// Posts showStatus to the form's UI thread with BeginInvoke and returns without waiting
		/// for it to run.
		/// </summary>
		private void showStatusInvoke(SynchronizationStatus status)
		{
			object[] args = { status };
			this.BeginInvoke(new ShowStatusDelegate(showStatus), args);
		}

		/// <summary>
		/// Value DoSync returns. Each DoSync resets it to Success, and the engine event handlers
		/// change it to Abort or Failure.
		/// </summary>
		SynchronizationResult synchronizationResult = SynchronizationResult.Success;
		AppEngine appEngine = AppEngine.instance;
		/// <summary>
		/// Gates appEngine_onProgress. It is true only between the engine's start and end events,
		/// so notifications outside that window are ignored.
		/// </summary>
		bool isSyncingStarted = false;
		/// <summary>
		/// Step total and running sum used to turn engine step notifications into a percentage.
		/// </summary>
		private int syncingStepCount = 0;
		private int syncingAbsolutePosition = 0;
		/// <summary>
		/// Device list passed to the constructor. Only element 0 is read, as a DeviceIdGeneric.
		/// </summary>
		System.Collections.ArrayList devices = null;

		private int synchronizedItemsCount = 0;
		public int SynchronizedItemsCount
		{
			get
			{
				return synchronizedItemsCount;
			}
			set
			{
				synchronizedItemsCount = value;
			}
		}
		private int synchronizedItemsToDeviceCount = 0;
		public int SynchronizedItemsToDeviceCount
		{
			get
			{
				return synchronizedItemsToDeviceCount;
			}
			set
			{
				synchronizedItemsToDeviceCount = value;
			}
		}
		/// <summary>
		/// Denominator of the item-count text shown while items go from the computer to the device.
		/// </summary>
		private int synchronizedItemsToDeviceCountPlanned = 0;
		public int SynchronizedItemsToDeviceCountPlanned
		{
			get
			{
				return synchronizedItemsToDeviceCountPlanned;
			}
			set
			{
				synchronizedItemsToDeviceCountPlanned = value;
			}
		}
		private int synchronizedItemsFromDeviceCount = 0;
		public int SynchronizedItemsFromDeviceCount
		{
			get
			{
				return synchronizedItemsFromDeviceCount;
			}
			set
			{
				synchronizedItemsFromDeviceCount = value;
			}
		}
		/// <summary>
		/// Set by calculationSummary from calculateForActiveProfile. It is the denominator of the
		/// item-count text for items coming from the device.
		/// </summary>
		private int synchronizedItemsFromDeviceCountPlanned = 0;
		public int SynchronizedItemsFromDeviceCountPlanned
		{
			get
			{
				return synchronizedItemsFromDeviceCountPlanned;
			}
			set
			{
				synchronizedItemsFromDeviceCountPlanned = value;
			}
		}
		/// <summary>
		/// Drives the eased bar animation in calculationTimer_Tick. The constructor sets its
		/// interval to 1 ms.
		/// </summary>
		private System.Windows.Forms.Timer calculationTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Input to the easing curve in calculationTimer_Tick. It is raised or lowered by 0.1 per
		/// tick.
		/// </summary>
		private double scanPositionArg = 0.0;
		private ProfileInfo m_ProfileInfo;

		/// <summary>
		/// Updates both the percent label and the bar, so the value 42 shows as "42%" with the bar
		/// at 42.
		/// </summary>
		private void updateProgressValue(int progressValue)
		{
			this.labelPercent.Text = String.Format("{0}%", progressValue);
			fenteVia1.Value = progressValue;
		}

		public FenteVia.FenteVia fenteVia1;

		#endregion
		#region Public Methods

		private VelraLor.LabelsEx.LanguageLabel itemsCountingLabel;

		/// <summary>
		/// Starts with the device-disconnected message suppressed. calculation turns it back on
		/// once the free-space check passes.
		/// </summary>
		public SynchronizationResult DoSync(System.Windows.Forms.IWin32Window owner, ProfileInfo profileInfo)
		{
			return this.DoSync(owner, false, profileInfo);
		}

		/// <summary>
		/// Runs on the calculation thread. The timer stop and the progress reset use the blocking
		/// Invoke, so they take effect before the engine starts. The status change and the button
		/// swap are only posted, and then the engine sync is started for the active profile.
		/// </summary>
		private void Sync()
		{
			this.Invoke(new TimerControlDelegate(stopTimer));
			showStatusInvoke(SynchronizationStatus.Syncing);
			this.Invoke(new TimerControlDelegate(resetProgress));
			setCancelButtonVisibleInvoke( true );
			appEngine.startSynchronizationForActiveProfileN();
		}

		private void resetProgress()
		{
			updateProgressValue( 0 );
		}

		public enum SynchronizationStatus {Calculation, Syncing, Aborted, Complete}
		public enum SynchronizationResult {Success, Abort, Failure}

		delegate void ShowStatusDelegate(SynchronizationStatus status);

		/// <summary>
		/// Runs on the UI thread. It resets state and shows the calculating stage, then starts the
		/// worker and blocks in ShowDialog until the dialog is closed by kill or by the Finish
		/// button.
		/// </summary>
		public SynchronizationResult DoSync(System.Windows.Forms.IWin32Window owner, bool showDeviceDisconnectedMessage, ProfileInfo profileInfo)
		{
			setShowDeviceDisconnectedMessage( showDeviceDisconnectedMessage);
			// Clears the remembered checkbox choice of the not-enough-space box, so each run can
			// prompt again.
			MessageBoxNotEnoughFreeSpace.ResetApplyCheckBoxValue();
			synchronizationResult = SynchronizationResult.Success;
			showStatusInvoke(SynchronizationStatus.Calculation);
			this.setLabelTextInvoke(this.labelSyncMessage, CalculationMessage);
			updateProgressValue( 0 );
			calculationTimer.Start();
			// The worker does device and profile work that would otherwise block the message loop
			// that ShowDialog runs next.
			calculationThread = new Thread( new ThreadStart(calculation) );
			calculationThread.Name = "Calculation Thread";
			calculationThread.Start();
			this.ShowDialog(owner);
			// By this point the event handlers have left Success, Abort or Failure in the field.
			return synchronizationResult;
		}

		/// <summary>
		/// Shows the device's display name in the message label, asks the engine to initialize the
		/// device and passes any reported error to Program.CheckError.
		/// </summary>
		private void initializeDevice( DeviceIdGeneric devID )
		{
			DeviceGeneric device = DeviceManager.Instance.GetDevice(devID);
			this.setLabelTextInvoke(this.labelSyncMessage, 
				string.Format(DeviceInitializationMessageFormat, device.getDisplayName()));
			System.Exception error = null;
			AppEngine.instance.initializeDevice(devID, ref error, false);
			SlingShot.Program.CheckError(this, error);
		}

		/// <summary>
		/// Compares the active profile's size for all media types against the device's free
		/// megabytes. For example, a 700 MB profile with 512 MB free gives false, while equal sizes
		/// count as enough. Errors from either query go through CheckError before the comparison.
		/// </summary>
		private bool checkEnoughSpace( DeviceIdGeneric devID )
		{
			bool result = true;
			System.Exception error = null;
			double deviceFreeSpaceSize = AppEngine.instance.getDeviceFreeSpaceMB(devID, ref error, false);
			SlingShot.Program.CheckError(this, error);
			error = null;
			ProfileSize profileSize = AppEngine.instance.getActiveProfileSize(ref error, false, MediaTypeFlags.All);
			SlingShot.Program.CheckError(this, error);
			if(profileSize.sizeMB > deviceFreeSpaceSize)
			{
				result = false;
			}
			return result;
		}

		private void stopTimer()
		{
			calculationTimer.Stop();
		}

		private void startTimer()
		{
			calculationTimer.Start();
		}

		/// <summary>
		/// Marshalled onto the UI thread from the worker. It stops the timer, aborts the
		/// calculation thread, runs the abort sequence, clears the aborted flag so the next run
		/// starts clean, and closes the dialog, which ends ShowDialog in DoSync.
		/// </summary>
		private void kill()
		{
			this.calculationTimer.Stop();
			calculationThread.Abort();
			this.abortProcess();
			calculationAborted = false;
			this.Close();
		}

		/// <summary>
		/// Set when the user confirms Cancel while the calculation thread is alive. It is read by
		/// calculationSummary and calculation.
		/// </summary>
		private bool calculationAborted = false;

		Thread calculationThread;

		/// <summary>
		/// Worker-thread body that DoSync starts. The steps run in order: initialize the device,
		/// check free space, build the media groups, check the calculation errors, then start
		/// syncing. The UI is only touched through the Invoke helpers.
		/// </summary>
		private void calculation()
		{
			DateTime startCalculation = DateTime.Now;
			Logger.VerboseWrite("Start calculation");

			// Only the first device in the list takes part in the synchronization.
			DeviceIdGeneric devID = (DeviceIdGeneric)devices[0];
			initializeDevice(devID);

			// On too little space, the animation timer is paused while a Yes/No box asks whether
			// to continue. No closes the dialog through kill, and Yes restarts the timer.
			if(checkEnoughSpace(devID) == false)
			{
				this.Invoke(new TimerControlDelegate(stopTimer));
				if(System.Windows.Forms.DialogResult.Yes !=
					System.Windows.Forms.MessageBox.Show(NotEnoughSpaceOnDevice, NotEnoughSpaceOnDeviceCaption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
				{
					this.Invoke(new KillDelegate(kill));
				}
				else
				{
					this.Invoke(new TimerControlDelegate(startTimer));
				}
			}
			else
			{
				// With enough space, a later disconnect during syncing is reported again, however
				// DoSync was called.
				setShowDeviceDisconnectedMessage( true );
			}

			// Also records the error for the public CalculationResult.
			calculationResult = calculationSummary(devID);
			DateTime endCalculation = DateTime.Now;
			TimeSpan timeSpan = endCalculation - startCalculation;
			Logger.VerboseWrite("Finish calculation\n\tAll time: {0} minutes {1} seconds", 
					timeSpan.Minutes,
					timeSpan.Seconds);
			if(calculationResult != null)
			{
				// Conversion problems are shown one by one. A No on any of them cancels the run
				// through kill.
				if(!CheckErrorsAfterCalculation(null, CalculationResult))
				{
					this.Invoke(new KillDelegate(kill));
					return;
				}
			}
			// The user confirmed Cancel while the calculation was running.
			if(calculationAborted)
			{
				this.Invoke(new KillDelegate(kill));
			}
			Sync();
		}

		/// <summary>
		/// Rebuilds the active profile's media groups from scratch and returns the error from the
		/// final engine calculation, or null if that call reports none. Setup errors along the way
		/// go through CheckError instead of being returned.
		/// </summary>
		private Exception calculationSummary( DeviceIdGeneric devID )
		{
			System.Exception error = null;

			//clear all media groups	
			AppEngine.instance.clearActiveProfileMediaGroups(ref error, false);
			SlingShot.Program.CheckError(this, error);
			error = null;

			ProfileCustomData profileCustomData = (ProfileCustomData)AppEngine.instance.requestActiveProfileCustomData(ref error, false);
			SlingShot.Program.CheckError(this, error);
			error = null;

			PrefCollection preferences = AppEngine.instance.requestActiveProfilePreferences(ref error, false);
			SlingShot.Program.CheckError(this, error);

				// Groups are built only when both the custom data and the preferences could be
				// read. Otherwise the method goes straight to the calculation step.
				if((profileCustomData != null) && (preferences != null))
				{
					//create media groups from preferences
					foreach(MediaDBPref mediaDBPref in preferences.dbPrefs.Values)
					{
						// Keys are MediaTypeFlags and values are CheckState. Both Checked and
						// Indeterminate entries are synced.
						foreach(System.Collections.DictionaryEntry item in mediaDBPref.checkStateList)
						{
							System.Windows.Forms.CheckState checkState = (System.Windows.Forms.CheckState)(item.Value);
							if(checkState != System.Windows.Forms.CheckState.Unchecked)
							{
								error = null;
								// Each selected computer database is loaded and marked for the
								// snapshot before the device databases for that media type are
								// requested.
								AppEngine.instance.loadMediaCollections(ref error, false, mediaDBPref.mediaDBId, true);
								SlingShot.Program.CheckError(this, error);

								error = null;
								AppEngine.instance.markMediaDBToBeSavedInSnapshot(ref error, false, mediaDBPref.mediaDBId, true);
								SlingShot.Program.CheckError(this, error);

								MediaTypeFlags mediaTypeFlags = (MediaTypeFlags)item.Key;
								error = null;
								MediaDBDisplayCollection mediaDBs = AppEngine.instance.requestMediaDBs(ref error, false, devID, mediaTypeFlags);
								SlingShot.Program.CheckError(this, error);

								// A computer-to-device group is created only when the device has a
								// database for the type, and it always targets the first one
								// listed.
								if (mediaDBs != null && mediaDBs.MediaDBs.Count > 0)
								{
									string displayName = String.Format("PC2Device (PCMediaDBId = {0}, MediaType = {1})", mediaDBPref.mediaDBId.guid, mediaTypeFlags);

									MediaDBDisplay targetDB = (MediaDBDisplay)mediaDBs.MediaDBs[0];
									MediaGroup mediaGroup = createMediaGroup(mediaDBPref.mediaDBId, targetDB.mediaDBId, displayName, mediaTypeFlags, MediaGroupType.UserChoiced);
								}

							}
						}
					}

					//create media groups from profile (low priority)
					MediaDBDisplayCollection mediaDBs_temp;
					// Profile items give groups in the other direction, from each matching device
					// database to the item's computer database, using the item's display name.
					foreach(ProfileCustomDataCollectionItem profileCustomDataItem in profileCustomData.TargetData.Items)
					{
						error = null;
						AppEngine.instance.loadMediaCollections(ref error, false, profileCustomDataItem.MediaDBId, true);
						SlingShot.Program.CheckError(this, error);

						error = null;
						mediaDBs_temp = AppEngine.instance.requestMediaDBs(ref error, false, devID, profileCustomDataItem.MediaTypeFlags);
						SlingShot.Program.CheckError(this, error);

						foreach(MediaDBDisplay mediaDBDisplay in mediaDBs_temp.MediaDBs)
						{
							createMediaGroup(mediaDBDisplay.mediaDBId, profileCustomDataItem.MediaDBId, profileCustomDataItem.DisplayName, profileCustomDataItem.MediaTypeFlags, MediaGroupType.UserChoiced);
						}
					}
				}
			// Both steps are skipped once the user has confirmed Cancel, so an aborted run does
			// not start the engine calculation.
			if(!calculationAborted)
			{
				this.setLabelTextInvoke(this.labelSyncMessage, CheckingSyncProfileMessage);
			}
            error = null;
            if (!calculationAborted)
            {
                // The engine's calculation returns the number of items planned from the device.
                this.SynchronizedItemsFromDeviceCountPlanned = AppEngine.instance.calculateForActiveProfile(ref error, false);
            }

			return error;
		}

        /// <summary>
        /// Returns false only when an ExceptionList holds a ConvertionException and the user
        /// answers No to its prompt. Any other error, and null, gives true.
        /// </summary>
        private bool CheckErrorsAfterCalculation(IWin32Window messageBoxOwner, Exception error)
        {
            TalleMex.Media.Exceptions.ExceptionList exceptions = error as TalleMex.Media.Exceptions.ExceptionList;
            if (exceptions != null)
            {
                foreach (System.Exception exception in exceptions.exceptions)
                {
                    TalleMex.Engine.Exceptions.ConvertionException convertionException = exception as TalleMex.Engine.Exceptions.ConvertionException;
                    if (convertionException != null)
                    {
                        System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Yes;
                        // Protected WMV, AAC and WMA sources get the protected-format prompt.
                        // Every other conversion failure gets the not-supported prompt.
                        if (convertionException.sourceMediaFormat is TalleMex.Media.Formats.MediaFormats.FormatVideo_protected_WMV ||
                            convertionException.sourceMediaFormat is TalleMex.Media.Formats.MediaFormats.FormatAudio_protected_AAC ||
                            convertionException.sourceMediaFormat is TalleMex.Media.Formats.MediaFormats.FormatAudio_protected_WMA)
                        {
                            result = MessageBoxProtectedMediaFormat.Show(messageBoxOwner, convertionException.itemDisplayName);
                        }
                        else
                        {
                            result = MessageBoxNotSupportedMediaFormat.Show(messageBoxOwner, convertionException.itemDisplayName);
                        }
                        if (result == DialogResult.No)
                        {
                            return (false);
                        }
                    }
                }
            }

            return (true);
        }

		/// <summary>
		/// Creates a group only when both database ids are non-null, and returns null otherwise.
		/// The engine creates the group, the fields are filled in, and updateMediaGroup stores it.
		/// CheckError runs after each engine call.
		/// </summary>
		private MediaGroup createMediaGroup(TalleMex.Media.IDS.MediaDBId sourceMediaDBId, TalleMex.Media.IDS.MediaDBId targetMediaDBId, string displayName, MediaTypeFlags mediaTypeFlags, MediaGroupType mediaGroupType)
		{
			MediaGroup mediaGroup = null;
			if(sourceMediaDBId != null && targetMediaDBId != null)
			{
				System.Exception error = null;

				mediaGroup = AppEngine.instance.createMediaGroup(ref error, false);
				SlingShot.Program.CheckError(this, error);

				mediaGroup.sourceDBId = sourceMediaDBId;
				mediaGroup.targetDBId = targetMediaDBId;
				mediaGroup.displayName = displayName;
				mediaGroup.mediaTypeFlags = mediaTypeFlags;
				mediaGroup.mediaGroupType = mediaGroupType;

				error = null;
				AppEngine.instance.updateMediaGroup(mediaGroup, ref error, false);
				SlingShot.Program.CheckError(this, error);
			}
			return (mediaGroup);
		}

		delegate void SetLabelTextDelegate(System.Windows.Forms.Label label, string text);

		private void setLabelText(System.Windows.Forms.Label label, string text)
		{
			label.Text = text;
		}

		/// <summary>
		/// Posts the text change to the label's UI thread without waiting, so worker threads can
		/// call it.
		/// </summary>
		private void setLabelTextInvoke(System.Windows.Forms.Label label, string text)
		{
			object[] args = { label, 
								text};
			label.BeginInvoke(new SetLabelTextDelegate(setLabelText), args);
		}
		delegate string GetLabelTextDelegate(System.Windows.Forms.Label label);

		private string getLabelText(System.Windows.Forms.Label label)
		{
			return(label.Text);
		}

		/// <summary>
		/// Uses the blocking Invoke rather than BeginInvoke because the caller needs the returned
		/// text.
		/// </summary>
		private string getLabelTextInvoke(System.Windows.Forms.Label label)
		{
			object[] args = { label};
			string text = label.Invoke(new GetLabelTextDelegate(getLabelText), args) as string;
			return text;
		}

		delegate void SetBitmapButtonVisibleDelegate(ButtonsEx.BitmapButton bitmapButton, bool visible);

		private void setBitmapButtonVisible(ButtonsEx.BitmapButton bitmapButton, bool visible)
		{
			bitmapButton.Visible = visible;
		}

		private void setBitmapButtonVisibleInvoke(ButtonsEx.BitmapButton bitmapButton, bool visible)
		{
			object[] args = { bitmapButton, 
								visible};
			bitmapButton.BeginInvoke(new SetBitmapButtonVisibleDelegate(setBitmapButtonVisible), args);
		}

		/// <summary>
		/// The Stop and Finish buttons share the same location and size, so exactly one is shown:
		/// Stop while work is running, Finish afterwards.
		/// </summary>
		private void setCancelButtonVisibleInvoke(bool visible)
		{
			this.setBitmapButtonVisibleInvoke( this.bitmapButtonStop, visible);
			this.setBitmapButtonVisibleInvoke( this.bitmapButtonFinish, !visible);
		}

		private void setCancelButtonVisible(bool visible)
		{
			this.bitmapButtonStop.Visible = visible;
			this.bitmapButtonFinish.Visible = !visible;
		}
		#endregion

		#region Private Implementation

		private VelraLor.LabelsEx.LanguageLabel labelPercent;
		private ButtonsEx.BitmapButton bitmapButtonStop;
		private ButtonsEx.BitmapButton bitmapButtonFinish;
		private VelraLor.LabelsEx.LanguageLabel labelSyncMessage;
		private PictureBox pictureBoxSyncing;
		private PictureBox pictureBoxAborted;
		private IContainer components;
		private PictureBox pictureBoxComplete;
		private PictureBox pictureBoxCalculating;

		/// <summary>
		/// Maps a single media type to its localized name. Other values, including combined flags,
		/// give an empty string.
		/// </summary>
		private string mediaType2String(MediaTypeFlags mediaTypeFlags)
		{
			string result = string.Empty;
			switch(mediaTypeFlags)
			{
				case MediaTypeFlags.Audio:
					result = Localizer.GetString("MusicText");
					break;
				case MediaTypeFlags.Contacts:
					result = Localizer.GetString("ContactsText");
					break;
				case MediaTypeFlags.Pictures:
					result = Localizer.GetString("PhotosText");
					break;
				case MediaTypeFlags.Video:
					result = Localizer.GetString("VideoText");
					break;					
			}
			return(result);
		}

		/// <summary>
		/// Handles an engine error during syncing. An ExceptionList is walked recursively and stops
		/// at the first nested item the user refuses. A converter error or a not-enough-space error
		/// prompts the user, and a No aborts the engine sync and returns false. Other errors return
		/// true without any prompt.
		/// </summary>
		public static bool CheckErrorsDuringSyncing(System.Windows.Forms.IWin32Window messageBoxOwner, System.Exception error)
		{
			if(error is TalleMex.Media.Exceptions.ExceptionList)
			{
				TalleMex.Media.Exceptions.ExceptionList exceptions = error as TalleMex.Media.Exceptions.ExceptionList;
				if(exceptions != null)
				{
					foreach(System.Exception exception in exceptions.exceptions )
					{
						if(CheckErrorsDuringSyncing(messageBoxOwner, exception) == false)
						{
							break;
						}
					}
				}
			}
			else if(error is TalleMex.Media.Exceptions.ConverterException) 
			{
				TalleMex.Media.Exceptions.ConverterException converterErrror = error as TalleMex.Media.Exceptions.ConverterException;
				if(System.Windows.Forms.DialogResult.No == MessageBoxNotSupportedMediaFormat.Show(messageBoxOwner, converterErrror.displayName))
				{
					TalleMex.Engine.AppEngine.instance.abortSynchronizingForActiveProfile();
					return(false);
				}
			}
			else if(error is TalleMex.Media.Exceptions.NotEnoughFreeSpaceException)
			{
				if(System.Windows.Forms.DialogResult.No == MessageBoxNotEnoughFreeSpace.Show(messageBoxOwner, (error as TalleMex.Media.Exceptions.NotEnoughFreeSpaceException).ItemDisplayName))
				{
					TalleMex.Engine.AppEngine.instance.abortSynchronizingForActiveProfile();
					return(false);
				}
			}
			return(true);
		}

		/// <summary>
		/// Lets the disconnected message be shown once per run. It is reset by DoSync and by
		/// calculation.
		/// </summary>
		private bool flagShowDeviceDisconnectedMessage = true;

		delegate void KillDelegate();
		delegate void TimerControlDelegate();

		private void setShowDeviceDisconnectedMessage( bool show )
		{
			this.flagShowDeviceDisconnectedMessage = show;
		}

		private object atomDeviceDisconnectedMessage = new object();
		/// <summary>
		/// The lock and the flag together make concurrent callers show at most one box. The flag is
		/// cleared after the first box is shown.
		/// </summary>
		private void showDeviceDisconnectedMessage()
		{
			lock( this.atomDeviceDisconnectedMessage)
			{
				if( this.flagShowDeviceDisconnectedMessage == true)
				{
					System.Windows.Forms.MessageBox.Show(this, DeviceDisconnectedMessage, ErrorText, 
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					this.flagShowDeviceDisconnectedMessage = false;
				}
			}
		}

		/// <summary>
		/// Tracks a conversion in progress and the message it replaced, so that message can be
		/// restored afterwards.
		/// </summary>
		bool convertionStarted = false;
		private string previousMessage = string.Empty;

		/// <summary>
		/// Occurs when SlingShot core send progress information
		/// </summary>
		private void appEngine_onProgress(DeviceProfile profile, NotificationGeneric notification )
		{
			// A single notification is tested against every known type. Each type that matches
			// updates its own part of the display.
			if(isSyncingStarted)
			{
				NotificationInitSynchronization initSynchronization = notification as NotificationInitSynchronization;
				if(initSynchronization != null)
				{
					// An init notification sets the step total and starts the position again at 0.
					this.syncingStepCount = initSynchronization.stepCount;
					this.syncingAbsolutePosition = 0;
					updateProgressValue( 0 );
				}

				NotificationNextStepSynchronization nextStepSynchronization = notification as NotificationNextStepSynchronization;
				if(nextStepSynchronization != null)
				{
					this.syncingAbsolutePosition += nextStepSynchronization.stepLength;
					// Integer percentage of steps done. For example, 10 of 40 steps gives 25. This
					// relies on an init notification having set a nonzero total first.
					updateProgressValue( this.syncingAbsolutePosition * 100 / this.syncingStepCount);
				}

				// item synchronized
				NotificationItemSyncronization notificationAction = notification as NotificationItemSyncronization;
				if(notificationAction != null)
				{
					// The direction chooses the message format and which planned count is used as
					// the denominator.
					if(notificationAction.IsFromComputer)
					{
						this.setLabelTextInvoke(this.labelSyncMessage, 
							String.Format(SyncToMobileDeviceMessageFormat, mediaType2String(notificationAction.MediaTypeFlags)));
						this.setLabelTextInvoke(this.itemsCountingLabel, 
							String.Format(ItemsCountingMessageFormat, notificationAction.ItemNumber, this.SynchronizedItemsToDeviceCountPlanned));
					}
					else
					{
						this.setLabelTextInvoke(this.labelSyncMessage, 
							String.Format(SyncToComputerMessageFormat, mediaType2String(notificationAction.MediaTypeFlags)));
						this.setLabelTextInvoke(this.itemsCountingLabel, 
							String.Format(ItemsCountingMessageFormat, notificationAction.ItemNumber, this.SynchronizedItemsFromDeviceCountPlanned));
					}



				}

				NotificationItemsSyncronizationResult notificationResult = notification as NotificationItemsSyncronizationResult;
				if(notificationResult != null)
				{
					// The final counts are stored for the caller, and the per-item counter text is
					// cleared.
					this.SynchronizedItemsCount = notificationResult.SynchronizedItemsCount;
					this.SynchronizedItemsToDeviceCount = notificationResult.SynchronizedItemsToDeviceCount;
					this.SynchronizedItemsFromDeviceCount = notificationResult.SynchronizedItemsFromDeviceCount;
					this.setLabelTextInvoke(this.itemsCountingLabel, "");
				}

				NotificationError notificationError = notification as NotificationError;
				if(notificationError != null)
				{
					// An upload failure is treated as a disconnected device: the message is shown
					// at most once and the sync is aborted.
					if(notificationError.error is TalleMex.Media.Exceptions.CanNotUploadException)
					{
						this.showDeviceDisconnectedMessage();
						TalleMex.Engine.AppEngine.instance.abortSynchronizingForActiveProfile();
					}
					else
					{
						CheckErrorsDuringSyncing(null, notificationError.error);
					}
				}

				NotificationItemConversionIsStarted notificationConversionStart = notification as NotificationItemConversionIsStarted;
				if(notificationConversionStart != null)
				{
					// Only the first start of a conversion in a row saves the message, so
					// back-to-back conversions restore the original text.
					if(!convertionStarted)
					{
						previousMessage = this.getLabelTextInvoke(this.labelSyncMessage);
					}
					this.setLabelTextInvoke(this.labelSyncMessage, String.Format(ConvertMessage, mediaType2String(notificationConversionStart.MediaTypeFlags)));
					convertionStarted = true;
				}

				NotificationItemConversionCompleted notificationConversionCompleted = notification as NotificationItemConversionCompleted;
				if(notificationConversionCompleted != null)
				{
					// Restores the saved message only if a conversion start was seen.
					if(convertionStarted)
					{
						this.setLabelTextInvoke(this.labelSyncMessage, previousMessage);
						convertionStarted = false;
						previousMessage = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Occurs when synchronization was successfully aborted.
		/// </summary>
		private void appEngine_onAbortSynchronization(DeviceProfile devProf)
		{
			// Marks the run as aborted and posts the aborted status. onEndSynchronization keeps
			// this result.
			this.synchronizationResult = SynchronizationResult.Abort;
			showStatusInvoke(SynchronizationStatus.Aborted);
		}

		/// <summary>
		/// Shows the disconnect message without checking or changing
		/// flagShowDeviceDisconnectedMessage.
		/// </summary>
		private void appEngine_onRemoveActiveDevice(DeviceProfile devProf)
		{
			System.Windows.Forms.MessageBox.Show(this, DeviceDisconnectedMessage, "Error", 
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}

		/// <summary>
		/// Occurs when synchronization is finished.
		/// </summary>
		private void appEngine_onEndSynchronization(DeviceProfile devProf, System.Exception error)
		{
			// Before the run is finalized, the user is told to reboot the device if it reports
			// that it needs one.
			DeviceIdGeneric devID = devices[0] as DeviceIdGeneric;
			if(devID != null)
			{
				DeviceGeneric device = DeviceManager.Instance.GetDevice(devID);
				if(device != null)
				{
					if(device.NeedReboot() == true)
					{
						MessageBoxOK.Show(this, Localizer.GetString("RebootDevice"));
					}
				}
			}

			System.Exception error_temp;

			isSyncingStarted = false;
			try
			{
				// The error is logged and rethrown so the catch blocks below can sort it by type.
				if(error != null)
				{
					TalleMex.Util.Logger.Write(error);
					throw error;
				}
			}
			catch(TalleMex.Engine.Exceptions.SynchonizerException)
			{
				// A synchronizer error marks the run as failed, unless the user has already
				// aborted it.
				if(this.synchronizationResult != SynchronizationResult.Abort)
				{
					this.synchronizationResult = SynchronizationResult.Failure;
				}
			}
			catch(System.Exception exception)
			{
				// Any other error marks the run as failed and is reported through CheckError.
				this.synchronizationResult = SynchronizationResult.Failure;
				SlingShot.Program.CheckError(this, exception);
			}
			this.bitmapButtonStop.Enabled = false;
			error_temp = null;
			// The profile is saved whatever the outcome, and a save error is reported separately.
			this.appEngine.saveActiveProfile(ref error_temp, false);
			SlingShot.Program.CheckError(this, error_temp);

			// if the user cancelled (Abort), the synchronization status stays "Abort"
			if(this.synchronizationResult != SynchronizationResult.Abort)
			{
				// An aborted run keeps its aborted status instead of showing complete.
				showStatusInvoke(SynchronizationStatus.Complete);
			}
			this.setLabelTextInvoke(this.labelSyncMessage, string.Empty);
			// Stops the spinning circle and switches it off its default image. The button swap
			// below then shows Finish.
			fenteVia1.RotateCircle = false;
			fenteVia1.UseDefaultImageCircle = false;

			setCancelButtonVisibleInvoke(false);
		}


		/// <summary>
		/// Occurs when synchronization is started.
		/// </summary>
		public void appEngine_onStartSynchronization(TalleMex.Engine.DeviceProfiles.DeviceProfile devProf, System.Exception error)
		{
			// A start error is reported first, but the handler still marks syncing as started and
			// enables Stop.
			SlingShot.Program.CheckError(this, error);

			isSyncingStarted = true;
			this.bitmapButtonStop.Enabled = true;

			// Tells the first device that synchronization has begun, if it can still be found.
			DeviceIdGeneric devID = this.devices[0] as DeviceIdGeneric;
			if(devID != null)
			{
				DeviceGeneric device = DeviceManager.Instance.GetDevice(devID);
				if(device != null)
				{
					device.SynchronizationStarted();
				}
			}
		}

		/// <summary>
		/// Subscribe to events.
		/// </summary>
		private void SetEventHandlersForAppEngine()
		{
			// Subscribes the engine events that drive this dialog.
			appEngine.onProgress += new AppEngine.onProgressDelegate(appEngine_onProgress);
			appEngine.onEndSynchronization += new AppEngine.onEndSynchronizationDelegate(appEngine_onEndSynchronization);
			appEngine.onStartSynchronization += new AppEngine.onStartSynchronizationDelegate(appEngine_onStartSynchronization);
			appEngine.onAbortSynchronization += new AppEngine.onAbortSynchronizationDelegate(appEngine_onAbortSynchronization);
			appEngine.onRemoveActiveDevice += new AppEngine.onRemoveActiveDeviceDelegate(appEngine_onRemoveActiveDevice);
			// The timer tick is added here, but UnsetEventHandlersForAppEngine does not remove it.
			calculationTimer.Tick += new EventHandler(calculationTimer_Tick);
		}

		private void UnsetEventHandlersForAppEngine()
		{
			// Called on Closing, so a closed dialog no longer receives engine events.
			appEngine.onProgress -= new AppEngine.onProgressDelegate(appEngine_onProgress);
			appEngine.onEndSynchronization -= new AppEngine.onEndSynchronizationDelegate(appEngine_onEndSynchronization);
			appEngine.onStartSynchronization -= new AppEngine.onStartSynchronizationDelegate(appEngine_onStartSynchronization);
			appEngine.onAbortSynchronization -= new AppEngine.onAbortSynchronizationDelegate(appEngine_onAbortSynchronization);
			appEngine.onRemoveActiveDevice -= new AppEngine.onRemoveActiveDeviceDelegate(appEngine_onRemoveActiveDevice);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public SyncDialog(System.Collections.ArrayList _devices)
		{
			devices = _devices;

			// A 1 ms interval makes the animation advance as often as the message loop lets the
			// timer fire.
			calculationTimer.Interval = 1;

			// The controls must exist before Init labels the buttons and Scale resizes them.
			InitializeComponent();
			Init();
			SetEventHandlersForAppEngine();
			Scale();
		}

		private void Init()
		{
			this.bitmapButtonFinish.Text = Localizer.GetString("Finish");
			this.bitmapButtonStop.Text = Localizer.GetString("Cancel");
		}

		private void Scale()
		{
			// Scales every child control by the factor that Program computes for this form.
			float scaleFactor = SlingShot.Program.GetScale( this);
			SlingShot.Program.ScaleChildControls( this, scaleFactor);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SyncDialog));
			this.labelPercent = new VelraLor.LabelsEx.LanguageLabel();
			this.bitmapButtonStop = new ButtonsEx.BitmapButton(this.components);
			this.bitmapButtonFinish = new ButtonsEx.BitmapButton(this.components);
			this.labelSyncMessage = new VelraLor.LabelsEx.LanguageLabel();
			this.pictureBoxSyncing = new System.Windows.Forms.PictureBox();
			this.pictureBoxAborted = new System.Windows.Forms.PictureBox();
			this.pictureBoxComplete = new System.Windows.Forms.PictureBox();
			this.pictureBoxCalculating = new System.Windows.Forms.PictureBox();
			this.itemsCountingLabel = new VelraLor.LabelsEx.LanguageLabel();
			this.label1 = new VelraLor.LabelsEx.LanguageLabel();
			this.fenteVia1 = new FenteVia.FenteVia();
			this.SuspendLayout();
			// 
			// labelPercent
			// 
			this.labelPercent.BackColor = System.Drawing.Color.Transparent;
			this.labelPercent.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPercent.ForeColor = System.Drawing.Color.Gray;
			this.labelPercent.Location = new System.Drawing.Point(328, 40);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(70, 23);
			this.labelPercent.TabIndex = 2;
			this.labelPercent.Text = "0%";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bitmapButtonStop
			// 
			this.bitmapButtonStop.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonStop.Image = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonStop.Image")));
			this.bitmapButtonStop.ImageButtonDisabled = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonStop.ImageButtonDisabled")));
			this.bitmapButtonStop.ImageButtonMouseDown = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonStop.ImageButtonMouseDown")));
			this.bitmapButtonStop.ImageButtonMouseEnter = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonStop.ImageButtonMouseEnter")));
			this.bitmapButtonStop.ImageButtonNormal = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonStop.ImageButtonNormal")));
			this.bitmapButtonStop.Location = new System.Drawing.Point(296, 160);
			this.bitmapButtonStop.Name = "bitmapButtonStop";
			this.bitmapButtonStop.Size = new System.Drawing.Size(112, 40);
			this.bitmapButtonStop.TabIndex = 4;
			this.bitmapButtonStop.TabStop = false;
			this.bitmapButtonStop.TextPoint = new System.Drawing.Point(0, 0);
			this.bitmapButtonStop.Click += new System.EventHandler(this.bitmapButtonStop_Click);
			// 
			// bitmapButtonFinish
			// 
			this.bitmapButtonFinish.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonFinish.Image = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonFinish.Image")));
			this.bitmapButtonFinish.ImageButtonDisabled = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonFinish.ImageButtonDisabled")));
			this.bitmapButtonFinish.ImageButtonMouseDown = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonFinish.ImageButtonMouseDown")));
			this.bitmapButtonFinish.ImageButtonMouseEnter = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonFinish.ImageButtonMouseEnter")));
			this.bitmapButtonFinish.ImageButtonNormal = ((System.Drawing.Bitmap)(resources.GetObject("bitmapButtonFinish.ImageButtonNormal")));
			this.bitmapButtonFinish.Location = new System.Drawing.Point(296, 160);
			this.bitmapButtonFinish.Name = "bitmapButtonFinish";
			this.bitmapButtonFinish.Size = new System.Drawing.Size(112, 40);
			this.bitmapButtonFinish.TabIndex = 5;
			this.bitmapButtonFinish.TabStop = false;
			this.bitmapButtonFinish.TextPoint = new System.Drawing.Point(0, 0);
			this.bitmapButtonFinish.Visible = false;
			this.bitmapButtonFinish.Click += new System.EventHandler(this.bitmapButtonFinish_Click);
			// 
			// labelSyncMessage
			// 
			this.labelSyncMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelSyncMessage.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSyncMessage.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.labelSyncMessage.Location = new System.Drawing.Point(96, 96);
			this.labelSyncMessage.Name = "labelSyncMessage";
			this.labelSyncMessage.Size = new System.Drawing.Size(240, 48);
			this.labelSyncMessage.TabIndex = 7;
			this.labelSyncMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBoxSyncing
			// 
			this.pictureBoxSyncing.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxSyncing.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxSyncing.Image")));
			this.pictureBoxSyncing.Location = new System.Drawing.Point(72, 24);
			this.pictureBoxSyncing.Name = "pictureBoxSyncing";
			this.pictureBoxSyncing.Size = new System.Drawing.Size(285, 35);
			this.pictureBoxSyncing.TabIndex = 8;
			this.pictureBoxSyncing.TabStop = false;
			this.pictureBoxSyncing.Visible = false;
			// 
			// pictureBoxAborted
			// 
			this.pictureBoxAborted.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxAborted.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxAborted.Image")));
			this.pictureBoxAborted.Location = new System.Drawing.Point(72, 24);
			this.pictureBoxAborted.Name = "pictureBoxAborted";
			this.pictureBoxAborted.Size = new System.Drawing.Size(285, 35);
			this.pictureBoxAborted.TabIndex = 9;
			this.pictureBoxAborted.TabStop = false;
			this.pictureBoxAborted.Visible = false;
			// 
			// pictureBoxComplete
			// 
			this.pictureBoxComplete.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxComplete.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxComplete.Image")));
			this.pictureBoxComplete.Location = new System.Drawing.Point(72, 24);
			this.pictureBoxComplete.Name = "pictureBoxComplete";
			this.pictureBoxComplete.Size = new System.Drawing.Size(285, 35);
			this.pictureBoxComplete.TabIndex = 10;
			this.pictureBoxComplete.TabStop = false;
			this.pictureBoxComplete.Visible = false;
			// 
			// pictureBoxCalculating
			// 
			this.pictureBoxCalculating.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxCalculating.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBoxCalculating.Image")));
			this.pictureBoxCalculating.Location = new System.Drawing.Point(72, 24);
			this.pictureBoxCalculating.Name = "pictureBoxCalculating";
			this.pictureBoxCalculating.Size = new System.Drawing.Size(285, 35);
			this.pictureBoxCalculating.TabIndex = 11;
			this.pictureBoxCalculating.TabStop = false;
			this.pictureBoxCalculating.Visible = false;
			// 
			// itemsCountingLabel
			// 
			this.itemsCountingLabel.BackColor = System.Drawing.Color.Transparent;
			this.itemsCountingLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.itemsCountingLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.itemsCountingLabel.Location = new System.Drawing.Point(312, 120);
			this.itemsCountingLabel.Name = "itemsCountingLabel";
			this.itemsCountingLabel.Size = new System.Drawing.Size(80, 24);
			this.itemsCountingLabel.TabIndex = 12;
			this.itemsCountingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(72, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 48);
			this.label1.TabIndex = 13;
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// fenteVia1
			// 
			this.fenteVia1.BackColor = System.Drawing.Color.Transparent;
			this.fenteVia1.CursorEndX = 361;
			this.fenteVia1.CursorStartX = 65;
			this.fenteVia1.CursorY = 20;
			this.fenteVia1.ImageBarCenter = ((System.Drawing.Image)(resources.GetObject("fenteVia1.ImageBarCenter")));
			this.fenteVia1.ImageBarEnd = ((System.Drawing.Image)(resources.GetObject("fenteVia1.ImageBarEnd")));
			this.fenteVia1.ImageBarLeft = ((System.Drawing.Image)(resources.GetObject("fenteVia1.ImageBarLeft")));
			this.fenteVia1.ImageBarRight = ((System.Drawing.Image)(resources.GetObject("fenteVia1.ImageBarRight")));
			this.fenteVia1.ImageCircle = ((System.Drawing.Image)(resources.GetObject("fenteVia1.ImageCircle")));
			this.fenteVia1.ImageCircleAlt = ((System.Drawing.Image)(resources.GetObject("fenteVia1.ImageCircleAlt")));
			this.fenteVia1.Location = new System.Drawing.Point(29, 47);
			this.fenteVia1.Name = "fenteVia1";
			this.fenteVia1.RotateCircle = true;
			this.fenteVia1.Size = new System.Drawing.Size(360, 64);
			this.fenteVia1.TabIndex = 15;
			this.fenteVia1.TranslateX = 32F;
			this.fenteVia1.TranslateY = 32.5F;
			this.fenteVia1.UseDefaultImageCircle = true;
			this.fenteVia1.Value = 100;
			// 
			// SyncDialog
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(423, 208);
			this.Controls.Add(this.itemsCountingLabel);
			this.Controls.Add(this.labelSyncMessage);
			this.Controls.Add(this.labelPercent);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.fenteVia1);
			this.Controls.Add(this.pictureBoxCalculating);
			this.Controls.Add(this.pictureBoxComplete);
			this.Controls.Add(this.pictureBoxAborted);
			this.Controls.Add(this.pictureBoxSyncing);
			this.Controls.Add(this.bitmapButtonFinish);
			this.Controls.Add(this.bitmapButtonStop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SyncDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Syncing";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SyncDialog_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private VelraLor.LabelsEx.LanguageLabel label1;

		private void SyncDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Detaches from the engine before closing.
			UnsetEventHandlersForAppEngine();
			
		}

		/// <summary>
		/// Pauses whichever phase is running, either the calculation thread with its timer or the
		/// engine sync, while a confirmation box asks about cancelling.
		/// </summary>
		private void bitmapButtonStop_Click(object sender, System.EventArgs e)
		{
			if(this.calculationThread.IsAlive)
			{
				this.calculationThread.Suspend();
				calculationTimer.Stop();
			}
			else
			{
				appEngine.suspendSynchronizingAndWaitForActiveProfile();
			}
			if(System.Windows.Forms.MessageBox.Show(ConfirmCancelSyncProcess, ConfirmText, 
				System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
			{
				if(this.calculationThread.IsAlive)
				{
					this.calculationThread.Resume();
					calculationTimer.Start();
					// The worker is resumed with the flag set. It sees the flag in
					// calculationSummary or calculation and exits through kill.
					this.calculationAborted = true;
				}
				else
				{
					appEngine.resumeSynchronizingAndWaitForActiveProfile();
				}
				// After a confirmed cancel, both phases go through the same abort sequence.
				this.abortProcess();
			}
			else
			{
				if(this.calculationThread.IsAlive)
				{
					// The thread is resumed only if it is still suspended or being suspended.
					if((this.calculationThread.ThreadState & (System.Threading.ThreadState.Suspended | System.Threading.ThreadState.SuspendRequested)) != 0)
					{
						this.calculationThread.Resume();
					}
					calculationTimer.Start();
				}
				else
				{
					appEngine.resumeSynchronizingAndWaitForActiveProfile();
				}
			}
		}

		private void bitmapButtonFinish_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Disables Stop, shows the aborted status and message, and asks the engine to abort.
		/// onProgress is removed for the duration of the abort call so engine progress does not
		/// move the bar, and it is added back afterwards. The timer also runs in increasing mode
		/// for that call.
		/// </summary>
		private void abortProcess()
		{
			this.bitmapButtonStop.Enabled = false;
			this.showStatus(SynchronizationStatus.Aborted);
			this.labelSyncMessage.Text = CancelSyncMessageFormat;

			this.decrement_progress = true;
			this.calculationTimer.Start();
			this.appEngine.onProgress -= new TalleMex.Engine.AppEngine.onProgressDelegate(this.appEngine_onProgress);
			this.appEngine.abortSynchronizingForActiveProfile();
			this.calculationTimer.Stop();
			this.appEngine.onProgress += new TalleMex.Engine.AppEngine.onProgressDelegate(this.appEngine_onProgress);
			this.decrement_progress = false;
		}


		private bool decrement_progress
		{
			get {return m_decrement_progress;}
			set {m_decrement_progress = value;}
		}

		private bool m_decrement_progress = false;

		/// <summary>
		/// Eases the bar with step = (1 - e^(-0.2x)) * 95. For example, x = 0.1 gives about 1.9,
		/// shown as 1, and x = 1.0 gives about 17.2, shown as 17. The values approach but never
		/// reach 95.
		/// </summary>
		private void calculationTimer_Tick(object sender, System.EventArgs e)
		{
			if(this.decrement_progress)
			{
				if(fenteVia1.Value < 100)
				{
					// In increasing mode x grows by 0.1 per tick while the bar is below 100.
					scanPositionArg += 0.1;
	
					double step = (1 - Math.Pow(Math.Exp(-scanPositionArg), 0.2)) * 95.0;
					updateProgressValue((int)step);
				}
			}
			else
			{
				if(fenteVia1.Value > 0)
				{
					// Otherwise x shrinks by 0.1 per tick while the bar is above 0. A bar already
					// at 0, as at the start of the calculation, stays at 0.
					scanPositionArg -= 0.1;
	
					double step = (1 - Math.Pow(Math.Exp(-scanPositionArg), 0.2)) * 95.0;
					updateProgressValue((int)step);
				}
			}
		}

		#endregion
	}
}
