/*
 * Tests for the high-score list, its records and its window. A record is parsed from a
 * "name;time;turns" line and prints back in that form. The list keeps at most five records ordered
 * by ascending time, and once full it takes a new one only if it beats the last. Save and Load
 * round-trip the list through a file. The window tests fill Program.HighScores before building
 * frmHighScores and run on the message-loop thread through Ui.Run.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NineteenTouch.Forms;
using Xunit;

namespace NineteenTouch.Tests
{
    public class HighScoresTests
    {
        /// <summary>
        /// Builds the same semicolon line that ScoreRecord parses, so a test need only give a name
        /// and a time; turns defaults to 10.
        /// </summary>
        private static ScoreRecord Record(string name, int time, int turns = 10)
        {
            return new ScoreRecord(name + ";" + time + ";" + turns);
        }

        [Fact]
        public void HoldsTheFiveBestFirstAndTakesOnlyWhatBeatsTheLast()
        {
            HighScores scores = new HighScores();
            // The times are added out of order; while the list holds fewer than five, each one is
            // accepted.
            foreach (int time in new[] { 50, 20, 40, 10, 30 })
            {
                Assert.True(scores.ShouldBeIncluded(Record("a", time)));
                scores.Add(Record("a", time));
            }
            // A time equal to the last one does not beat it.
            Assert.False(scores.ShouldBeIncluded(Record("b", 50)));
            // 45 beats the last time, 50, so adding it pushes 50 out and leaves five records.
            Assert.True(scores.ShouldBeIncluded(Record("c", 45)));
            scores.Add(Record("c", 45));
            Assert.Equal(new[] { 10, 20, 30, 40, 45 }, scores.Select(r => r.Time));
        }

        [Fact]
        public void SaveThenLoadGivesTheSameRecordsAndAMissingFileNone()
        {
            string path = Path.GetTempFileName();
            HighScores scores = new HighScores();
            scores.Add(Record("Ann", 95, 40));
            scores.Add(Record("Bob", 60, 30));
            scores.Save(path);
            HighScores loaded = new HighScores();
            loaded.Load(path);
            // Bob was added second but comes first, since 60 is shorter than 95.
            Assert.Equal(new[] { "Bob;60;30", "Ann;95;40" }, loaded.Select(r => r.ToString()));
            File.Delete(path);
            // Loading a file that no longer exists leaves the list empty, discarding the two
            // records it held.
            loaded.Load(path);
            Assert.Equal(0, loaded.Count);
            scores.Clear();
            Assert.Equal(0, scores.Count);
        }

        [Fact]
        public void AScoreLineIsReadBackAndTheShorterTimeIsBetter()
        {
            ScoreRecord record = new ScoreRecord("Ann;95;40");
            Assert.Equal("Ann", record.Name);
            Assert.Equal(95, record.Time);
            Assert.Equal(40, record.Turns);
            // Here > means "better", which is the shorter time.
            Assert.True(Record("a", 90) > Record("b", 95));
            Assert.False(Record("a", 95) > Record("b", 90));
            // Equal times are not better, so they count as less.
            Assert.False(Record("a", 90) > Record("b", 90));
            Assert.True(Record("a", 90) < Record("b", 90));
        }

        [Fact]
        public void TheWindowShowsRanksTimesAndEmptyRanks()
        {
            Ui.Run(delegate
            {
                // The list is set before the form is built, because the labels are read straight
                // after construction without showing the form.
                Program.HighScores = new HighScores();
                Program.HighScores.Add(Record("Ann", 75, 40));
                Program.HighScores.Add(Record("Bob", 5, 3));
                Program.HighScores.Add(Record("Cy", 5400, 7));
                frmHighScores form = new frmHighScores();
                // The labels label2 to label6 hold ranks 1 to 5. 75 s reads "1m 15s" and 5400 s
                // reads "1h", with zero parts left out.
                Assert.Equal(new[] { "1. Bob  5s, 3 turns", "2. Ann  1m 15s, 40 turns", "3. Cy  1h, 7 turns", "4. empty", "5. empty" },
                    new[] { "label2", "label3", "label4", "label5", "label6" }.Select(n => form.Controls[n].Text));
            });
        }

        /// <summary>
        /// "No" keeps the one record, while "Yes" clears it.
        /// </summary>
        [Theory]
        [InlineData("No", 1)]
        [InlineData("Yes", 0)]
        public void ClearAsksFirstAndEmptiesTheListOnlyOnYes(string answer, int count)
        {
            Ui.Run(delegate
            {
                Program.HighScores = new HighScores();
                Program.HighScores.Add(Record("Ann", 75));
                frmHighScores form = new frmHighScores();
                form.Show();
                // Clear shows a modal question, and Ui.Answer presses the button with the given
                // text on it.
                Ui.Answer(() => GameTests.MenuItem(form, "Clear").PerformClick(),
                    top => top.Controls.OfType<Button>().Single(b => b.Text == answer).PerformClick());
                Assert.Equal(count, Program.HighScores.Count);
                form.Close();
            });
        }
    }
}
