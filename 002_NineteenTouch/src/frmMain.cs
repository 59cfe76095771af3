/*
 * Runs the whole game on one form: a 9-column grid of digit cells in which the player taps two
 * cells to clear them, with hints, sounds, high scores, an optional full-screen logo and a timed
 * banner. The constructor loads settings and sounds, builds the grid host and calls NewGame, which
 * fills the board. Every tap goes to touchHost1_ItemClicked, which pairs a first and a second tap
 * through _previousIndex and checks the pair with CanRemove. A valid pair is cleared, empty rows
 * are dropped and the moves left are recomputed with FindSolutions, with AddNumbers appending
 * digits when none remain. _solutions is shared by the tap handler and the Hint menu, which steps
 * through it with _solutionIndex.
 */
namespace NineteenTouch {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Reflection;
    using System.ComponentModel;
    using Welriro;
    using Welriro.Advertising;
    using Welriro.Forms;
    using NineteenTouch.Forms;

    public partial class frmMain : System.Windows.Forms.Form {
        /// <summary>
        /// Shows the board and raises ItemClicked for taps; its 9 columns are why index arithmetic
        /// such as i * 9, or a difference of 9, means rows and columns throughout this class.
        /// </summary>
        private readonly TouchHost _touchHost1;
        /// <summary>
        /// Ratio of the screen's horizontal DPI to 96, fixed at construction; item heights are
        /// divided by it, so at 192 DPI the factor is 2 and an item width of 96 gives a height of
        /// 48.
        /// </summary>
        private readonly Double _dpiFactor;
        /// <summary>
        /// Container whose Items are the board cells; the casts to GameTouchItem across this class
        /// expect every item to be one.
        /// </summary>
        private readonly TouchItem _board = new MenuTouchItem();
        /// <summary>
        /// Index of a first tapped cell that is waiting for its partner; -1 means none is waiting,
        /// and -2 is set only briefly inside the tap handler to mark that a second tap was just
        /// handled.
        /// </summary>
        private Int32 _previousIndex = -1;
        /// <summary>
        /// Position of the highlighted pair in _solutions for the Hint menu; a tap resets it to -1.
        /// </summary>
        private Int32 _solutionIndex;

        /// <summary>
        /// Cached removable pairs, filled after each successful move or by the Hint menu and
        /// cleared on every tap and every new game.
        /// </summary>
        private List<Solution> _solutions = new List<Solution>();
        private DateTime _gameStartTime;
        /// <summary>
        /// Counts turns during a game; NewGame replaces it with an empty record, and Victory fills
        /// in the time and the name.
        /// </summary>
        private ScoreRecord _scoreRecord = new ScoreRecord();
        private PictureBox _logopb;

        #region Game

        #region Solution
        /// <summary>
        /// A pair of cell indexes, I1 and I2, that can be cleared together.
        /// </summary>
        public class Solution {
            public Int32 I1;
            public Int32 I2;

            private Int32 v1;
            private Int32 v2;

            public Int32 V1 {
                get { return v1; }
                set { v1 = value; }
            }

            public Int32 V2 {
                get { return v2; }
                set { v2 = value; }
            }

            public Solution(Int32 i1,
                Int32 i2) {
                this.I1 = i1;
                this.I2 = i2;
            }

            /// <summary>
            /// Pairs match in either order, so (4, 13) equals (13, 4); List.Contains uses this to
            /// keep each pair only once in the double loops of FindSolutions and menuItem1_Click.
            /// </summary>
            public override Boolean Equals(Object obj) {
                Solution sol = (Solution)obj;
                if (sol.I1 == this.I1 && sol.I2 == this.I2 || sol.I1 == this.I2 && sol.I2 == this.I1)
                    return true;
                return false;
            }
        } 
        #endregion

        #endregion

        public frmMain() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            using (Graphics g = this.CreateGraphics()) {
                _dpiFactor = g.DpiX / 96;
            }

