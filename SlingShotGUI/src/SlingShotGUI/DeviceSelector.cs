/*
 * Wraps a Scale9MediaDevicesSection and forwards device listing, selection, activation and
 * enablement to it. Initialize must run before any other member, because every member dereferences
 * the section it stores, and Initialize also leaves the section disabled.
 */
using SlingShotGUI.Tools.Scale9;
using VelraLor.Buttons;
using TalleMex.Util;

namespace SlingShotGUI
{
	public class DeviceSelector
	{
		private Scale9MediaDevicesSection _section;

		public Scale9MediaDevicesSection Section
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

		public DeviceSelector()
		{
		}

		public void Initialize(Scale9MediaDevicesSection s)
		{
			_section = s;
			// no active devices at startup
			Enabled = false;
		}

		/// <summary>
		/// The three button properties expose the section's device buttons one to one.
		/// </summary>
		public PictureDeviceBoxButton DeviceButtonFirst
		{
			get
			{
				return _section.DeviceButton1;
			}
		}

		public PictureDeviceBoxButton DeviceButtonSecond
		{
			get
			{
				return _section.DeviceButton2;
			}
		}

		public PictureDeviceBoxButton DeviceButtonThird
		{
			get
			{
				return _section.DeviceButton3;
			}
		}

		public void Clear()
		{
			_section.Clear();
		}

		public object GetDevice(int index)
		{
			return _section.GetDevice(index);
		}

		public int Count
		{
			get
			{
				return _section.Count;
			}
		}

		public object SelectedDevice
		{
			get
			{
				return _section.SelectedDevice;
			}
		}

		public object ActiveDevice
		{
			get
			{
				return _section.ActiveDevice;
			}
		}

		public void AddDevice(object device)
		{
			_section.AddDeviceButton(device);
		}

		/// <summary>
		/// Setting the index goes through the section's SelectDevice, so it behaves like calling
		/// SelectDevice.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				return _section.SelectedIndex;
			}

			set
			{
				_section.SelectDevice(value);
			}
		}

		/// <summary>
		/// Setting the index goes through ActivateDevice; the active device and the selected device
		/// are read from separate section properties.
		/// </summary>
		public int ActiveIndex
		{
			get
			{
				return _section.ActiveIndex;
			}

			set
			{
				_section.ActivateDevice(value);
			}
		}

		public void SelectDevice(int index)
		{
			_section.SelectDevice(index);
		}

		public void ActivateDevice(int index)
		{
			_section.ActivateDevice(index);
		}
		
		/// <summary>
		/// BindSelector calls this when a media type other than none is chosen.
		/// </summary>
		public void UnselectDevices()
		{
			_section.UnselectDevices();
		}

		public void RemoveDevice(int index)
		{
			_section.RemoveDeviceButton(index);
		}
	}
}
