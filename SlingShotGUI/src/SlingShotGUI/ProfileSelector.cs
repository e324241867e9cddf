/*
 * Wraps a Scale9ProfileListSection and forwards the profile list, selection and enablement to it;
 * Initialize must run first and leaves the section disabled.
 */
using SlingShotGUI.Tools.Scale9;

namespace SlingShotGUI
{
	public class ProfileSelector
	{
		private Scale9ProfileListSection _section;

		public Scale9ProfileListSection Section
		{
			get
			{
				return _section;
			}
		}

		public bool Enabled
		{
			get
			{
				return _section.Enabled;
			}

			set
			{
				_section.Enabled = value;
			}
		}

		public ProfileSelector()
		{
		}

		public void Initialize(Scale9ProfileListSection s)
		{
			_section = s;
			// no active profiles at startup
			Enabled = false;
		}

		/// <summary>
		/// Adds a button whose profile object is an empty string, unlike AddProfile, which passes
		/// the caller's object.
		/// </summary>
		public void AddProfileButton()
		{
			_section.AddProfileButton("");
		}

		public int Count
		{
			get
			{
				return _section.Count;
			}
		}

		public object SelectedProfile
		{
			get
			{
				return _section.SelectedProfile;
			}
		}

		public int SelectedIndex
		{
			get
			{
				return _section.SelectedIndex;
			}

			// Unlike DeviceSelector, this assigns the section's own SelectedIndex rather than
			// calling a select method.
			set
			{
				_section.SelectedIndex = value;
			}
		}

		public void SelectProfile(int index)
		{
			_section.SelectProfile(index);
		}

		/// <summary>
		/// getEvent is handed to the section unchanged.
		/// </summary>
		public void SelectProfile(int index, bool getEvent)
		{
			_section.SelectProfile(index, getEvent);
		}

		public void AddProfile(object profile)
		{
			_section.AddProfileButton(profile);
		}

		public void RemoveProfile(int index)
		{
			_section.RemoveProfileButton(index);
		}
		
		public void Clear()
		{
			_section.Clear();
		}

		public object GetProfile(int index)
		{
			return _section.GetProfile(index);
		}
	}
}
