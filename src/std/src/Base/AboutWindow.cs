/*
 * A top-most form that shows the program name and the version read from MainWindow.globals when it
 * is built. Its Close menu item closes it.
 */
using System;
using System.Windows.Forms;

namespace Mobadi
{
    public class AboutWindow : Form
    {
        public AboutWindow()
        {
            InitializeComponent();
            // The label exists only after InitializeComponent, so the version is set here.
            lblVersion.Text = "Version " + MainWindow.globals.ApplicationVersion;
        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuClose;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVersion;

        #region Windows Form-Designer generierter Code
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuClose = new System.Windows.Forms.MenuItem();
            this.lblName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.Add(this.menuClose);
            //
            // menuClose
            //
            this.menuClose.Text = "Close";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            //
            // lblName
            //
            this.lblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(19, 29);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(440, 50);
            this.lblName.Text = "Mobadi";
            //
            // lblVersion
            //
            this.lblVersion.Location = new System.Drawing.Point(19, 90);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(440, 40);
            //
            // AboutWindow
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.ControlBox = false;
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblName);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "AboutWindow";
            this.Text = "About Mobadi";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion

        private void menuClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
