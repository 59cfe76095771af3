/*
 * Shows the name and version passed to its constructor in two centred labels, with a Back menu
 * item that closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Welriro.Forms
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class frmAbout : Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private Label label1;
        private Label label2;

        public frmAbout(string name, string version)
        {
            InitializeComponent();

            this.label1.Text = name;
            // The version is shown as given, so "1.2" appears as "Version 1.2".
            this.label2.Text = string.Format("Version {0}", version);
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
            // frmAbout
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(22, 23, 24);
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "frmAbout";
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
