/*
 * Holds the music and effect volumes and plays one looping song through MediaPlayer, loading it
 * from the core's content manager only when it is requested. The stored name decides whether a
 * request repeats the current song. A name that fails to load leaves nothing playing.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Ralbetro.Xna.Sound
{
    /// <summary>
    /// 音: 音量と、流している曲を持つ。曲のアセットが無いときは何も流さない
    /// </summary>
    public class SoundManager
    {
        private XnaCore m_Core;
        private float m_MainVolume = 1;
        private float m_SEVolume = 1;
        private string m_MainSoundName;
        private Song m_Song;

        public SoundManager(XnaCore inCore)
        {
            m_Core = inCore;
        }

        /// <summary>
        /// 曲は流すときに読むので、ここで読むものはない
        /// </summary>
        public void LoadContents()
        {
        }

        /// <summary>
        /// 曲の音量 (0..1)
        /// </summary>
        public void SetMainVolume(float inVolume)
        {
            m_MainVolume = inVolume;
            // MediaPlayer gets the new volume now only while a song is loaded; otherwise
            // PlayMainSound applies the stored value when the next song starts.
            if (m_Song != null)
            {
                MediaPlayer.Volume = inVolume;
            }
        }

        /// <summary>
        /// 効果音の音量 (0..1)
        /// </summary>
        public void SetSEVolume(float inVolume)
        {
            m_SEVolume = inVolume;
        }

        /// <summary>
        /// 曲を繰り返し流す。流している曲と同じなら続ける。アセットが無ければ前の曲を止めて無音
        /// </summary>
        public void PlayMainSound(string inName)
        {
            if (inName == m_MainSoundName)
            {
                return;
            }
            // The name is recorded before loading, so asking again for a missing asset returns
            // early instead of trying the load again.
            m_MainSoundName = inName;
            if (m_Song != null)
            {
                MediaPlayer.Stop();
            }
            try
            {
                m_Song = m_Core.GetContentManager().Load<Song>(inName);
            }
            catch (ContentLoadException)
            {
                m_Song = null;
                return;
            }
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = m_MainVolume;
            MediaPlayer.Play(m_Song);
        }
    }
}
