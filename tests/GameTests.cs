/*
 * Plays frmMain through its touch host and menus and checks the board after each step. Start makes
 * a new, empty HighScores and loads the settings before opening the form, so score counts in a
 * test come from that test alone. The board is read and written as a string with one character per
 * cell, and taps go to the centres of cells. Menu items are found by their text path, and private
 * fields are read by reflection. The tests cover the starting board, the banner, which pairs are
 * crossed out, row removal and appending, hints, a new game and a win.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Welriro;
using Welriro.Advertising;
using Welriro.Forms;
using NineteenTouch.Forms;
using Xunit;

namespace NineteenTouch.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Loads scores and settings and opens frmMain, as Program.Main does.
        /// </summary>
        internal static frmMain Start()
        {
            Program.HighScores = new HighScores();
            Program.Settings = new Settings();
            Program.Settings.Load();
            frmMain form = new frmMain();
            form.Show();
            Host(form).Refresh();
            return form;
        }

        internal static TouchHost Host(frmMain form)
        {
            // Single throws unless exactly one TouchHost is among the form's direct controls.
            return form.Controls.OfType<TouchHost>().Single();
        }

        private static GameTouchItem Cell(frmMain form, int index)
        {
            return (GameTouchItem)Host(form).DisplayItem.Items[index];
        }

        /// <summary>
        /// The board as a string: a digit a cell, '.' for a crossed-out one.
        /// </summary>
        private static string Board(frmMain form)
        {
            // Any value of 0 or less shows as '.', so SetBoard's -1 reads back as a dot.
            return string.Concat(Host(form).DisplayItem.Items.Cast<GameTouchItem>().Select(i => i.Value > 0 ? i.Value.ToString() : "."));
        }

        private static void SetBoard(frmMain form, string board)
        {
            // Only the first board.Length cells are set, and any cells beyond them keep their
            // values.
            for (int i = 0; i < board.Length; i++)
                Cell(form, i).Value = board[i] == '.' ? -1 : board[i] - '0';
            Host(form).Refresh();
        }

        private static void Tap(frmMain form, params int[] cells)
        {
            foreach (int index in cells)
            {
                // The host is refreshed before each cell's rectangle is read, since the previous
                // tap may have changed the board.
                Host(form).Refresh();
                System.Drawing.Rectangle r = Cell(form, index).ClientRectangle;
                // The centre of the cell is passed as both the first and the second point.
                Ui.Touch(Host(form), r.X + r.Width / 2, r.Y + r.Height / 2, r.X + r.Width / 2, r.Y + r.Height / 2);
            }
        }

        internal static MenuItem MenuItem(Form form, params string[] path)
        {
            Menu menu = form.Menu;
            // Each text must match exactly one item at its level or Single throws. An empty path
            // would cast form.Menu itself to MenuItem, so at least one text is needed.
            foreach (string text in path)
                menu = menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
            return (MenuItem)menu;
        }

        private static T Field<T>(frmMain form, string name)
        {
            // GetField returns null for a name that is not a non-public instance field of frmMain,
            // and GetValue then throws.
            return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static int Turns(frmMain form)
        {
            return Field<ScoreRecord>(form, "_scoreRecord").Turns;
        }

        private static string Selected(frmMain form)
        {
            // Lists the indices of the selected cells joined by commas, for example "0,1".
            return string.Join(",", Host(form).DisplayItem.Items.Cast<GameTouchItem>().Where(i => i.Selected).Select(i => i.Index));
        }

        [Fact]
        public void NewBoardHoldsTheDigitsOfOneToNineteenWithoutTen()
        {
            Ui.Run(delegate
            {
                frmMain form = Start();
                // The numbers 1 to 9 give nine digits and 11 to 19 give eighteen, 27 cells in all,
                // which makes three rows of nine.
                Assert.Equal("123456789111213141516171819", Board(form));
                Assert.Equal(3, Host(form).RowsCount);
            });
        }

        [Fact]
        public void TheBannerShowsAfterTheStartAndEachLaterOneArrives()
        {
            Ui.Run(delegate
            {
                frmMain form = Start();
                AdPanel panel = form.Controls.OfType<AdPanel>().Single();
                Ui.WaitFor(() => panel.Visible);
                int answered = 0;
                EventHandler<AdvertisingImageEventArgs> counter = (sender, e) => answered++;
                // The counter is added after the first banner has shown, so the wait below is for
                // the two requests made here.
                Advertising.ImageBannerReceived += counter;
                // As the timer asks each minute; the counter runs after frmMain's handler.
                Advertising.GetImageBannerAsync();
                Advertising.GetImageBannerAsync();
                Ui.WaitFor(() => answered == 2);
                // The event is static, so the counter is removed before the test ends to keep it
                // from running in later tests.
                Advertising.ImageBannerReceived -= counter;
            });
        }

        [Fact]
        public void AValidPairIsCrossedOutAndCountsATurnAndAnInvalidOneIsLeft()
        {
            Ui.Run(delegate
            {
                frmMain form = Start();
                // Cells 0 and 9 both hold 1 and sit in column 0 of rows one and two, so they pair
                // vertically. Both are crossed out and one turn is counted.
                Tap(form, 0, 9);
                Assert.Equal(".23456789.11213141516171819", Board(form));
                Assert.Equal(1, Turns(form));
                // 2 and 3 are neighbours but neither equal nor ten; 2 and a cleared cell neither.
                Tap(form, 1, 2, 1, 0);
                Assert.Equal(".23456789.11213141516171819", Board(form));
                Assert.Equal(1, Turns(form));
            });
        }

        [Fact]
        public void AClearedRowIsRemovedAndTheDigitsAreAppendedWhenNoPairIsLeft()
        {
            Ui.Run(delegate
            {
                frmMain form = Start();
                SetBoard(form, "112......" + "........." + ".........");
                // Once 0 and 1 are crossed out, rows two and three are all crossed out and
                // disappear. The lone 2 at index 2 has no partner, so it is written again at the
                // end, giving "..2......2" after one turn.
                Tap(form, 0, 1);
                Assert.Equal("..2......2", Board(form));
                Assert.Equal(1, Turns(form));
            });
        }

        [Fact]
        public void HintShowsEachPairInTurn()
        {
            Ui.Run(delegate
            {
                frmMain form = Start();
                // Rows two and three are all dots, so the only pairs are 1 and 1 at cells 0 and 1,
                // and 2 and 8 at cells 4 and 5, which add up to ten.
                SetBoard(form, "11..28..." + "........." + ".........");
                MenuItem hint = MenuItem(form, "Hint");
                hint.PerformClick();
                Assert.Equal("0,1", Selected(form));
                hint.PerformClick();
                Assert.Equal("4,5", Selected(form));
                // A tap drops the hint list; the next presses start again from the first pair.
                Tap(form, 0, 0);
                // Tapping cell 0 twice crosses nothing out, so the same two pairs are found again.
                hint.PerformClick();
                Assert.Equal("0,1", Selected(form));
                hint.PerformClick();
                Assert.Equal("4,5", Selected(form));
            });
        }

        [Fact]
        public void StartNewGameResetsBoardTimeAndTurns()
        {
            Ui.Run(delegate
            {
                frmMain form = Start();
                Tap(form, 0, 9);
                // This time is taken before the reset, so a start time at or after it shows the
                // clock was restarted.
                DateTime before = DateTime.Now;
                MenuItem(form, "Menu", "Start new game").PerformClick();
                // Tap(0, 9) had changed the board and counted a turn, and both go back to their
                // starting values.
                Assert.Equal("123456789111213141516171819", Board(form));
                Assert.Equal(0, Turns(form));
                Assert.True(Field<DateTime>(form, "_gameStartTime") >= before);
            });
        }

        /// <summary>
        /// Each board ends in 9 and 9 at cells 25 and 26, so a pair remains after the tapped one
        /// and nothing is appended. The digit count then drops by exactly two when a pair goes. In
        /// the third case, 3 at cell 7 and 7 at cell 10 have only the dots at 8 and 9 between them,
        /// across the end of the row. In the last case, the 2 at cell 9 stands between 4 and 6 in
        /// column 0.
        /// </summary>
        [Theory]
        [InlineData("3..7....." + "........." + ".......99", 0, 3, true)]    // row, cleared between
        [InlineData("3.57....." + "........." + ".......99", 0, 3, false)]   // row, blocked
        [InlineData(".......3." + ".7......." + ".......99", 7, 10, true)]   // end of a row runs on
        [InlineData("422222222" + ".22222222" + "6......99", 0, 18, true)]   // column, cleared between
        [InlineData("422222222" + "222222222" + "6......99", 0, 18, false)]  // column, blocked
        public void PairsStandNextToEachOtherInReadingOrderOrInAColumn(string board, int first, int second, bool removed)
        {
            Ui.Run(delegate
            {
                frmMain form = Start();
                SetBoard(form, board);
                // The first board has four live digits (3, 7, 9 and 9), which leaves two once its
                // pair goes.
                int live = Board(form).Count(char.IsDigit);
                Tap(form, first, second);
                Assert.Equal(removed ? live - 2 : live, Board(form).Count(char.IsDigit));
            });
        }

        [Theory]
        [InlineData("Ann", 1)]
        [InlineData("", 0)]
        public void AWinAsksForTheNameAndAnEmptyNameKeepsTheScoreOut(string name, int count)
        {
            Ui.Run(delegate
            {
                frmMain form = Start();
                // Crossing out cells 0 and 1 leaves no digit, which wins the game.
                SetBoard(form, "11......." + "........." + ".........");
                bool highScoresShown = false;
                // The handler answers each form it is given: the InputBox gets the name and OK,
                // and every other form is closed.
                Ui.Answer(() => Tap(form, 0, 1), delegate(Form top)
                {
                    highScoresShown |= top is frmHighScores;
                    if (top is InputBox)
                    {
                        ((InputBox)top).Value = name;
                        MenuItem(top, "OK").PerformClick();
                    }
                    else
                        top.Close();
                });
                // Start began with an empty list, so a count of 1 is this win and 0 means the
                // empty name kept the score out.
                Assert.Equal(count, Program.HighScores.Count);
                Assert.Equal(count == 1, highScoresShown);
                // A record's text begins with the name and ';', as in its Name;Time;Turns form.
                if (count == 1)
                    Assert.Equal("Ann;", Program.HighScores.Single().ToString().Substring(0, 4));
                // After the win, a new board is dealt.
                Assert.Equal("123456789111213141516171819", Board(form));
            });
        }
    }
}
