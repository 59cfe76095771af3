using System;
using System.Collections.Generic;
using System.IO;

namespace Welriro
{
    /// <summary>
    /// Program settings, kept as key=value lines in a file beside the executable.
    /// </summary>
    public class Settings
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// The settings file in the executable's own directory.
        /// </summary>
        private static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.txt"); }
        }

        /// <summary>
        /// Gets or sets a setting. A key never set reads as null.
        /// </summary>
        public string this[string key]
        {
            get
            {
                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }
            set { values[key] = value; }
        }

        /// <summary>
        /// Reads the settings file. A missing file leaves the settings empty.
        /// </summary>
        public void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath))
                return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                // The value is everything after the first '=', so it may hold '=' itself.
                int separator = line.IndexOf('=');
                if (separator > 0)
                    values[line.Substring(0, separator)] = line.Substring(separator + 1);
            }
        }

        /// <summary>
        /// Writes every setting to the settings file.
        /// </summary>
        public void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(FilePath, lines.ToArray());
        }
    }
}
