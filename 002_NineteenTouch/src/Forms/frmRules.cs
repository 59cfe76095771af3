/*
 * Shows the game's rules as one long label under a bold title, with a single Back menu item that
 * closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NineteenTouch.Forms
{
    public class frmRules : Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private Label label1;
        private Label label2;

        public frmRules()
        {
            InitializeComponent();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// label2 is 420 pixels high inside a 268-pixel client area, so AutoScroll on the form is
        /// what lets the lower part of the rules be reached.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Back";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label1.ForeColor = SystemColors.HighlightText;
            this.label1.Location = new Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(233, 20);
            this.label1.Text = "How to play?";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(4, 30);
            this.label2.Name = "label2";
            this.label2.Size = new Size(215, 420);
            this.label2.Text =
                "The board starts with the digits of the numbers 1 to 19, 10 left out, nine to a row.\n\n" +
                "Tap two cells whose digits are equal or add up to ten and that stand next to each other, " +
                "either in reading order (the end of a row runs on to the start of the next) or in one column, " +
                "with only crossed-out cells between them. Both are crossed out.\n\n" +
                "A row that is all crossed out disappears.\n\n" +
                "When no pair is left, the remaining digits are written again at the end of the board. " +
                "When that twice leaves no pair, the game is over.\n\n" +
                "Clear the board to win. The shortest times make the high scores.\n\n" +
                "Hint shows a pair, and each further press the next one.";
            // 
            // frmRules
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(22, 23, 24);
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "frmRules";
            this.Text = "How to play?";
            this.ResumeLayout(false);
        }
    }
}
