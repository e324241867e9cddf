/*
 * Wraps a Scale9MediaDevicesSection for the media-type side. It forwards media-type selection,
 * per-type file counts and sizes, and per-type button enablement to the section. Initialize must
 * be called before any other member, since each one reaches through the stored section.
 * BindSelector listens on Section for media-type changes so that it can clear the device
 * selection.
 */
using VelraLor.Buttons;
using TalleMex.Media;
using SlingShotGUI.Tools.Scale9;

namespace SlingShotGUI
{
	public class MediaSelector
	{
		private Scale9MediaDevicesSection _section;

		public Scale9MediaDevicesSection Section
		{
			get
			{
				return _section;
			}
		}
				
        private PictureListBoxButton mediaButtonPhotos = null;
        private PictureListBoxButton mediaButtonMusic = null;
        private PictureListBoxButton mediaButtonVideos = null;
        private PictureListBoxButton mediaButtonContacts = null;

		public MediaSelector()
		{
		}

		public void Initialize(Scale9MediaDevicesSection s)
		{
			_section = s;
		}		

        /// <summary>
        /// Reads straight from the section, so it reflects changes made through the section as well
        /// as through this wrapper.
        /// </summary>
        public MediaTypeFlags SelectedMediaType
        {
            get
            {
                return _section.SelectedMediaType;
            }
        }

		public void SelectMediaType(MediaTypeFlags mediaType)
		{
			_section.SelectMediaType(mediaType);
		}

		/// <summary>
		/// getEvent is passed through unchanged; BindSelector's device handler calls the section's
		/// two-argument form with false when it resets the media type to none.
		/// </summary>
		public void SelectMediaType(MediaTypeFlags mediaType, bool getEvent)
		{
			_section.SelectMediaType(mediaType, getEvent);
		}
		
        /// <summary>
        /// Each button property reads the button from the section on every call.
        /// </summary>
        public PictureListBoxButton MediaButtonPhotos
        {
            get
            {
                return _section.PhotosButton;
            }
        }

        public PictureListBoxButton MediaButtonMusic
        {
            get
            {
                return _section.MusicButton;
            }
        }

        public PictureListBoxButton MediaButtonVideos
        {
            get
            {
                return _section.VideosButton;
            }
        }

        public PictureListBoxButton MediaButtonContacts
        {
            get
            {
                return _section.ContactsButton;
            }
        }

        /// <summary>
        /// Sizes are taken in megabytes as a double, while the contacts update below takes only a
        /// count.
        /// </summary>
        public void UpdatePhotosMediaInfo(int files, double sizeMB)
        {
            _section.UpdatePhotosMediaInfo(files, sizeMB);
        }

        public void UpdateMusicMediaInfo(int files, double sizeMB)
        {
            _section.UpdateMusicMediaInfo(files, sizeMB);
        }

        public void UpdateVideosMediaInfo(int files, double sizeMB)
        {
            _section.UpdateVideosMediaInfo(files, sizeMB);
        }

        public void UpdateContactsMediaInfo(int contacts)
        {
            _section.UpdateContactsMediaInfo(contacts);
        }

        public void SetMediaButtonPhotosEnabled(bool enabled)
        {
            _section.SetMediaButtonPhotosEnabled(enabled);
        }

        public void SetMediaButtonMusicEnabled(bool enabled)
        {
            _section.SetMediaButtonMusicEnabled(enabled);
        }

        public void SetMediaButtonVideosEnabled(bool enabled)
        {
            _section.SetMediaButtonVideosEnabled(enabled);
        }

        public void SetMediaButtonContactsEnabled(bool enabled)
        {
            _section.SetMediaButtonContactsEnabled(enabled);
        }
	}
}
