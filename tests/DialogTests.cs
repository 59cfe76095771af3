/*
 * Opens the About and "How to play?" dialogs from frmMain's Menu and closes each with its Back
 * item. It checks what the About form shows and that the rules form is the one that opens.
 */
using System.Linq;
using System.Windows.Forms;
using NineteenTouch.Forms;
using Xunit;

namespace NineteenTouch.Tests
{
    public class DialogTests
    {
        [Fact]
        public void AboutShowsTheNameAndTheVersion()
        {
            Ui.Run(delegate
            {
                frmMain form = GameTests.Start();
                string shown = null;
                Ui.Answer(() => GameTests.MenuItem(form, "Menu", "About").PerformClick(), delegate(Form top)
                {
                    // Joins the Text of every control on the About form, so the name and version
                    // are found whichever label holds them.
                    shown = string.Join(" ", top.Controls.Cast<Control>().Select(c => c.Text));
                    GameTests.MenuItem(top, "Back").PerformClick();
                });
                Assert.Contains(form.Text, shown);
                Assert.Contains(typeof(frmMain).Assembly.GetName().Version.ToString(2), shown);
            });
        }

        [Fact]
        public void HowToPlayOpensTheRulesAndBackClosesThem()
        {
            Ui.Run(delegate
            {
                frmMain form = GameTests.Start();
                bool rules = false;
                Ui.Answer(() => GameTests.MenuItem(form, "Menu", "How to play?").PerformClick(), delegate(Form top)
                {
                    // Using |= keeps rules true once any form given to the handler is a frmRules.
                    rules |= top is frmRules;
                    GameTests.MenuItem(top, "Back").PerformClick();
                });
                Assert.True(rules);
            });
        }
    }
}