            #region Sounds
            // A missing or empty Sounds setting is stored as "on"; any value other than "off" then
            // enables sound.
            if (String.IsNullOrEmpty(Program.Settings["Sounds"]))
                Program.Settings["Sounds"] = "on";
            SoundHelper.Enabled = Program.Settings["Sounds"] != "off";
            // Registers four clips from embedded resources under names that are later passed to
            // SoundHelper.Play.
            SoundHelper.Add("victory",
                new Sound(
                    Assembly.GetExecutingAssembly().
                        GetManifestResourceStream(
                            "NineteenTouch.Resources.sound_victory.wav")));
            SoundHelper.Add("adding",
                new Sound(
                    Assembly.GetExecutingAssembly().
                        GetManifestResourceStream(
                            "NineteenTouch.Resources.sound_adding.wav")));
            SoundHelper.Add("error",
                new Sound(
                    Assembly.GetExecutingAssembly().
                        GetManifestResourceStream(
                            "NineteenTouch.Resources.sound_error.wav")));
            SoundHelper.Add("turn",
                new Sound(
                    Assembly.GetExecutingAssembly().
                        GetManifestResourceStream(
                            "NineteenTouch.Resources.sound_turn.wav")));
            #endregion

            #region Logo
            // The logo strip exists only on forms taller than 580 pixels; clicking it toggles full
            // screen, and while in full screen its right part acts as a Hint button.
            if (this.Height > 580) {
                _logopb = new PictureBox();
                _logopb.Parent = this;
                _logopb.Dock = DockStyle.Top;
                _logopb.Image = Properties.Resources.logo;
                _logopb.Height = 70;
                _logopb.Show();
                _logopb.Click += new EventHandler(logopb_Click);
                _logopb.MouseDown += new MouseEventHandler(_logopb_MouseDown);
                _logopb.MouseUp += new MouseEventHandler(_logopb_MouseUp);
            }
            #endregion

            #region TouchControls
            _board.Items.IsHeightFixed = false;

            _touchHost1 = new TouchHost();
            _touchHost1.Parent = this;
            _touchHost1.Dock = DockStyle.Fill;
            _touchHost1.BringToFront();

            // The host shows _board; the tap handler ignores taps whenever the host shows another
            // item.
            _touchHost1.DisplayItem = this._board;
            _touchHost1.Columns = 9;
            _touchHost1.BackColor = Color.FromArgb(0x16, 0x17, 0x18);
            _touchHost1.ItemClicked += new EventHandler<ItemClickedEventArgs>(touchHost1_ItemClicked);
            _touchHost1.Show();

            // Passes one ninth of the form width, matching the 9 columns set above.
            GameTouchItem.Init(this.Width / 9);

            // Item heights are recomputed on each resize, so the cells follow the host's item
            // width.
            _touchHost1.Resize += new EventHandler(Form1_Resize);
            #endregion

            // NewGame must run after _touchHost1 exists, because it invalidates the host and reads
            // its item width.
            NewGame();

            #region Ads
            Advertising.AppId = "YOUR-ADVERTISING-APP-ID";
            Advertising.ImageBannerReceived += new EventHandler<AdvertisingImageEventArgs>(Advertising_ImageBannerReceived);

            adPanel1.BackColor = _touchHost1.BackColor;
            adPanel1.ForeColor = Color.White;
            adPanel1.PaddingTop = 5;
            // Requests a new banner every 60 000 ms; the UpdateAds call below requests the first
            // one at once.
            Timer tmAd = new Timer();
            tmAd.Tick += new EventHandler(adTimer_Tick);
            tmAd.Interval = 60 * 1000;
            tmAd.Enabled = true;

            // The client IP is requested once and stored in settings by Util_IpUpdated; later runs
            // reuse the stored value.
            if (String.IsNullOrEmpty(Program.Settings["ip"])) {
                Util.IpUpdated += new EventHandler<IpUpdatedEventArgs>(Util_IpUpdated);
                Util.RequestIp(4);
            }
            else
                Util.ClientIP = Program.Settings["ip"];
            UpdateAds();
            #endregion
        }

