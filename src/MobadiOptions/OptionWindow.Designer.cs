namespace Mobadi
{
    partial class OptionWindow
    {
        private System.ComponentModel.IContainer components = null;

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuClose = new System.Windows.Forms.MenuItem();
            this.menuLoadDefaults = new System.Windows.Forms.MenuItem();
            this.optThreads = new System.Windows.Forms.TrackBar();
            this.optEnableBackgroundWorker = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.optEnableBacklight = new System.Windows.Forms.CheckBox();
            this.optBacklightLevel = new System.Windows.Forms.TrackBar();
            this.optBackLightAutoForce = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.optColor = new System.Windows.Forms.ComboBox();
            this.optCamera = new System.Windows.Forms.CheckBox();
            this.optCameraLight = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBacklightLevel = new System.Windows.Forms.Label();
            this.lblThreads = new System.Windows.Forms.Label();
            this.optMode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuClose);
            this.mainMenu1.MenuItems.Add(this.menuLoadDefaults);
            // 
            // menuClose
            // 
            this.menuClose.Text = "Close";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            // 
            // menuLoadDefaults
            // 
            this.menuLoadDefaults.Text = "load default";
            this.menuLoadDefaults.Click += new System.EventHandler(this.menuLoadDefaults_Click);
            // 
            // optThreads
            // 
            this.optThreads.Location = new System.Drawing.Point(64, 437);
            this.optThreads.Maximum = 15;
            this.optThreads.Minimum = 1;
            this.optThreads.Name = "optThreads";
            this.optThreads.Size = new System.Drawing.Size(326, 60);
            this.optThreads.TabIndex = 6;
            this.optThreads.Value = 5;
            this.optThreads.ValueChanged += new System.EventHandler(this.optThreads_ValueChanged);
            // 
            // optEnableBackgroundWorker
            // 
            this.optEnableBackgroundWorker.Checked = true;
            this.optEnableBackgroundWorker.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optEnableBackgroundWorker.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.optEnableBackgroundWorker.Location = new System.Drawing.Point(19, 358);
            this.optEnableBackgroundWorker.Name = "optEnableBackgroundWorker";
            this.optEnableBackgroundWorker.Size = new System.Drawing.Size(375, 40);
            this.optEnableBackgroundWorker.TabIndex = 5;
            this.optEnableBackgroundWorker.Text = "enable Background-Threads";
            this.optEnableBackgroundWorker.CheckStateChanged += new System.EventHandler(this.optEnableBackgroundWorker_CheckStateChanged);
            this.optEnableBackgroundWorker.Click += new System.EventHandler(this.optEnableBackgroundWorker_CheckStateChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(64, 500);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 31);
            this.label1.Text = "Caution: Can slow down your Device!";
            // 
            // optEnableBacklight
            // 
            this.optEnableBacklight.Checked = true;
            this.optEnableBacklight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optEnableBacklight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.optEnableBacklight.Location = new System.Drawing.Point(19, 137);
            this.optEnableBacklight.Name = "optEnableBacklight";
            this.optEnableBacklight.Size = new System.Drawing.Size(200, 40);
            this.optEnableBacklight.TabIndex = 2;
            this.optEnableBacklight.Text = "use Backlight";
            this.optEnableBacklight.CheckStateChanged += new System.EventHandler(this.optEnableBacklight_CheckStateChanged);
            this.optEnableBacklight.Click += new System.EventHandler(this.optEnableBacklight_CheckStateChanged);
            // 
            // optBacklightLevel
            // 
            this.optBacklightLevel.LargeChange = 1;
            this.optBacklightLevel.Location = new System.Drawing.Point(64, 216);
            this.optBacklightLevel.Minimum = 1;
            this.optBacklightLevel.Name = "optBacklightLevel";
            this.optBacklightLevel.Size = new System.Drawing.Size(326, 60);
            this.optBacklightLevel.TabIndex = 3;
            this.optBacklightLevel.Value = 10;
            this.optBacklightLevel.ValueChanged += new System.EventHandler(this.optBacklightLevel_ValueChanged);
            // 
            // optBackLightAutoForce
            // 
            this.optBackLightAutoForce.Checked = true;
            this.optBackLightAutoForce.CheckState = System.Windows.Forms.CheckState.Checked;
            this.optBackLightAutoForce.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.optBackLightAutoForce.Location = new System.Drawing.Point(64, 282);
            this.optBackLightAutoForce.Name = "optBackLightAutoForce";
            this.optBackLightAutoForce.Size = new System.Drawing.Size(254, 40);
            this.optBackLightAutoForce.TabIndex = 4;
            this.optBackLightAutoForce.Text = "override Auto-Level";
            this.optBackLightAutoForce.CheckStateChanged += new System.EventHandler(this.optBackLightAutoForce_CheckStateChanged);
            this.optBackLightAutoForce.Click += new System.EventHandler(this.optBackLightAutoForce_CheckStateChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(19, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(155, 40);
            this.label3.Text = "default color:";
            // 
            // optColor
            // 
            this.optColor.Items.Add("black");
            this.optColor.Items.Add("white");
            this.optColor.Location = new System.Drawing.Point(190, 19);
            this.optColor.Name = "optColor";
            this.optColor.Size = new System.Drawing.Size(215, 41);
            this.optColor.TabIndex = 0;
            this.optColor.SelectedIndexChanged += new System.EventHandler(this.optColor_SelectedIndexChanged);
            // 
            // optCamera
            // 
            this.optCamera.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.optCamera.Location = new System.Drawing.Point(19, 564);
            this.optCamera.Name = "optCamera";
            this.optCamera.Size = new System.Drawing.Size(200, 40);
            this.optCamera.TabIndex = 7;
            this.optCamera.Text = "use camera";
            this.optCamera.CheckStateChanged += new System.EventHandler(this.optCamera_CheckStateChanged);
            this.optCamera.Click += new System.EventHandler(this.optCamera_CheckStateChanged);
            // 
            // optCameraLight
            // 
            this.optCameraLight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.optCameraLight.Location = new System.Drawing.Point(19, 610);
            this.optCameraLight.Name = "optCameraLight";
            this.optCameraLight.Size = new System.Drawing.Size(219, 40);
            this.optCameraLight.TabIndex = 8;
            this.optCameraLight.Text = "use camera-light";
            this.optCameraLight.CheckStateChanged += new System.EventHandler(this.optCameraLight_CheckStateChanged);
            this.optCameraLight.Click += new System.EventHandler(this.optCameraLight_CheckStateChanged);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(64, 180);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(155, 33);
            this.label5.Text = "Backlight level:";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(64, 401);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 33);
            this.label6.Text = "Threads:";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Location = new System.Drawing.Point(244, 615);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 30);
            this.label2.Text = "(Touch Pro)";
            // 
            // lblBacklightLevel
            // 
            this.lblBacklightLevel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblBacklightLevel.Location = new System.Drawing.Point(225, 180);
            this.lblBacklightLevel.Name = "lblBacklightLevel";
            this.lblBacklightLevel.Size = new System.Drawing.Size(55, 33);
            this.lblBacklightLevel.Text = "10";
            // 
            // lblThreads
            // 
            this.lblThreads.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblThreads.Location = new System.Drawing.Point(163, 401);
            this.lblThreads.Name = "lblThreads";
            this.lblThreads.Size = new System.Drawing.Size(55, 33);
            this.lblThreads.Text = "5";
            // 
            // optMode
            // 
            this.optMode.Items.Add("Information");
            this.optMode.Items.Add("Diagram");
            this.optMode.Location = new System.Drawing.Point(190, 66);
            this.optMode.Name = "optMode";
            this.optMode.Size = new System.Drawing.Size(215, 41);
            this.optMode.TabIndex = 2;
            this.optMode.SelectedIndexChanged += new System.EventHandler(this.optMode_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(19, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 40);
            this.label4.Text = "default mode:";
            // 
            // OptionWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.ControlBox = false;
            this.Controls.Add(this.optMode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblThreads);
            this.Controls.Add(this.lblBacklightLevel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.optCameraLight);
            this.Controls.Add(this.optCamera);
            this.Controls.Add(this.optColor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.optBackLightAutoForce);
            this.Controls.Add(this.optBacklightLevel);
            this.Controls.Add(this.optEnableBacklight);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.optEnableBackgroundWorker);
            this.Controls.Add(this.optThreads);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "OptionWindow";
            this.Text = "Mobadi Options";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TrackBar optThreads;
        private System.Windows.Forms.CheckBox optEnableBackgroundWorker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox optEnableBacklight;
        private System.Windows.Forms.TrackBar optBacklightLevel;
        private System.Windows.Forms.CheckBox optBackLightAutoForce;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox optColor;
        private System.Windows.Forms.CheckBox optCamera;
        private System.Windows.Forms.CheckBox optCameraLight;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MenuItem menuClose;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.MenuItem menuLoadDefaults;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblBacklightLevel;
        private System.Windows.Forms.Label lblThreads;
        private System.Windows.Forms.ComboBox optMode;
        private System.Windows.Forms.Label label4;
    }
}
