/*
 * Builds the top section of a skinned window from an XML node: tool buttons from named Button
 * nodes and one profile button per profile, made from the ProfileButton template. Profiles and
 * buttons sit in two parallel lists with shared indexes; _selectedIndex marks the pushed one and
 * _first the first shown. PlaceProfileButtons turns that state into positions and visibility after
 * every change and resize. Button clicks and text edits become the section's events with the
 * profile's index and object.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using VelraLor.Buttons;

namespace SlingShotGUI.Tools.Scale9
{
	/// <summary>
	/// Top section: one editable button per profile, built from the ProfileButton node and placed
	/// side by side from its X (scrolled with the ScrollLeft/ScrollRight buttons when they do not
	/// fit), and the window's tool buttons, each placed XRight pixels from the right edge.
	/// </summary>
	public class Scale9ProfileListSection : Scale9Section
	{
		public delegate void SelectedIndexChangedDelegate(Scale9ProfileListSection sender, int index, object profile);
		public delegate void TextChangedByUserInputDelegate(object sender, int index, object profile);
		public delegate void TextChangingByUserInputDelegate(object sender, int index, object profile);

		public event SelectedIndexChangedDelegate SelectedIndexChanged;
		public event TextChangedByUserInputDelegate TextChangedByUserInput;
		public event TextChangingByUserInputDelegate TextChangingByUserInput;

		private PictureButtonAligned _sync;
		private PictureButtonAligned _settings;
		private PictureButtonAligned _help;
		private PictureButtonAligned _minimize;
		private PictureButtonAligned _maximize;
		private PictureButtonAligned _restore;
		private PictureButtonAligned _close;
		private PictureButtonAligned _scrollLeft;
		private PictureButtonAligned _scrollRight;
		/// <summary>
		/// Every button made by AddToolButton, the scroll buttons included; VisibleSlots and
		/// OnSizeChanged walk it to find the right-aligned ones.
		/// </summary>
		private ArrayList _toolButtons = new ArrayList();

		/// <summary>
		/// Layout and images from the ProfileButton node; its X, Y and Width give the first slot
		/// and the step between slots.
		/// </summary>
		private Scale9Button _profileTemplate = new Scale9Button();
		/// <summary>
		/// The profile at index i belongs to the button at index i in _buttons; both lists are
		/// added to and removed from together.
		/// </summary>
		private ArrayList _profiles = new ArrayList();
		private ArrayList _buttons = new ArrayList();
		private int _selectedIndex = -1;
		private int _first = 0;

		public PictureButton SyncButton { get { return _sync; } }
		public PictureButton SettingsButton { get { return _settings; } }
		public PictureButton HelpButton { get { return _help; } }
		public PictureButton MinimizeButton { get { return _minimize; } }
		public PictureButton MaximizeButton { get { return _maximize; } }
		public PictureButton RestoreButton { get { return _restore; } }
		public PictureButton CloseButton { get { return _close; } }

		public override void InitFromXmlNode(XmlNode n, string TempPath)
		{
			base.InitFromXmlNode(n, TempPath);

			_sync = AddToolButton(n, TempPath, "Sync");
			_settings = AddToolButton(n, TempPath, "Settings");
			_help = AddToolButton(n, TempPath, "Help");
			_minimize = AddToolButton(n, TempPath, "Minimize");
			_maximize = AddToolButton(n, TempPath, "Maximize");
			_restore = AddToolButton(n, TempPath, "Restore");
			_close = AddToolButton(n, TempPath, "Close");
			_scrollLeft = AddToolButton(n, TempPath, "ScrollLeft");
			_scrollRight = AddToolButton(n, TempPath, "ScrollRight");
			_scrollLeft.Click += new EventHandler(scrollLeft_Click);
			_scrollRight.Click += new EventHandler(scrollRight_Click);
			// Starts in the normal-window state: Maximize shown, Restore hidden.
			SetMaximizedState(false);

			// Must precede any AddProfileButton, since new buttons and the slot layout come from
			// this template.
			_profileTemplate.StoreButtonInfo(n.SelectSingleNode("ProfileButton"), TempPath);

			this.MouseDown += new MouseEventHandler(this.mouseDown);
			this.MouseUp += new MouseEventHandler(this.mouseUp);
			this.DoubleClick += new EventHandler(this.mouseDblClick);
		}

		private PictureButtonAligned AddToolButton(XmlNode n, string TempPath, string name)
		{
			PictureButtonAligned button = new Scale9Button().ParsePictureButtonAligned(n.SelectSingleNode("Button[@name='" + name + "']"), TempPath);
			_toolButtons.Add(button);
			this.Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Shows Restore in place of Maximize while the window is maximized.
		/// </summary>
		public void SetMaximizedState(bool maximized)
		{
			_maximize.Visible = !maximized;
			_restore.Visible = maximized;
		}

		#region Profile list

		public int Count
		{
			get { return _profiles.Count; }
		}

		public object GetProfile(int index)
		{
			return _profiles[index];
		}

		public object SelectedProfile
		{
			get { return (_selectedIndex == -1) ? null : _profiles[_selectedIndex]; }
		}

		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set { SelectProfile(value, true); }
		}

		public void SelectProfile(int index)
		{
			SelectProfile(index, true);
		}

		/// <summary>
		/// Pushes the profile's button and pops the others; -1 selects none. getEvent decides
		/// whether SelectedIndexChanged is raised.
		/// </summary>
		public void SelectProfile(int index, bool getEvent)
		{
			_selectedIndex = index;
			for (int i = 0; i < _buttons.Count; i++)
			{
				((PictureListBoxButton)_buttons[i]).Checked = (i == index);
			}
			// Scrolls only when the selected button is off screen, then puts it in the first slot:
			// 3 slots, _first 0, select 5 gives _first 5.
			if (index != -1 && (index < _first || index >= _first + VisibleSlots()))
			{
				_first = index;
			}
			PlaceProfileButtons();

			if (getEvent && SelectedIndexChanged != null)
			{
				SelectedIndexChanged(this, index, SelectedProfile);
			}
		}

		public void AddProfileButton(object profile)
		{
			PictureListBoxButton button = _profileTemplate.GetPictureListBoxButton();
			button.Caption = profile.ToString();
			button.ToolTip = profile.ToString();
			// Editable lets the user rename the profile on its button; edits come back through the
			// two text handlers below.
			button.Editable = true;
			button.Click += new EventHandler(profileButton_Click);
			button.TextChangingByUserInput += new EventHandler(profileButton_TextChangingByUserInput);
			button.TextChangedByUserInput += new EventHandler(profileButton_TextChangedByUserInput);

			_profiles.Add(profile);
			_buttons.Add(button);
			this.Controls.Add(button);
			PlaceProfileButtons();
		}

		/// <summary>
		/// Removing the selected profile leaves none selected and says so through
		/// SelectedIndexChanged.
		/// </summary>
		public void RemoveProfileButton(int index)
		{
			Control button = (Control)_buttons[index];
			this.Controls.Remove(button);
			button.Dispose();
			_buttons.RemoveAt(index);
			_profiles.RemoveAt(index);

			// Keeps _first on an existing profile: 4 profiles, _first 3, remove one; 3 remain and
			// _first becomes 2.
			if (_first > 0 && _first >= _profiles.Count)
			{
				_first = _profiles.Count - 1;
			}
			if (index == _selectedIndex)
			{
				SelectProfile(-1, true);
			}
			else
			{
				// Later profiles move down one index, so the selection follows: selected 4, remove
				// 1, selected 3; no event, as the same profile stays selected.
				if (index < _selectedIndex)
				{
					_selectedIndex--;
				}
				PlaceProfileButtons();
			}
		}

		public void Clear()
		{
			while (_buttons.Count > 0)
			{
				Control button = (Control)_buttons[0];
				this.Controls.Remove(button);
				button.Dispose();
				_buttons.RemoveAt(0);
			}
			_profiles.Clear();
			_selectedIndex = -1;
			_first = 0;
			PlaceProfileButtons();
		}

		private void profileButton_Click(object sender, EventArgs e)
		{
			// The button's index in _buttons is also the profile's index; clicking the already
			// pushed profile raises nothing.
			int index = _buttons.IndexOf(sender);
			if (index != _selectedIndex)
			{
				SelectProfile(index, true);
			}
		}

		private void profileButton_TextChangingByUserInput(object sender, EventArgs e)
		{
			int index = _buttons.IndexOf(sender);
			if (TextChangingByUserInput != null)
			{
				// The sender passed on is the profile button, not the section.
				TextChangingByUserInput(sender, index, _profiles[index]);
			}
		}

		private void profileButton_TextChangedByUserInput(object sender, EventArgs e)
		{
			int index = _buttons.IndexOf(sender);
			if (TextChangedByUserInput != null)
			{
				TextChangedByUserInput(sender, index, _profiles[index]);
			}
		}

		#endregion

		#region Layout

		/// <summary>
		/// Profile buttons fit between the template's X and the leftmost right-aligned button.
		/// </summary>
		private int VisibleSlots()
		{
			int right = Width;
			foreach (PictureButtonAligned button in _toolButtons)
			{
				if (button.XRight != -1)
				{
					// Only tool buttons with an XRight limit the strip; the smallest Left among
					// them becomes its right end.
					right = Math.Min(right, button.Left);
				}
			}
			int width = Math.Max(1, _profileTemplate.Width);
			// Width 800, leftmost right-aligned button at 600, template X 100 and width 120 give
			// (600 - 100) / 120 = 4 slots. The Max calls keep the result at least 1 and the
			// divisor nonzero.
			return Math.Max(1, (right - _profileTemplate.X) / width);
		}

		private void PlaceProfileButtons()
		{
			int slots = VisibleSlots();
			for (int i = 0; i < _buttons.Count; i++)
			{
				Control button = (Control)_buttons[i];
				int slot = i - _first;
				button.Visible = (slot >= 0 && slot < slots);
				// Hidden buttons still get their slot's location, which is negative for those
				// scrolled off to the left.
				button.Location = new System.Drawing.Point(_profileTemplate.X + slot * _profileTemplate.Width, _profileTemplate.Y);
			}
			// The scroll buttons are null until InitFromXmlNode creates them, and placement can
			// already run from OnSizeChanged.
			if (_scrollLeft != null)
			{
				_scrollLeft.Enabled = (_first > 0);
				_scrollRight.Enabled = (_first + slots < _buttons.Count);
			}
		}

		private void scrollLeft_Click(object sender, EventArgs e)
		{
			if (_first > 0)
			{
				_first--;
				PlaceProfileButtons();
			}
		}

		private void scrollRight_Click(object sender, EventArgs e)
		{
			if (_first + VisibleSlots() < _buttons.Count)
			{
				_first++;
				PlaceProfileButtons();
			}
		}

		/// <summary>
		/// Tool buttons with an XRight keep that distance between their right edge and the
		/// section's.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			foreach (PictureButtonAligned button in _toolButtons)
			{
				if (button.XRight != -1)
				{
					// Section width 800, XRight 10, button width 30 give Left 760, keeping the
					// right edge 10 pixels from the section's.
					button.Left = Width - button.XRight - button.Width;
				}
			}
			PlaceProfileButtons();
			base.OnSizeChanged(e);
		}

		#endregion

		#region Mouse Events
		private void mouseDown(object sender, MouseEventArgs e)
		{
			// Only presses on the section's own background reach here; the buttons on it receive
			// their own mouse events.
			MouseClicked(e.X, e.Y);
		}

		private void mouseUp(object sender, MouseEventArgs e)
		{
			ClearMousePosition();
		}

		private void mouseDblClick(object sender, EventArgs e)
		{
			DoDoubleClick();
		}
		#endregion
	}
}