        #region Fullscreen
        private Boolean _logoHintDown = false;
        /// <summary>
        /// Completes a hint press begun in _logopb_MouseDown, only in full screen: a release with x
        /// greater than 340 runs the Hint action, and the plain full-screen logo image is restored.
        /// </summary>
        private void _logopb_MouseUp(object sender, MouseEventArgs e) {
            if (this.ControlBox)
                return;
            if (_logoHintDown) {
                if (e.X > 340)
                    menuItem1_Click(this, EventArgs.Empty);
                _logopb.Image = Properties.Resources.logofullscreen0;
                _logoHintDown = false;
            }
        }

        /// <summary>
        /// In full screen, a press with x greater than 340 on the logo counts as a hint press and
        /// shows the pressed logo image.
        /// </summary>
        private void _logopb_MouseDown(object sender, MouseEventArgs e) {
            if (this.ControlBox)
                return;
            if (e.X > 340) {
                _logoHintDown = true;
                _logopb.Image = Properties.Resources.logofullscreen1;
            }
        }

        /// <summary>
        /// Does nothing while a hint press is active, since _logoHintDown is cleared only on
        /// MouseUp. Entering full screen hides the control box and menu and maximizes the form;
        /// leaving restores them.
        /// </summary>
        private void logopb_Click(object sender, EventArgs e) {
            if (_logoHintDown)
                return;
            if (this.ControlBox) {
                this.ControlBox = false;
                this.WindowState = FormWindowState.Maximized;
                _logopb.Image = Properties.Resources.logofullscreen0;
                this.Menu = null;
            }
            else {
                this.ControlBox = true;
                this.WindowState = FormWindowState.Normal;
                _logopb.Image = Properties.Resources.logo;
                this.Menu = mainMenu1;
            }
        } 
        #endregion

        #region IP
        private void Util_IpUpdated(Object sender, IpUpdatedEventArgs e) {
            // Unsubscribes first, so only the first reported address is stored.
            Util.IpUpdated -= new EventHandler<IpUpdatedEventArgs>(Util_IpUpdated);
            Program.Settings["ip"] = e.Address;
        } 
        #endregion

        #region Ads
        private void adTimer_Tick(Object sender, EventArgs e) {
            UpdateAds();
        }

        private void UpdateAds() {
            Advertising.GetImageBannerAsync();
        }

        private void Advertising_TextBannerReceived(Object sender, AdvertisingTextEventArgs e) {
            adPanel1.Invoke(new ShowTextBannerDelegate(adPanel1.ShowBanner), e.Banner);
        }

        private void Advertising_ImageBannerReceived(Object sender, AdvertisingImageEventArgs e) {
            // Invoke runs adPanel1.ShowBanner on the thread that owns the panel, whichever thread
            // raises the event.
            adPanel1.Invoke(new ShowImageBannerDelegate(adPanel1.ShowBanner), e.Banner);
        }
        #endregion

        #region Handlers
        private void Form1_Resize(Object sender, EventArgs e) {
            UpdateItemsHeight();
        }

