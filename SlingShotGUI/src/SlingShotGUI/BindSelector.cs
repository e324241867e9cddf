/*
 * Couples the media, device and profile selectors so that a media-type choice and a device choice
 * exclude each other. Each selector setter subscribes a handler to its section's event. A media
 * type other than none clears the device selection, and selecting a device resets the media type
 * to none on the sending section.
 */
using TalleMex.Media;
using SlingShotGUI.Tools.Scale9;
using TalleMex.Util;

namespace SlingShotGUI
{
	public class BindSelector
	{
		private MediaSelector mediaSelector;
		private DeviceSelector deviceSelector;
		private ProfileSelector profileSelector;

		public MediaSelector MediaSelector
		{
			get
			{
				return mediaSelector;
			}

			set
			{
				mediaSelector = value;
				// Section must already be set through MediaSelector.Initialize, or this
				// dereference fails; each assignment adds a further subscription.
				mediaSelector.Section.SelectedMediaTypeChanged += new Scale9MediaDevicesSection.SelectedMediaTypeChangedDelegate(mediaSelector_SelectedMediaTypeChanged);
			}
		}

		public DeviceSelector DeviceSelector
		{
			set
			{
				deviceSelector = value;
				deviceSelector.Section.SelectedIndexChanged += new Scale9MediaDevicesSection.SelectedIndexChangedDelegate(deviceSelector_SelectedIndexChanged);
			}

			get
			{
				return deviceSelector;
			}
		}

		public ProfileSelector ProfileSelector
		{
			set
			{
				profileSelector = value;
				profileSelector.Section.SelectedIndexChanged += new Scale9ProfileListSection.SelectedIndexChangedDelegate(profileSelector_SelectedIndexChanged);
			}

			get
			{
				return profileSelector;
			}
		}

		public BindSelector()
		{
			
		}
		
		private void mediaSelector_SelectedMediaTypeChanged(MediaTypeFlags mediaType)
		{	
			// if new mediaType is None then don't do anything
			if(mediaType==MediaTypeFlags.none)
			{
				return;
			}

			// unselect all devices if new mediaType is selected
			deviceSelector.UnselectDevices();
		}

		private void deviceSelector_SelectedIndexChanged(Scale9MediaDevicesSection sender, int index, object device)
		{
			// unselect current mediaType if new device is selected
			sender.SelectMediaType(MediaTypeFlags.none, false);
		}

		private void profileSelector_SelectedIndexChanged(Scale9ProfileListSection sender, int index, object profile)
		{
		}
	}
}
