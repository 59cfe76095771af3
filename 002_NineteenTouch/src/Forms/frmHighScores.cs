/*
 * Shows up to five high-score entries from Program.HighScores as numbered lines in five labels.
 * Any label left without an entry gets a numbered "empty" placeholder. Back closes the form, and
 * Clear asks for confirmation before emptying the shared list and closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NineteenTouch.Forms
{
    public class frmHighScores : Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private MenuItem menuItem2;

        public frmHighScores()
        {
            InitializeComponent();

            var i = 0;
            var labels = new[] { this.label2, this.label3, this.label4, this.label5, this.label6 };
            foreach (var score in Program.HighScores)
            {
                // i += 1 both moves to the next label and supplies the shown rank, so the first
                // entry goes to label2 as "1. ..." and the next to label3 as "2. ...".
                labels[i].Text = string.Format("{0}. {1}  {2}, {3} turns", i += 1, score.Name, FormatSeconds(score.Time), score.Turns);
            }

            i = 0;
            foreach (var label in labels)
            {
                i += 1;
                // Labels not filled above still have empty Text, so they get placeholders such as
                // "4. empty"; i counts every label to keep the ranks in line.
                if (string.IsNullOrEmpty(label.Text))
                {
                    label.Text = string.Format("{0}. empty", i);
                }
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private string FormatSeconds(int seconds)
        {
            // For example 45 gives "45s", 125 gives "2m 5s" and 3700 gives "1h", since the hour
            // form drops the leftover minutes and seconds.
            if (seconds < 60)
                return string.Format("{0}s", seconds);
            if (seconds < 3600)
                return string.Format("{0}m {1}s", seconds / 60, seconds % 60);

            return string.Format("{0}h", seconds / 3600);
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default answer.
            var result = MessageBox.Show("Are you sure want to clear high scores list?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                Program.HighScores.Clear();
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Back";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Clear";
            this.menuItem2.Click += new EventHandler(this.menuItem2_Click);
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label1.ForeColor = SystemColors.HighlightText;
            this.label1.Location = new Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(233, 20);
            this.label1.Text = "High scores";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(4, 41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(233, 20);
            this.label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(4, 61);
            this.label3.Name = "label3";
            this.label3.Size = new Size(233, 20);
            this.label3.TextAlign = ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(4, 81);
            this.label4.Name = "label4";
            this.label4.Size = new Size(233, 20);
            this.label4.TextAlign = ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(4, 101);
            this.label5.Name = "label5";
            this.label5.Size = new Size(233, 20);
            this.label5.TextAlign = ContentAlignment.TopCenter;
            // 
            // label6
            // 
            this.label6.ForeColor = Color.White;
            this.label6.Location = new Point(4, 121);
            this.label6.Name = "label6";
            this.label6.Size = new Size(233, 20);
            this.label6.TextAlign = ContentAlignment.TopCenter;
            // 
            // frmHighScores
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(22, 23, 24);
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "frmHighScores";
            this.Text = "High scores";
            this.ResumeLayout(false);
        }
    }
}