        /// <summary>
        /// A first tap on a cell with a value above zero selects it and stores its index, while a
        /// first tap on a cleared cell is ignored. A second tap on another cell tries to clear the
        /// pair. Tapping the same cell twice only drops the selection, because ShowSolution(-1)
        /// clears it on every tap.
        /// </summary>
        private void touchHost1_ItemClicked(Object sender, ItemClickedEventArgs e) {
            if (_touchHost1.DisplayItem != _board)
                return;
            // Any tap clears hint highlighting and the cached hint list, because a move may shift
            // indices. A list that the move rebuilds starts again from its first pair.
            ShowSolution(-1);
            _solutions.Clear();
            _solutionIndex = -1;
            if (_previousIndex == -1) {
                GameTouchItem item = _touchHost1.DisplayItem.Items[e.ItemIndex] as GameTouchItem;
                if (item.Value > 0)
                    item.Selected = true;
                else
                    return;
            }
            else {
                if (e.ItemIndex != _previousIndex) {
                    // Example: a 3 and a 7 at indexes 2 and 6, with indexes 3 to 5 cleared, pass
                    // CanRemove; both cells become -1 and the turn is counted.
                    if (this.CanRemove(_previousIndex, e.ItemIndex)) {
                        _scoreRecord.Turns++;

                        (_touchHost1.DisplayItem.Items[e.ItemIndex] as GameTouchItem).Value = -1;
                        (_touchHost1.DisplayItem.Items[_previousIndex] as GameTouchItem).Value = -1;
                        // Full cleared rows are removed before the search, so the indexes
                        // FindSolutions returns refer to the compacted board.
                        RemoveEmptyLines();

                        _solutions = FindSolutions();
                        // With no pair left, the board is either without positive values, which
                        // wins, or has digits appended up to twice; if two rounds of AddNumbers
                        // still give no pair, the game ends and a new one starts.
                        if (_solutions.Count == 0) {
                            Boolean allEmpty = true;
                            foreach (GameTouchItem item in _touchHost1.DisplayItem.Items) {
                                if (item.Value > 0) {
                                    allEmpty = false;
                                    break;
                                }
                            }
                            if (allEmpty) {
                                Victory();
                                return;
                            }
                            else {
                                SoundHelper.Play("adding");
                                AddNumbers();
                                _solutions = FindSolutions();
                                if (_solutions.Count == 0) {
                                    AddNumbers();
                                    _solutions = FindSolutions();
                                    if (_solutions.Count == 0) {
                                        System.Windows.Forms.MessageBox.Show("No more moves :(. Game over.");
                                        if (Program.HighScores.Count > 0)
                                            new frmHighScores().ShowDialog();
                                        this.NewGame();
                                        return;
                                    }
                                }
                            }
                        }
                        else
                            SoundHelper.Play("turn");
                    }
                    else
                        SoundHelper.Play("error");
                }
                // Makes the check below reset _previousIndex to -1 and return, so the next tap
                // starts a new pair whether or not anything was cleared.
                _previousIndex = -2;
                _touchHost1.Invalidate();
            }
            if (_previousIndex == -2) {
                _previousIndex = -1;
                return;
            }
            // Reached only after a first tap that selected a cell.
            _previousIndex = e.ItemIndex;
        }

        private void Victory() {
            SoundHelper.Play("victory");
            System.Windows.Forms.MessageBox.Show("You Won! Congratulations!");

            // Whole seconds since NewGame set _gameStartTime; the cast drops the fraction, so
            // 125.9 s becomes 125.
            _scoreRecord.Time = (Int32)(DateTime.Now - _gameStartTime).TotalSeconds;
            // A name is asked for only when the record qualifies, and the record is added only if
            // the dialog returns OK with a non-empty name.
            if (Program.HighScores.ShouldBeIncluded(_scoreRecord)) {
                InputBox box = new InputBox();
                box.Description = "Please, enter your name:";
                box.Text = box.Description;
                if (box.ShowDialog() == DialogResult.OK) {
                    if (!String.IsNullOrEmpty(box.Value)) {
                        _scoreRecord.Name = box.Value;
                        Program.HighScores.Add(_scoreRecord);
                    }
                }
            }
            if (Program.HighScores.Count > 0)
                new frmHighScores().ShowDialog();
            this.NewGame();
        }
        #endregion

        #region Support
        /// <summary>
        /// Removes each row of 9 cleared cells and decrements RowsCount, then recurses to rescan
        /// from the top, because every later row moves up by 9 indexes. A short last row is never
        /// removed, since an index past the end stops its check. An empty board goes straight to
        /// Victory.
        /// </summary>
        private void RemoveEmptyLines() {
            if (_touchHost1.DisplayItem.Items.Count == 0) {
                this.Victory();
                return;
            }
            for (Int32 i = 0; i < _touchHost1.RowsCount; i++) {
                Boolean removeRow = true;
                for (Int32 x = i * 9; x < i * 9 + 9; x++) {
                    if (x >= _touchHost1.DisplayItem.Items.Count) {
                        removeRow = false;
                        break;
                    }
                    if ((_touchHost1.DisplayItem.Items[x] as GameTouchItem).Value != -1) {
                        removeRow = false;
                        break;
                    }
                }
                if (removeRow) {
                    _touchHost1.DisplayItem.Items.RemoveRange(i * 9, 9);
                    _touchHost1.RowsCount--;
                    RemoveEmptyLines();
                }
            }
            _touchHost1.DisplayItem.Invalidate();
        }

