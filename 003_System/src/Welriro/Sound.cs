using System.IO;
using System.Media;

namespace Welriro
{
    /// <summary>
    /// A WAV sound.
    /// </summary>
    public class Sound
    {
        private readonly SoundPlayer player;

        public Sound(Stream wav)
        {
            this.player = new SoundPlayer(wav);
        }

        /// <summary>
        /// Starts playing the sound without waiting for its end.
        /// </summary>
        public void Play()
        {
            player.Play();
        }
    }
}
