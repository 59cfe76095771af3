/*
 * Tests for key/value settings that persist through Save and Load, and for how frmMain uses the
 * "Sounds" and "ip" keys. Save and Load take no path, so a new instance reads what another one
 * wrote. A new frmMain stores "on" for unset sounds and applies the stored value to
 * SoundHelper.Enabled, and the Sounds menu item flips both. The ip key is filled from
 * Util.ClientIP once an asynchronous request answers, so those checks pump messages with
 * Ui.WaitFor.
 */
using System;
using Welriro;
using Xunit;

namespace NineteenTouch.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsLoadAgainAndAKeyNeverSetReadsNull()
        {
            Settings settings = new Settings();
            settings["Sounds"] = "off";
            settings["ip"] = "an address";
            settings.Save();
            Settings loaded = new Settings();
            loaded.Load();
            Assert.Equal("off", loaded["Sounds"]);
            Assert.Equal("an address", loaded["ip"]);
            // A key that was never assigned reads as null rather than throwing.
            Assert.Null(loaded["never set"]);
        }

        [Fact]
        public void TheSoundsMenuItemTurnsSoundsOffAndANewStartKeepsThem()
        {
            Ui.Run(delegate
            {
                Program.HighScores = new HighScores();
                Program.Settings = new Settings();
                Program.Settings["ip"] = "stored";
                frmMain form = new frmMain();
                // Building the form wrote "on" for the unset sounds key and turned sounds on.
                Assert.Equal("on", Program.Settings["Sounds"]);
                Assert.True(SoundHelper.Enabled);
                GameTests.MenuItem(form, "Menu", "Sounds").PerformClick();
                Assert.Equal("off", Program.Settings["Sounds"]);
                Assert.False(SoundHelper.Enabled);
                // A second form reads the stored "off" instead of resetting it to "on".
                form = new frmMain();
                Assert.False(SoundHelper.Enabled);
                GameTests.MenuItem(form, "Menu", "Sounds").PerformClick();
                Assert.Equal("on", Program.Settings["Sounds"]);
                Assert.True(SoundHelper.Enabled);
            });
        }

        [Fact]
        public void TheIpSettingIsFilledOnceAndALaterStartTakesIt()
        {
            Ui.Run(delegate
            {
                Program.HighScores = new HighScores();
                Program.Settings = new Settings();
                new frmMain();
                // The address arrives later through message pumping, so the test waits until the
                // key is filled.
                Ui.WaitFor(() => Program.Settings["ip"] != null);
                Assert.Equal(Util.ClientIP, Program.Settings["ip"]);

                Program.Settings["ip"] = "kept";
                bool answered = false;
                EventHandler<IpUpdatedEventArgs> handler = (sender, e) => answered = true;
                Util.IpUpdated += handler;
                // A later answer to a request must not overwrite an ip that is already stored.
                Util.RequestIp(4);
                Ui.WaitFor(() => answered);
                Util.IpUpdated -= handler;
                Assert.Equal("kept", Program.Settings["ip"]);

                // A form started with an ip already stored takes it as Util.ClientIP.
                new frmMain();
                Assert.Equal("kept", Util.ClientIP);
            });
        }
    }
}
