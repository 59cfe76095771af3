using System.Collections.Generic;

namespace Welriro
{
    /// <summary>
    /// Named sounds of the program, played only while Enabled.
    /// </summary>
    public static class SoundHelper
    {
        private static readonly Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();

        public static bool Enabled { get; set; }

        /// <summary>
        /// Adds a sound under the given name, or replaces the one already there.
        /// </summary>
        public static void Add(string name, Sound sound)
        {
            sounds[name] = sound;
        }

        public static void Play(string name)
        {
            if (Enabled)
                sounds[name].Play();
        }
    }
}
