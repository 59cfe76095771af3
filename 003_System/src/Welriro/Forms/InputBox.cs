/*
 * A dialog that asks for one line of text. Description fills the label above the text box, and
 * Value reads or fills the box itself. Each of the two menu items sets DialogResult before
 * closing, so a caller using ShowDialog gets OK or Cancel back and can then read Value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Welriro.Forms
{
    /// <summary>
    /// Asks for one line of text. OK closes it with DialogResult.OK, Cancel with DialogResult.Cancel.
    /// </summary>
    public class InputBox : Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private Label label1;
        private TextBox textBox1;

        public InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the text shown above the text box.
        /// </summary>
        public string Description
        {
            get { return this.label1.Text; }
            set { this.label1.Text = value; }
        }

        /// <summary>
        /// Gets or sets the text of the text box.
        /// </summary>
        public string Value
        {
            get { return this.textBox1.Text; }
            set { this.textBox1.Text = value; }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            // A dialog reports the result held in DialogResult, so OK must be set here before
            // Close.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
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
        /// label1 gets no text here and the form gets no title, so both show only what callers set,
        /// such as Description.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "OK";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancel";
            this.menuItem2.Click += new EventHandler(this.menuItem2_Click);
            // 
            // label1
            // 
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(233, 20);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(4, 28);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(233, 21);
            // 
            // InputBox
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(22, 23, 24);
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "InputBox";
            this.ResumeLayout(false);
        }
    }
}