        /// <summary>
        /// Two cells can be cleared when their values are equal or add up to 10, neither is -1, and
        /// they are next to each other in reading order, or only cleared cells lie between them in
        /// the same column or in reading order. Example: indexes 4 and 22 differ by 18, so only
        /// index 13 is checked.
        /// </summary>
        private Boolean CanRemove(Int32 i1,
            Int32 i2) {
            if ((_touchHost1.DisplayItem.Items[i1] as GameTouchItem).Value != (_touchHost1.DisplayItem.Items[i2] as GameTouchItem).Value &&
                (_touchHost1.DisplayItem.Items[i1] as GameTouchItem).Value + (_touchHost1.DisplayItem.Items[i2] as GameTouchItem).Value != 10)
                return false;
            // Needed because two cleared cells have equal values and would pass the first test.
            if ((_touchHost1.DisplayItem.Items[i1] as GameTouchItem).Value == -1 ||
                (_touchHost1.DisplayItem.Items[i2] as GameTouchItem).Value == -1)
                return false;
            // Neighbours in index order, including the last cell of one row and the first cell of
            // the next.
            if (Math.Abs(i1 - i2) == 1)
                return true;
            Int32 _iMax = Math.Max(i1, i2);
            Int32 _iMin = Math.Min(i1, i2);
            // A difference that is a multiple of 9 is treated as a vertical pair, and only the
            // cells of that column between the two are checked.
            if ((_iMax - _iMin) % 9 == 0) {
                for (Int32 offs = _iMin + 9; offs < _iMax; offs += 9) {
                    if ((_touchHost1.DisplayItem.Items[offs] as GameTouchItem).Value != -1)
                        return false;
                }
                return true;
            }
            else {
                for (Int32 offs = _iMin + 1; offs < _iMax; offs++) {
                    if ((_touchHost1.DisplayItem.Items[offs] as GameTouchItem).Value != -1)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Tries every ordered pair of indexes and keeps each pair once through Solution.Equals;
        /// the work grows with the square of the cell count, so 27 cells take 702 CanRemove calls.
        /// </summary>
        private List<Solution> FindSolutions() {
            List<Solution> solutions = new List<Solution>();
            for (Int32 i = 0; i < _touchHost1.DisplayItem.Items.Count; i++) {
                for (Int32 j = 0; j < _touchHost1.DisplayItem.Items.Count; j++) {
                    if (i == j)
                        continue;
                    if (this.CanRemove(i, j)) {
                        Solution sol = new Solution(i, j);
                        if (!solutions.Contains(sol))
                            solutions.Add(sol);
                    }
                }
            }
            return solutions;
        }

        /// <summary>
        /// Clears every selection, then highlights the pair at index if it exists; -1 or an index
        /// past the end leaves nothing selected.
        /// </summary>
        private void ShowSolution(Int32 index) {
            foreach (GameTouchItem item in _touchHost1.DisplayItem.Items)
                item.Selected = false;
            if (index > -1 && _solutions.Count > index) {
                (_touchHost1.DisplayItem.Items[_solutions[index].I1] as GameTouchItem).Selected = true;
                (_touchHost1.DisplayItem.Items[_solutions[index].I2] as GameTouchItem).Selected = true;
            }
            _touchHost1.DisplayItem.Invalidate();
        }

        /// <summary>
        /// Appends a copy of every remaining positive digit in board order, so remaining 1, 9, 5
        /// become 1, 9, 5, 1, 9, 5. Values are collected first because the loop condition reads
        /// Count, which would keep growing if cells were appended during the scan.
        /// </summary>
        private void AddNumbers() {
            List<Int32> lst = new List<Int32>();
            for (Int32 i = 0; i < _touchHost1.DisplayItem.Items.Count; i++) {
                if ((_touchHost1.DisplayItem.Items[i] as GameTouchItem).Value > 0)
                    lst.Add((_touchHost1.DisplayItem.Items[i] as GameTouchItem).Value);
            }
            GameTouchItem newItem;
            foreach (Int32 num in lst) {
                newItem = new GameTouchItem(num);
                // New cells get their height here, since UpdateItemsHeight runs only on resize and
                // on a new game.
                newItem.Height = _touchHost1.ItemWidth / _touchHost1.DpiFactor;
                _touchHost1.DisplayItem.Items.Add(newItem);
            }
        } 
        #endregion

        #region Common
        public void UpdateItemsHeight() {
            foreach (TouchItem item in _board.Items) {
                item.Height = _touchHost1.ItemWidth / _dpiFactor;
            }
        }

        /// <summary>
        /// Resets the waiting tap, the board, the cached hints, the start time and the score
        /// record.
        /// </summary>
        public void NewGame() {
            _previousIndex = -1;
            _board.Items.Clear();
            _solutions.Clear();
            #region Fill
            // Adds each digit of 1 to 19, skipping 10, as its own cell: 1 to 9 give nine cells and
            // 11 to 19 give eighteen (1,1,1,2,…,1,9), 27 cells in all, which is three full rows.
            for (Int32 i = 1; i < 20; i++) {
                string num = i.ToString();
                if (i != 10) {
                    for (Int32 x = 0; x < num.Length; x++) {
                        _board.Items.Add(new GameTouchItem(Int32.Parse(num[x].ToString())));
                    }
                }
            }
            #endregion
            _touchHost1.Invalidate();
            UpdateItemsHeight();
            _gameStartTime = DateTime.Now;
            _scoreRecord = new ScoreRecord();
        } 
        #endregion

        #region Exit
        /// <summary>
        /// Closes the form, saves settings, writes high scores to scores.bin in the executable's
        /// folder, cancels pending banner requests and exits the application.
        /// </summary>
        private void menuItem4_Click(Object sender, EventArgs e) {
            this.Close();
            Program.Settings.Save();
            Program.HighScores.Save(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "scores.bin"));
            Advertising.CancelAll();
            Application.Exit();
        }
        #endregion

        #region MainMenu
        /// <summary>
        /// Hint: with no cached pairs it builds the list as FindSolutions does and highlights the
        /// first pair; otherwise it moves to the next pair and wraps, so with 3 pairs the index
        /// runs 0, 1, 2, 0. With no pairs, nothing is highlighted.
        /// </summary>
        private void menuItem1_Click(Object sender, EventArgs e) {
            if (_solutions.Count == 0) {
                for (Int32 i = 0; i < _touchHost1.DisplayItem.Items.Count; i++) {
                    for (Int32 j = 0; j < _touchHost1.DisplayItem.Items.Count; j++) {
                        if (i == j)
                            continue;
                        if (this.CanRemove(i, j)) {
                            Solution sol = new Solution(i, j);
                            if (!_solutions.Contains(sol))
                                _solutions.Add(sol);
                        }
                    }
                }
                if (_solutions.Count == 0) {
                    ShowSolution(-1);
                    return;
                }
                _solutionIndex = 0;
                ShowSolution(0);
            }
            else {
                _solutionIndex++;
                if (_solutionIndex >= _solutions.Count)
                    _solutionIndex = 0;
                ShowSolution(_solutionIndex);
            }
        }

        private void menuItem5_Click(Object sender, EventArgs e) {
            this.NewGame();
        }

        private void menuItem6_Click(object sender, EventArgs e) {
            using (frmAbout frm = new frmAbout("19touch", Assembly.GetExecutingAssembly().GetName().Version.ToString(2))) {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Sets the Sounds check mark from the setting each time the menu opens.
        /// </summary>
        private void menuItem2_Popup(object sender, EventArgs e) {
            menuItemSounds.Checked = Program.Settings["Sounds"] == "on";
        }

        /// <summary>
        /// Switches between "on" and "off"; any value other than "off" becomes "off".
        /// </summary>
        private void menuItemSounds_Click(object sender, EventArgs e) {
            if (Program.Settings["Sounds"] == "off") {
                Program.Settings["Sounds"] = "on";
                SoundHelper.Enabled = true;
            }
            else {
                Program.Settings["Sounds"] = "off";
                SoundHelper.Enabled = false;
            }
        }

        private void menuItem3_Click(object sender, EventArgs e) {
            new frmHighScores().ShowDialog();
        }

        private void menuItem7_Click(object sender, EventArgs e) {
            new frmRules().ShowDialog();
        } 
        #endregion
    }
}
