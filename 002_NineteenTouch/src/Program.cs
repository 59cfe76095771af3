/*
 * Starts the application by loading the high scores from scores.bin beside the executable, then
 * loading the settings, then running the main form. Both are stored in static properties before
 * Application.Run, so forms such as the high-score screen can read Program.HighScores in their
 * constructors.
 */
using System;
using System.Windows.Forms;
using Welriro;
using System.Reflection;
using System.IO;

namespace NineteenTouch
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Program.HighScores = new HighScores();
            Program.HighScores.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "scores.bin"));

            Program.Settings = new Settings();
            Program.Settings.Load();

            Application.Run(new frmMain());             
        }

        private static Settings settings;
        public static Settings Settings
        {
            get { return Program.settings; }
            set { Program.settings = value; }
        }

        private static HighScores highScores;
        public static HighScores HighScores
        {
            get { return Program.highScores; }
            set { Program.highScores = value; }
        }
    }
}
