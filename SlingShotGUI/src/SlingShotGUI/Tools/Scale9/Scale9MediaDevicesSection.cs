/*
 * Builds the left section of a skinned window from an XML node: four media buttons that act as a
 * radio group, and three device buttons forming a scrolled window over a list of device objects.
 * Device state is the list plus three indexes, selected, active and _first, the list index on the
 * top button; every change ends in RefreshDeviceButtons, which maps buttons to devices. Clicks
 * become SelectMediaType or SelectDevice, which raise the public events, and drags are passed out
 * through DragEnterExt and DragDropExt. InitFromXmlNode must run first, as it creates every
 * button.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using TalleMex.Media;
using TalleMex.Util.Localization;
using VelraLor.Buttons;

namespace SlingShotGUI.Tools.Scale9
{
	/// <summary>
	/// Left section: the four media type buttons (Button nodes Photos, Music, Videos, Contacts)
	/// and three device buttons (Device1..Device3) that show the connected devices, scrolled with
	/// DevicesUp/DevicesDown when there are more. A device can be selected (shown) and, apart from
	/// that, active (the one synchronized).
	/// </summary>
	public class Scale9MediaDevicesSection : Scale9Section
	{
		public delegate void SelectedMediaTypeChangedDelegate(MediaTypeFlags mediaType);
		public delegate void SelectedIndexChangedDelegate(Scale9MediaDevicesSection sender, int index, object device);

		public event SelectedMediaTypeChangedDelegate SelectedMediaTypeChanged;
		public event SelectedIndexChangedDelegate SelectedIndexChanged;
		public event DragEventHandler DragEnterExt;
		public event DragEventHandler DragDropExt;

		private PictureListBoxButton _photos;
		private PictureListBoxButton _music;
		private PictureListBoxButton _videos;
		private PictureListBoxButton _contacts;
		private MediaTypeFlags _selectedMediaType = MediaTypeFlags.none;

		/// <summary>
		/// Its Length of three sets the size of the scrolled window; the loops and the scroll
		/// bounds all use it.
		/// </summary>
		private PictureDeviceBoxButton[] _deviceButtons = new PictureDeviceBoxButton[3];
		private PictureButtonAligned _devicesUp;
		private PictureButtonAligned _devicesDown;
		/// <summary>
		/// Device objects in the order added; the indexes taken and returned by the public members
		/// refer to this list, not to the buttons.
		/// </summary>
		private ArrayList _devices = new ArrayList();
		/// <summary>
		/// Index into _devices or -1 for none; SelectedDevice and ActiveDevice read -1 as null.
		/// </summary>
		private int _selectedIndex = -1;
		private int _activeIndex = -1;
		/// <summary>
		/// Button i shows device _first + i.
		/// </summary>
		private int _first = 0;

		public PictureListBoxButton PhotosButton { get { return _photos; } }
		public PictureListBoxButton MusicButton { get { return _music; } }
		public PictureListBoxButton VideosButton { get { return _videos; } }
		public PictureListBoxButton ContactsButton { get { return _contacts; } }
		public PictureDeviceBoxButton DeviceButton1 { get { return _deviceButtons[0]; } }
		public PictureDeviceBoxButton DeviceButton2 { get { return _deviceButtons[1]; } }
		public PictureDeviceBoxButton DeviceButton3 { get { return _deviceButtons[2]; } }

		public override void InitFromXmlNode(XmlNode n, string TempPath)
		{
			base.InitFromXmlNode(n, TempPath);

			_photos = AddMediaButton(n, TempPath, "Photos");
			_music = AddMediaButton(n, TempPath, "Music");
			_videos = AddMediaButton(n, TempPath, "Videos");
			_contacts = AddMediaButton(n, TempPath, "Contacts");

			for (int i = 0; i < _deviceButtons.Length; i++)
			{
				// The XPath picks the Button child named Device1, Device2 or Device3, so button i
				// takes the node numbered i + 1.
				_deviceButtons[i] = new Scale9Button().ParsePictureDeviceBoxButton(n.SelectSingleNode("Button[@name='Device" + (i + 1) + "']"), TempPath);
				_deviceButtons[i].Click += new EventHandler(deviceButton_Click);
				this.Controls.Add(_deviceButtons[i]);
			}
			_devicesUp = new Scale9Button().ParsePictureButtonAligned(n.SelectSingleNode("Button[@name='DevicesUp']"), TempPath);
			_devicesDown = new Scale9Button().ParsePictureButtonAligned(n.SelectSingleNode("Button[@name='DevicesDown']"), TempPath);
			_devicesUp.Click += new EventHandler(devicesUp_Click);
			_devicesDown.Click += new EventHandler(devicesDown_Click);
			this.Controls.Add(_devicesUp);
			this.Controls.Add(_devicesDown);
			// Run once so that, with no devices yet, all device buttons are hidden and both scroll
			// buttons disabled.
			RefreshDeviceButtons();

			// Files dragged onto the section or a media button are handed to the window.
			this.AllowDrop = true;
			this.DragEnter += new DragEventHandler(section_DragEnter);
			this.DragDrop += new DragEventHandler(section_DragDrop);
		}

		private PictureListBoxButton AddMediaButton(XmlNode n, string TempPath, string name)
		{
			PictureListBoxButton button = new Scale9Button().ParsePictureListBoxButton(n.SelectSingleNode("Button[@name='" + name + "']"), TempPath);
			// The sender handed on is the button itself, so a subscriber can tell which media type
			// a drop landed on.
			button.AllowDrop = true;
			button.DragEnter += new DragEventHandler(section_DragEnter);
			button.DragDrop += new DragEventHandler(section_DragDrop);
			button.Click += new EventHandler(mediaButton_Click);
			this.Controls.Add(button);
			return button;
		}

		private void section_DragEnter(object sender, DragEventArgs e)
		{
			if (DragEnterExt != null)
			{
				DragEnterExt(sender, e);
			}
		}

		private void section_DragDrop(object sender, DragEventArgs e)
		{
			if (DragDropExt != null)
			{
				DragDropExt(sender, e);
			}
		}

		#region Media types

		public MediaTypeFlags SelectedMediaType
		{
			get { return _selectedMediaType; }
		}

		public void SelectMediaType(MediaTypeFlags mediaType)
		{
			SelectMediaType(mediaType, true);
		}

		/// <summary>
		/// Pushes the button of mediaType and pops the others; MediaTypeFlags.none pops all.
		/// getEvent decides whether SelectedMediaTypeChanged is raised.
		/// </summary>
		public void SelectMediaType(MediaTypeFlags mediaType, bool getEvent)
		{
			_selectedMediaType = mediaType;
			// Each button is compared on its own, so at most one is pushed; a combined flags value
			// equals none of the four and pops them all.
			_photos.Checked = (mediaType == MediaTypeFlags.Pictures);
			_music.Checked = (mediaType == MediaTypeFlags.Audio);
			_videos.Checked = (mediaType == MediaTypeFlags.Video);
			_contacts.Checked = (mediaType == MediaTypeFlags.Contacts);

			if (getEvent && SelectedMediaTypeChanged != null)
			{
				SelectedMediaTypeChanged(mediaType);
			}
		}

		private void mediaButton_Click(object sender, EventArgs e)
		{
			// The last branch needs no test because only the four media buttons made by
			// AddMediaButton subscribe this handler.
			if (sender == _photos)
				SelectMediaType(MediaTypeFlags.Pictures);
			else if (sender == _music)
				SelectMediaType(MediaTypeFlags.Audio);
			else if (sender == _videos)
				SelectMediaType(MediaTypeFlags.Video);
			else
				SelectMediaType(MediaTypeFlags.Contacts);
		}

		private static string MBText
		{
			get { return Localizer.GetString("MBText"); }
		}

		/// <summary>
		/// A media button's caption holds its profile's item count and size, e.g. "12 / 34.5 MB".
		/// </summary>
		public void UpdatePhotosMediaInfo(int files, double sizeMB)
		{
			// 12 files of 34.56 MB give "12 / 34.6" plus MBText; "0.#" drops a zero decimal, so
			// 34.0 shows as "34".
			_photos.Caption = String.Format("{0} / {1:0.#} {2}", files, sizeMB, MBText);
		}

		public void UpdateMusicMediaInfo(int files, double sizeMB)
		{
			_music.Caption = String.Format("{0} / {1:0.#} {2}", files, sizeMB, MBText);
		}

		public void UpdateVideosMediaInfo(int files, double sizeMB)
		{
			_videos.Caption = String.Format("{0} / {1:0.#} {2}", files, sizeMB, MBText);
		}

		public void UpdateContactsMediaInfo(int contacts)
		{
			// Contacts have no size, so only the count is shown.
			_contacts.Caption = contacts.ToString();
		}

		public void SetMediaButtonPhotosEnabled(bool enabled)
		{
			_photos.Enabled = enabled;
		}

		public void SetMediaButtonMusicEnabled(bool enabled)
		{
			_music.Enabled = enabled;
		}

		public void SetMediaButtonVideosEnabled(bool enabled)
		{
			_videos.Enabled = enabled;
		}

		public void SetMediaButtonContactsEnabled(bool enabled)
		{
			_contacts.Enabled = enabled;
		}

		#endregion

		#region Devices

		public int Count
		{
			get { return _devices.Count; }
		}

		public object GetDevice(int index)
		{
			return _devices[index];
		}

		public int SelectedIndex
		{
			get { return _selectedIndex; }
		}

		public object SelectedDevice
		{
			// Any value other than -1 is read straight from the list, so it must still be in
			// range.
			get { return (_selectedIndex == -1) ? null : _devices[_selectedIndex]; }
		}

		public int ActiveIndex
		{
			get { return _activeIndex; }
		}

		public object ActiveDevice
		{
			get { return (_activeIndex == -1) ? null : _devices[_activeIndex]; }
		}

		public void AddDeviceButton(object device)
		{
			_devices.Add(device);
			// Appending moves no existing index, so selection and active device stay as they are.
			RefreshDeviceButtons();
		}

		/// <summary>
		/// A removed selected or active device leaves none selected or active.
		/// </summary>
		public void RemoveDeviceButton(int index)
		{
			_devices.RemoveAt(index);
			// With devices 0 to 4 and 3 selected, removing 1 makes it 2, removing 3 makes it -1,
			// removing 4 leaves 3.
			_selectedIndex = ShiftOnRemove(_selectedIndex, index);
			_activeIndex = ShiftOnRemove(_activeIndex, index);
			// Pulls the window back when it would run past the end: 5 devices, _first 2, remove
			// one; 2 + 3 > 4, so _first becomes 1 and the buttons show devices 1 to 3.
			if (_first > 0 && _first + _deviceButtons.Length > _devices.Count)
			{
				_first--;
			}
			RefreshDeviceButtons();
		}

		private static int ShiftOnRemove(int current, int removed)
		{
			if (current == removed)
				return -1;
			return (current > removed) ? current - 1 : current;
		}

		public void Clear()
		{
			_devices.Clear();
			_selectedIndex = -1;
			_activeIndex = -1;
			_first = 0;
			RefreshDeviceButtons();
		}

		/// <summary>
		/// Selects the device and raises SelectedIndexChanged.
		/// </summary>
		public void SelectDevice(int index)
		{
			_selectedIndex = index;
			// The window moves only when the device is off screen, starting at it but no later
			// than the last full window: with 6 devices, selecting 5 gives Min(5, Max(0, 3)) = 3,
			// showing 3 to 5; with 2 devices the Max gives 0.
			if (index != -1 && (index < _first || index >= _first + _deviceButtons.Length))
			{
				_first = Math.Min(index, Math.Max(0, _devices.Count - _deviceButtons.Length));
			}
			RefreshDeviceButtons();

			if (SelectedIndexChanged != null)
			{
				// Raised on every call, even if the index did not change; the device is null for
				// -1.
				SelectedIndexChanged(this, index, SelectedDevice);
			}
		}

		public void ActivateDevice(int index)
		{
			// Only the drawing changes: unlike SelectDevice no event is raised and the window does
			// not scroll to show it.
			_activeIndex = index;
			RefreshDeviceButtons();
		}

		public void UnselectDevices()
		{
			_selectedIndex = -1;
			RefreshDeviceButtons();
		}

		private void deviceButton_Click(object sender, EventArgs e)
		{
			// Array.IndexOf gives the clicked button's place 0 to 2; adding _first gives the
			// device's list index.
			SelectDevice(_first + Array.IndexOf(_deviceButtons, sender));
		}

		private void devicesUp_Click(object sender, EventArgs e)
		{
			if (_first > 0)
			{
				_first--;
				RefreshDeviceButtons();
			}
		}

		private void devicesDown_Click(object sender, EventArgs e)
		{
			// Scrolls only while a device is hidden below the last button; 4 devices allow _first
			// 0 and 1.
			if (_first + _deviceButtons.Length < _devices.Count)
			{
				_first++;
				RefreshDeviceButtons();
			}
		}

		/// <summary>
		/// Each device button shows the device at its place in the scrolled list, or hides.
		/// </summary>
		private void RefreshDeviceButtons()
		{
			for (int i = 0; i < _deviceButtons.Length; i++)
			{
				int index = _first + i;
				PictureDeviceBoxButton button = _deviceButtons[i];
				// Buttons past the end of the list are hidden and keep their old caption and data
				// until shown again.
				button.Visible = (index < _devices.Count);
				if (index < _devices.Count)
				{
					button.Caption = _devices[index].ToString();
					button.Data = _devices[index];
					// Both flags are passed, so a button can show a device as selected, active,
					// both or neither.
					button.SetState(index == _selectedIndex, index == _activeIndex);
				}
			}
			_devicesUp.Enabled = (_first > 0);
			_devicesDown.Enabled = (_first + _deviceButtons.Length < _devices.Count);
		}

		#endregion
	}
}
