/*
 * Points at a Windows Media Player playlist through a string ID that also serves as its file name
 * and is the only field serialized. The playlist object is kept when one is given, and otherwise
 * looked up on demand through WMPApiManager. A deserialized path therefore resolves its playlist
 * only on first access.
 */
using System;
using WMPLib;
using TalleMex.Util;
using TalleMex.Media.ApiManagers;

namespace TalleMex.Media.Pathes
{
    public class PathWMPLibrary : PathGeneric
    {

        IWMPPlaylist m_playlist;
        string m_WMPPlaylistID;

        /// <summary>
        /// The ID is taken from the playlist's name; a null playlist leaves the ID null.
        /// </summary>
        public PathWMPLibrary(DeviceManager.DeviceIdGeneric _deviceId, IWMPPlaylist _playlist)
            : base(_deviceId)
        {
            m_playlist = _playlist;

            if (_playlist != null)
            {
                m_WMPPlaylistID = _playlist.name;
            }
        }

        public PathWMPLibrary(DeviceManager.DeviceIdGeneric _deviceId, string _WMPPlaylistID)
            : base(_deviceId)
        {
            m_WMPPlaylistID = _WMPPlaylistID;
        }

        public IWMPPlaylist playlist
        {
            get
            {
                // When nothing is cached, the player API is initialized and the playlist is
                // fetched with getByAttribute on MediaType using the stored ID, then cached. If
                // initialization fails, null is returned and nothing is cached, so the next read
                // tries again.
                if (m_playlist == null)
                {
                    WMPApiManager.Initialize();
                    if (!WMPApiManager.WMPInitialized)
                    {
                        return null;
                    }
                    WindowsMediaPlayerClass WMPApp = WMPApiManager.GetWMPApp();
                    m_playlist = WMPApp.getByAttribute("MediaType", m_WMPPlaylistID);
                }
                return m_playlist;
            }
            set
            {
                m_playlist = value;
            }
        }
        public string WMPPlaylistID
        {
            get
            {
                return m_WMPPlaylistID;
            }
            set
            {
                m_WMPPlaylistID = value;
            }
        }

        public override string GetFileName()
        {            
            return m_WMPPlaylistID;
        }

        #region Serialize-Deserialize
        public PathWMPLibrary(Serializer serializer) : base(serializer) { Deserialize(serializer); }
        public void Deserialize(Serializer serializer)
        {
            m_WMPPlaylistID = serializer.reader.ReadString();
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.writer.Write(m_WMPPlaylistID);
        }

        #endregion //Serialize-Deserialize
        public override int CompareTo(object obj)
        {
            // Base ties are broken by string comparison of the IDs; the cast requires obj to be a
            // PathWMPLibrary.
            int rez = base.CompareTo(obj);
            if (rez == 0)
            {
                return WMPPlaylistID.CompareTo(((PathWMPLibrary)obj).WMPPlaylistID);
            } 
            return rez;
        }
    }
}
