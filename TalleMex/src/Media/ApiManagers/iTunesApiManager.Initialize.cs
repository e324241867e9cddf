using System;
using iTunesLib;
using TalleMex.Util;

namespace TalleMex.Media.ApiManagers
{
    public partial class iTunesApiManager
    {
        /// <summary>
        /// Starts the player's library connection once, when the player is installed: its quit and
        /// COM events are followed, and its window is minimized when it appears.
        /// </summary>
        public static void Initialize()
        {
            if (iTunesInitialized || !isiTunesInstalled)
                return;
            try
            {
                m_iTunes = new iTunesApp();
                m_iTunes.OnQuittingEvent += iTunes_OnPlayerQuit;
                m_iTunes.OnAboutToPromptUserToQuitEvent += iTunes_OnPlayerQuitNotify;
                m_iTunes.OnUserInterfaceEnabledEvent += iTunes_OnPlayerUIEnabled;
                m_iTunes.OnCOMCallsEnabledEvent += iTunes_OnCOMCallsEnabled;
                m_iTunes.OnCOMCallsDisabledEvent += iTunes_OnCOMCallsDisabled;
                iTunesInitialized = true;
                MinimizeItunesThreadStart();
            }
            catch (Exception ex)
            {
                Logger.VerboseWrite(ex);
                m_iTunes = null;
            }
        }
    }
}
