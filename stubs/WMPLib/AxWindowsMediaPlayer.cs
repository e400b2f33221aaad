// Stand-in for the Windows Media Player ActiveX control (AxWMPLib, WMPLib), which cannot run here.
// Written from its caller, 018's DTSMessageBox, which plays an alert sound by setting URL on a
// hidden player: setting URL starts the sound without waiting. WAV files play through
// System.Media.SoundPlayer; other formats, and a machine without a sound device, stay silent.
using System;
using System.ComponentModel;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace WMPLib
{
    /// <summary>The player behind the control: plays a file once, in the background.</summary>
    public class WindowsMediaPlayer : IDisposable
    {
        private SoundPlayer m_Player;

        public void Play(string url)
        {
            Stop();
            if (!".wav".Equals(Path.GetExtension(url), StringComparison.OrdinalIgnoreCase) || !File.Exists(url))
            {
                return;
            }
            try
            {
                m_Player = new SoundPlayer(url);
                m_Player.Play();
            }
            catch (Exception)
            {
                // no sound device: the alert stays silent
            }
        }

        public void Stop()
        {
            if (m_Player != null)
            {
                m_Player.Stop();
                m_Player.Dispose();
                m_Player = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly WMPLib.WindowsMediaPlayer m_Player = new WMPLib.WindowsMediaPlayer();
        private string m_URL = "";

        /// <summary>Setting it starts playing the file.</summary>
        public string URL
        {
            get { return m_URL; }
            set
            {
                m_URL = value ?? "";
                m_Player.Play(m_URL);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Player.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
