/*
 * Shows a battery image and, below it, either a text panel of live battery readings or a diagram
 * of sampled readings. The constructor reads registry settings into the static globals class,
 * sizes the graphics for the screen, starts four threads and builds a ThreadWorker. setLabelText
 * rebuilds the text every PauseTime milliseconds and hands it to the UI thread through Invoke.
 * getBatteryInformation adds a sample to the diagram data every five seconds. Each repaint draws
 * the image and diagram from globals and the menu check marks. CloseAll pauses the loop, aborts
 * the threads, restores the environment and exits.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MobadiSystemCore.BatteryDiagram;
using MobadiSystemCore.BatteryImage;
using MobadiSystemCore.BatteryInformation;
using MobadiSystemCore.ThreadWorker;
using MobadiSystemCore.RegistryActions;

namespace Mobadi
{
    public class MainWindow : Form
    {
        /// <summary>
        /// Order matters here: InitializeComponent must run first because SetApplicationGlobals and
        /// setBackgroundColor touch menu items and controls, and the window handle must exist
        /// before StartThreads because setLabelText calls Invoke on this form.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Missing registry values get defaults before the first setting is read below;
            // SetApplicationGlobals repeats this call.
            ra.SetMissingValueDefaults();
            ra.SetApplicationVersion(globals.ApplicationVersion);

            SetApplicationGlobals();
            // Control.Invoke needs a native window handle, and the form is not yet shown, so the
            // handle is forced into being before the label thread starts calling Invoke.
            CreateHandle();
            StartThreads();
            // GetNewSettings replaces this worker whenever the options window closes; the
            // discharge menu items start and abort whichever instance is current.
            tw = new ThreadWorker(ra.GetApplicationSetting(RegistryActions.SettingName.SetBacklightIterations));

            // A DefaultView of 0 shows the text panel and 1 shows the diagram with its three
            // submenus enabled; any other value leaves the designer state, with the label visible,
            // the diagram hidden and neither view item checked.
            if (ra.GetApplicationSetting(RegistryActions.SettingName.DefaultView) == 0)
            {
                Information.Visible = true;
                StatistikPictureBox.Visible = false;

                menuItem_Information.Checked = true;
            }
            else if (ra.GetApplicationSetting(RegistryActions.SettingName.DefaultView) == 1)
            {
                Information.Visible = false;
                StatistikPictureBox.Visible = true;

                menuItem_Statistik.Checked = true;
                menuItem_Values.Enabled = true;
                menuItem_ViewMode.Enabled = true;
                menuItem_Export.Enabled = true;

            }
        }
        /// <summary>
        /// Static state shared by the UI thread and the worker threads, read and written without
        /// locking.
        /// </summary>
        public class globals
        {
            public static string ApplicationVersion = "1.0.09.0519";
            /// <summary>
            /// Set once by CloseAll so later calls from Closing, Closed or Exit do nothing.
            /// </summary>
            public static bool ApplicationEnds = false;                         // true -> closeAll();

            /// <summary>
            /// setLabelText checks this at the top of each pass and leaves its loop once it is
            /// true.
            /// </summary>
            public static bool IsPause = false;                                 // Thread Worker
            public static bool BacklightModeOn = true;                          // Backlight
            public static bool BacklightOn = false;

            public static int BatteryLevelPercentage = 100;                     // BatteryImage
            /// <summary>
            /// Also sets the shutdown wait: CloseAll sleeps twice this, 1000 ms at the default, so
            /// the label loop can see IsPause.
            /// </summary>
            public static int PauseTime = 500;                                  // Thread Worker                    (in ms)

            /// <summary>
            /// The four sizes below are low resolution defaults; SetApplicationGlobals doubles them
            /// to 264x160 and 400x260 on larger screens.
            /// </summary>
            public static int BatteryModeWidth = 132;                           // Registry WindowMode              BatteryMode (Width)
            public static int BatteryModeHeigth = 80;                           // Registry WindowMode              BatteryMode (Heigth)

            public static int DiagramModeWidth = 200;                           // Registry WindowMode              BatteryModeDiagram (Width)
            public static int DiagramModeHeigth = 130;                          // Registry WindowMode              BatteryModeDiagram (Heigth)

            public static BatteryImage.BackgroundColor DisplayModeColor = BatteryImage.BackgroundColor.Black;       // Registry DiaplayModeBackground  .Black || White
            public static BatteryDiagram.Size DisplayModeSize = BatteryDiagram.Size.LowResolution;                  // Registry WindowMode             .LowResolution || MiddleHighResolution
        }
        /// <summary>
        /// Both delegates carry UpdateTextBox and RefreshForm onto the UI thread from setLabelText.
        /// </summary>
        public delegate void UpdateTextCallback(String text);
        public delegate void RefreshCallback();

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItem_Menu;
        private System.Windows.Forms.MenuItem menuItem_Show;
        private System.Windows.Forms.PictureBox BatteryImageBox;
        private System.Windows.Forms.MenuItem menuItem_About;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem_White;
        private System.Windows.Forms.MenuItem menuItem_Black;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem_Discharge;
        private System.Windows.Forms.MenuItem menuItem_Options;
        private System.Windows.Forms.MenuItem menuItem_StopDischarge;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem_Exit;

        /// <summary>
        /// The threads are kept in fields so CloseAll can abort each one.
        /// </summary>
        private System.Threading.Thread _getPercentage;
        private System.Threading.Thread _writePercentage;
        private System.Threading.Thread _setBacklight;
        private System.Threading.Thread _getInformation;

        private ThreadWorker tw;
        private RegistryActions ra = new RegistryActions();
        private MenuItem menuItem_Information;
        private MenuItem menuItem3;
        private Label Information;
        private MenuItem menuItem_Values;
        private MenuItem menuItem_ValueTemperatur;
        private MenuItem menuItem_ValueVolt;
        private MenuItem menuItem_ValueAmpere;
        private MenuItem menuItem_ValuePercentage;
        private MenuItem menuItem_Statistik;
        private PictureBox StatistikPictureBox;
        private MenuItem menuItem_ViewMode;
        private MenuItem menuItem_ViewMode_All;
        private MenuItem menuItem_ViewMode_Latest;
        private MenuItem menuItem_Export;
        private MenuItem menuItem_Export_CSV;
        private MenuItem menuItem_Export_Md;
        /// <summary>
        /// getBatteryInformation appends to this object's lists from a worker thread while Paint
        /// and the exports read them on the UI thread.
        /// </summary>
        private BatteryDiagram bd = new BatteryDiagram();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        #region Windows Form-Designer generierter Code
        /// <summary>
        /// Black starts disabled because the form starts black, Stop Discharge starts disabled
        /// until a discharge begins, and Values, View Mode and Export stay disabled until the
        /// diagram view is chosen. Closing, Closed and Exit all route to CloseAll, whose flag makes
        /// every call after the first a no-op.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem_Menu = new System.Windows.Forms.MenuItem();
            this.menuItem_About = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem_White = new System.Windows.Forms.MenuItem();
            this.menuItem_Black = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem_Discharge = new System.Windows.Forms.MenuItem();
            this.menuItem_StopDischarge = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem_Options = new System.Windows.Forms.MenuItem();
            this.menuItem_Exit = new System.Windows.Forms.MenuItem();
            this.menuItem_Show = new System.Windows.Forms.MenuItem();
            this.menuItem_Information = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem_Statistik = new System.Windows.Forms.MenuItem();
            this.menuItem_Values = new System.Windows.Forms.MenuItem();
            this.menuItem_ValueTemperatur = new System.Windows.Forms.MenuItem();
            this.menuItem_ValueVolt = new System.Windows.Forms.MenuItem();
            this.menuItem_ValueAmpere = new System.Windows.Forms.MenuItem();
            this.menuItem_ValuePercentage = new System.Windows.Forms.MenuItem();
            this.menuItem_ViewMode = new System.Windows.Forms.MenuItem();
            this.menuItem_ViewMode_All = new System.Windows.Forms.MenuItem();
            this.menuItem_ViewMode_Latest = new System.Windows.Forms.MenuItem();
            this.menuItem_Export = new System.Windows.Forms.MenuItem();
            this.menuItem_Export_CSV = new System.Windows.Forms.MenuItem();
            this.menuItem_Export_Md = new System.Windows.Forms.MenuItem();
            this.BatteryImageBox = new System.Windows.Forms.PictureBox();
            this.Information = new System.Windows.Forms.Label();
            this.StatistikPictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            //
            // mainMenu
            //
            this.mainMenu.MenuItems.Add(this.menuItem_Menu);
            this.mainMenu.MenuItems.Add(this.menuItem_Show);
            //
            // menuItem_Menu
            //
            this.menuItem_Menu.MenuItems.Add(this.menuItem_About);
            this.menuItem_Menu.MenuItems.Add(this.menuItem4);
            this.menuItem_Menu.MenuItems.Add(this.menuItem_White);
            this.menuItem_Menu.MenuItems.Add(this.menuItem_Black);
            this.menuItem_Menu.MenuItems.Add(this.menuItem7);
            this.menuItem_Menu.MenuItems.Add(this.menuItem_Discharge);
            this.menuItem_Menu.MenuItems.Add(this.menuItem_StopDischarge);
            this.menuItem_Menu.MenuItems.Add(this.menuItem1);
            this.menuItem_Menu.MenuItems.Add(this.menuItem_Options);
            this.menuItem_Menu.MenuItems.Add(this.menuItem_Exit);
            this.menuItem_Menu.Text = "Menu";
            //
            // menuItem_About
            //
            this.menuItem_About.Text = "About";
            this.menuItem_About.Click += new System.EventHandler(this.menuItem_About_Click);
            //
            // menuItem4
            //
            this.menuItem4.Text = "-";
            //
            // menuItem_White
            //
            this.menuItem_White.Text = "White";
            this.menuItem_White.Click += new System.EventHandler(this.menuItem_White_Click);
            //
            // menuItem_Black
            //
            this.menuItem_Black.Enabled = false;
            this.menuItem_Black.Text = "Black";
            this.menuItem_Black.Click += new System.EventHandler(this.menuItem_Black_Click);
            //
            // menuItem7
            //
            this.menuItem7.Text = "-";
            //
            // menuItem_Discharge
            //
            this.menuItem_Discharge.Text = "Start Discharge";
            this.menuItem_Discharge.Click += new System.EventHandler(this.menuItem_Discharge_Click);
            //
            // menuItem_StopDischarge
            //
            this.menuItem_StopDischarge.Enabled = false;
            this.menuItem_StopDischarge.Text = "Stop Discharge";
            this.menuItem_StopDischarge.Click += new System.EventHandler(this.menuItem_StopDischarge_Click);
            //
            // menuItem1
            //
            this.menuItem1.Text = "-";
            //
            // menuItem_Options
            //
            this.menuItem_Options.Text = "Options";
            this.menuItem_Options.Click += new System.EventHandler(this.menuItem_Options_Click);
            //
            // menuItem_Exit
            //
            this.menuItem_Exit.Text = "Exit";
            this.menuItem_Exit.Click += new System.EventHandler(this.CloseAll);
            //
            // menuItem_Show
            //
            this.menuItem_Show.MenuItems.Add(this.menuItem_Information);
            this.menuItem_Show.MenuItems.Add(this.menuItem3);
            this.menuItem_Show.MenuItems.Add(this.menuItem_Statistik);
            this.menuItem_Show.MenuItems.Add(this.menuItem_Values);
            this.menuItem_Show.MenuItems.Add(this.menuItem_ViewMode);
            this.menuItem_Show.MenuItems.Add(this.menuItem_Export);
            this.menuItem_Show.Text = "Show";
            //
            // menuItem_Information
            //
            this.menuItem_Information.Text = "Information";
            this.menuItem_Information.Click += new System.EventHandler(this.menuItem_Information_Click);
            //
            // menuItem3
            //
            this.menuItem3.Text = "-";
            //
            // menuItem_Statistik
            //
            this.menuItem_Statistik.Text = "Diagram";
            this.menuItem_Statistik.Click += new System.EventHandler(this.menuItem_Statistik_Click);
            //
            // menuItem_Values
            //
            this.menuItem_Values.Enabled = false;
            this.menuItem_Values.MenuItems.Add(this.menuItem_ValueTemperatur);
            this.menuItem_Values.MenuItems.Add(this.menuItem_ValueVolt);
            this.menuItem_Values.MenuItems.Add(this.menuItem_ValueAmpere);
            this.menuItem_Values.MenuItems.Add(this.menuItem_ValuePercentage);
            this.menuItem_Values.Text = "Values";
            //
            // menuItem_ValueTemperatur
            //
            this.menuItem_ValueTemperatur.Checked = true;
            this.menuItem_ValueTemperatur.Text = "Temperatur";
            this.menuItem_ValueTemperatur.Click += new System.EventHandler(this.menuItem_ValueTemperatur_Click);
            //
            // menuItem_ValueVolt
            //
            this.menuItem_ValueVolt.Checked = true;
            this.menuItem_ValueVolt.Text = "Volt";
            this.menuItem_ValueVolt.Click += new System.EventHandler(this.menuItem_ValueVolt_Click);
            //
            // menuItem_ValueAmpere
            //
            this.menuItem_ValueAmpere.Checked = true;
            this.menuItem_ValueAmpere.Text = "Amperé";
            this.menuItem_ValueAmpere.Click += new System.EventHandler(this.menuItem_ValueAmpere_Click);
            //
            // menuItem_ValuePercentage
            //
            this.menuItem_ValuePercentage.Checked = true;
            this.menuItem_ValuePercentage.Text = "Percentage";
            this.menuItem_ValuePercentage.Click += new System.EventHandler(this.menuItem_ValuePercentage_Click);
            //
            // menuItem_ViewMode
            //
            this.menuItem_ViewMode.Enabled = false;
            this.menuItem_ViewMode.MenuItems.Add(this.menuItem_ViewMode_All);
            this.menuItem_ViewMode.MenuItems.Add(this.menuItem_ViewMode_Latest);
            this.menuItem_ViewMode.Text = "View Mode";
            //
            // menuItem_ViewMode_All
            //
            this.menuItem_ViewMode_All.Text = "all";
            this.menuItem_ViewMode_All.Click += new System.EventHandler(this.menuItem_ViewMode_All_Click);
            //
            // menuItem_ViewMode_Latest
            //
            this.menuItem_ViewMode_Latest.Checked = true;
            this.menuItem_ViewMode_Latest.Text = "latest";
            this.menuItem_ViewMode_Latest.Click += new System.EventHandler(this.menuItem_ViewMode_Latest_Click);
            //
            // menuItem_Export
            //
            this.menuItem_Export.Enabled = false;
            this.menuItem_Export.MenuItems.Add(this.menuItem_Export_CSV);
            this.menuItem_Export.MenuItems.Add(this.menuItem_Export_Md);
            this.menuItem_Export.Text = "Export";
            //
            // menuItem_Export_CSV
            //
            this.menuItem_Export_CSV.Text = "CSV (*.csv)";
            this.menuItem_Export_CSV.Click += new System.EventHandler(this.menuItem_Export_CSV_Click);
            //
            // menuItem_Export_Md
            //
            this.menuItem_Export_Md.Text = "Mobadi-Diagram (*.md)";
            this.menuItem_Export_Md.Click += new System.EventHandler(this.menuItem_Export_Md_Click);
            //
            // BatteryImageBox
            //
            this.BatteryImageBox.Location = new System.Drawing.Point(108, 18);
            this.BatteryImageBox.Name = "BatteryImageBox";
            this.BatteryImageBox.Size = new System.Drawing.Size(264, 160);
            this.BatteryImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            //
            // Information
            //
            this.Information.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.Information.ForeColor = System.Drawing.Color.White;
            this.Information.Location = new System.Drawing.Point(117, 240);
            this.Information.Name = "Information";
            this.Information.Size = new System.Drawing.Size(262, 260);
            this.Information.Text = "{ERROR}";
            //
            // StatistikPictureBox
            //
            this.StatistikPictureBox.Location = new System.Drawing.Point(40, 228);
            this.StatistikPictureBox.Name = "StatistikPictureBox";
            this.StatistikPictureBox.Size = new System.Drawing.Size(400, 260);
            this.StatistikPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.StatistikPictureBox.Visible = false;
            //
            // MainWindow
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.StatistikPictureBox);
            this.Controls.Add(this.Information);
            this.Controls.Add(this.BatteryImageBox);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu;
            this.Name = "MainWindow";
            this.Text = "Mobadi";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainWindow_Paint);
            this.Closed += new System.EventHandler(this.CloseAll);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CloseAll);
            this.ResumeLayout(false);
        }
        #endregion
        //
        // Private Functions
        //
        private void SetApplicationGlobals()
        {
            // Check Setting Values & set Defaults
            ra.SetMissingValueDefaults();

            // Cleared here, before StartThreads, so the label loop runs on its first check.
            globals.IsPause = false;

            // Backlight
            globals.BacklightModeOn = (ra.GetApplicationSetting(RegistryActions.SettingName.BacklightOn) == 1 ? true : false); // Backlight an oder aus

            // Set Globals
            globals.DisplayModeColor = (ra.GetApplicationSetting(RegistryActions.SettingName.BackgroundColor) == 0 ? BatteryImage.BackgroundColor.Black : BatteryImage.BackgroundColor.White);

            // Battery Grafik Size Set
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width >= 480 && System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height >= 480)
            {
                // Both screen sides must reach 480 pixels: a 480x640 screen gets these sizes,
                // while a 240x320 screen keeps 132x80 and 200x130.
                globals.BatteryModeWidth = 264;
                globals.BatteryModeHeigth = 160;

                globals.DiagramModeWidth = 400;
                globals.DiagramModeHeigth = 260;

                // Paint passes this size to GetBatteryDiagram.
                globals.DisplayModeSize = BatteryDiagram.Size.MiddleHighResolution;
            }


            // Setting Menu
            if (globals.DisplayModeColor == BatteryImage.BackgroundColor.Black)
                this.setBackgroundColor(BatteryImage.BackgroundColor.Black);
            else if (globals.DisplayModeColor == BatteryImage.BackgroundColor.White)
                this.setBackgroundColor(BatteryImage.BackgroundColor.White);
            else
                this.CloseAll();
        }
        /// <summary>
        /// None of these threads sets IsBackground, so they are foreground threads that keep the
        /// process alive; getBatteryInformation never leaves its loop, which is why CloseAll aborts
        /// each thread.
        /// </summary>
        private void StartThreads()
        {
            _getPercentage = new Thread(new ThreadStart(Thread_getPercentage.getPercentage));
            _writePercentage = new Thread(new ThreadStart(setLabelText));
            _setBacklight = new Thread(new ThreadStart(Thread_setBacklight.setBacklight));
            _getInformation = new Thread(new ThreadStart(getBatteryInformation));

            _getPercentage.Start();
            _writePercentage.Start();
            _setBacklight.Start();
            _getInformation.Start();
        }
        /// <summary>
        /// Disabling the menu item for the current colour and enabling the other keeps the choice
        /// from being picked twice. Paint reads globals.DisplayModeColor to colour both bitmaps,
        /// and Refresh repaints at once. A value other than Black or White changes nothing.
        /// </summary>
        private void setBackgroundColor(BatteryImage.BackgroundColor BackColor)
        {
            #region switch
            switch (BackColor)
            {
                case BatteryImage.BackgroundColor.Black:
                    {
                        this.menuItem_White.Enabled = true;
                        this.menuItem_Black.Enabled = false;

                        Information.BackColor = Color.Black;
                        Information.ForeColor = Color.White;

                        StatistikPictureBox.BackColor = Color.Black;

                        this.BackColor = Color.Black;
                        globals.DisplayModeColor = BatteryImage.BackgroundColor.Black;
                        this.Refresh();
                        break;
                    }
                case BatteryImage.BackgroundColor.White:
                    {
                        this.menuItem_White.Enabled = false;
                        this.menuItem_Black.Enabled = true;

                        Information.BackColor = Color.White;
                        Information.ForeColor = Color.Black;

                        StatistikPictureBox.BackColor = Color.White;

                        this.BackColor = Color.White;
                        globals.DisplayModeColor = BatteryImage.BackgroundColor.White;
                        this.Refresh();
                        break;
                    }
            }
            #endregion
        }
        /// <summary>
        /// Both overloads adapt event signatures (Closing, Closed, Exit click) to the parameterless
        /// CloseAll.
        /// </summary>
        private void CloseAll(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            CloseAll();
        }
        private void CloseAll(Object sender, EventArgs e)
        {
            CloseAll();
        }
        /// <summary>
        /// Runs on the UI thread, so the sleeps below freeze the window for about a second. Any
        /// exception in the shutdown steps is shown in a message box, and Application.Exit still
        /// runs afterward.
        /// </summary>
        private void CloseAll()
        {
            if (!globals.ApplicationEnds)
            {
                globals.ApplicationEnds = true;

                try
                {
                    // Setting IsPause and then waiting twice PauseTime lets setLabelText finish
                    // its current pass and leave its loop before it is aborted.
                    globals.IsPause = true;
                    System.Threading.Thread.Sleep(globals.PauseTime * 2);

                    System.Threading.Thread.Sleep(5);
                    _getPercentage.Abort();

                    System.Threading.Thread.Sleep(5);
                    _writePercentage.Abort();

                    System.Threading.Thread.Sleep(5);
                    _setBacklight.Abort();

                    System.Threading.Thread.Sleep(5);
                    _getInformation.Abort();

                    System.Threading.Thread.Sleep(5);
                    tw.AbortWorker();

                    System.Threading.Thread.Sleep(5);
                    // Runs last, after every thread and the worker are stopped.
                    ra.RestoreEnviromentBackUp();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                Application.Exit();
            }
        }
        private void GetNewSettings(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            GetNewSettings();
        }
        private void GetNewSettings(Object sender, EventArgs e)
        {
            GetNewSettings();
        }
        /// <summary>
        /// Called when the options window closes. The worker is rebuilt with the current iteration
        /// count. A colour setting of 0 gives black, 1 gives white, and any other value keeps the
        /// current colour.
        /// </summary>
        private void GetNewSettings()
        {
            tw = new ThreadWorker(ra.GetApplicationSetting(RegistryActions.SettingName.SetBacklightIterations));

            if (ra.GetApplicationSetting(RegistryActions.SettingName.BackgroundColor) == 0)
                setBackgroundColor(BatteryImage.BackgroundColor.Black);
            if (ra.GetApplicationSetting(RegistryActions.SettingName.BackgroundColor) == 1)
                setBackgroundColor(BatteryImage.BackgroundColor.White);

            // Update only paints regions already invalid; setBackgroundColor has already called
            // Refresh.
            this.Update();
        }
        /// <summary>
        /// Called on the UI thread through RefreshCallback, which makes the form repaint.
        /// </summary>
        private void RefreshForm()
        {
            this.Refresh();
        }
        /// <summary>
        /// Called on the UI thread through UpdateTextCallback, because Information belongs to that
        /// thread.
        /// </summary>
        private void UpdateTextBox(String text)
        {
            Information.Text = text;
        }
        /// <summary>
        /// Each pass adds one value to each of the four lists in the same order, so index i in
        /// every list is one sample, which the CSV export relies on. There is no exit condition, so
        /// only Abort ends it. int.Parse and double.Parse throw on text that is not a number.
        /// </summary>
        private void getBatteryInformation()
        {
            while (true)
            {
                #region Save Values

                bd.percent.Add(int.Parse(BatteryInformation.getValue(BatteryInformation.GetInfo.PrcChg)));
                // The raw reading is divided by 1000, so 3950 becomes 3.95, matching the V unit in
                // the text panel.
                bd.volt.Add(double.Parse(BatteryInformation.getValue(BatteryInformation.GetInfo.Volt)) / 1000.0);
                // The raw reading is divided by 10, so 254 becomes 25.4, matching the °C unit in
                // the text panel.
                bd.temperatur.Add(double.Parse(BatteryInformation.getValue(BatteryInformation.GetInfo.Temperature)) / 10.0);
                bd.ampere.Add(int.Parse(BatteryInformation.getValue(BatteryInformation.GetInfo.Current)));

                #endregion
                
                System.Threading.Thread.Sleep(5000);
            }
        }

        //
        // Threads
        //
        private void setLabelText()
        {
            // Each pass builds seven lines, sets them on the label through Invoke, then refreshes
            // the form. Invoke blocks until the UI thread runs the delegate. Because each refresh
            // repaints, the battery image and diagram are redrawn about every PauseTime
            // milliseconds as well.
            while (!globals.IsPause)
            {
                // Strings
                String outputString;

                // Set Text
                #region Write Text

                #region Testing
                outputString = "Battery:" + "\r\n";
                outputString = outputString + "Flag:    " + BatteryInformation.getValue(BatteryInformation.GetInfo.Flag) + "\r\n";
                outputString = outputString + "Percent: " + BatteryInformation.getValue(BatteryInformation.GetInfo.PrcChg) + "%" + "\r\n";
                outputString = outputString + "AC:      " + BatteryInformation.getValue(BatteryInformation.GetInfo.AC) + "\r\n";
                outputString = outputString + "Type:    " + BatteryInformation.getValue(BatteryInformation.GetInfo.BatType) + "\r\n";
                outputString = outputString + "mAh:     " + BatteryInformation.getValue(BatteryInformation.GetInfo.Current) + "mAh" + " \r\n";
                // Uses the same scaling as getBatteryInformation, so the text and the diagram show
                // the same figures.
                outputString = outputString + "Temp:    " + (double.Parse(BatteryInformation.getValue(BatteryInformation.GetInfo.Temperature)) / 10.0) + "°C" + " \r\n";
                outputString = outputString + "Volt:    " + (double.Parse(BatteryInformation.getValue(BatteryInformation.GetInfo.Volt)) / 1000.0) + " V";
                #endregion

                // Invoking on the label and on the form both run on the same UI thread.
                this.Information.Invoke(new UpdateTextCallback(this.UpdateTextBox), new object[] { outputString });
                this.Invoke(new RefreshCallback(this.RefreshForm));
                #endregion

                System.Threading.Thread.Sleep(globals.PauseTime);
            }
        }
        /// <summary>
        /// Both bitmaps are built fresh on every paint. The diagram's colour enum is mapped from
        /// the battery image enum, and its mode and four value switches come from the menu check
        /// marks, so toggling a menu item shows on the next repaint.
        /// </summary>
        private void MainWindow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            BatteryImage bi = new BatteryImage();
            Bitmap tempBmpBattery = bi.GetBatteryImage(globals.BatteryLevelPercentage, globals.BatteryModeWidth, globals.BatteryModeHeigth, globals.DisplayModeColor);
            Bitmap tempBmpDiagramm = bd.GetBatteryDiagram((globals.DisplayModeColor == BatteryImage.BackgroundColor.Black ? BatteryDiagram.BackgroundColor.Black : BatteryDiagram.BackgroundColor.White), globals.DisplayModeSize, (menuItem_ViewMode_All.Checked ? BatteryDiagram.Mode.all : BatteryDiagram.Mode.latest), menuItem_ValueVolt.Checked, menuItem_ValueTemperatur.Checked, menuItem_ValuePercentage.Checked, menuItem_ValueAmpere.Checked);

            // BatteryImageBox
            BatteryImageBox.Left = Screen.PrimaryScreen.Bounds.Width / 2 - globals.BatteryModeWidth / 2;
            // Centering uses screen width / 2 minus image width / 2: on a 480 wide screen, 240 -
            // 132 gives 108, which matches the designer location.
            BatteryImageBox.Image = tempBmpBattery;

            // StatistikPictureBox
            StatistikPictureBox.Left = Screen.PrimaryScreen.Bounds.Width / 2 - globals.DiagramModeWidth / 2;
            // The same centering on a 480 wide screen gives 240 - 200 = 40, matching the designer
            // location.
            StatistikPictureBox.Image = tempBmpDiagramm;
        }
        private void menuItem_Black_Click(object sender, EventArgs e)
        {
            setBackgroundColor(BatteryImage.BackgroundColor.Black);
        }
        private void menuItem_White_Click(object sender, EventArgs e)
        {
            setBackgroundColor(BatteryImage.BackgroundColor.White);
        }
        /// <summary>
        /// Only one of Start and Stop Discharge is enabled at a time. The shared BacklightOn flag
        /// is set before the worker starts.
        /// </summary>
        private void menuItem_Discharge_Click(object sender, EventArgs e)
        {
            menuItem_StopDischarge.Enabled = true;
            menuItem_Discharge.Enabled = false;

            globals.BacklightOn = true;
            tw.StartWorker();
        }
        /// <summary>
        /// Reverses the start handler: the flag is cleared and the current worker is aborted.
        /// </summary>
        private void menuItem_StopDischarge_Click(object sender, EventArgs e)
        {
            menuItem_StopDischarge.Enabled = false;
            menuItem_Discharge.Enabled = true;

            globals.BacklightOn = false;
            tw.AbortWorker();
        }
        /// <summary>
        /// The options window is modeless; its Closed event reloads the settings through
        /// GetNewSettings.
        /// </summary>
        private void menuItem_Options_Click(object sender, EventArgs e)
        {
            OptionWindow ow = new OptionWindow();
            ow.Closed += new EventHandler(GetNewSettings);
            ow.Show();
        }
        private void menuItem_About_Click(object sender, EventArgs e)
        {
            AboutWindow ab = new AboutWindow();
            ab.Show();
        }
        /// <summary>
        /// The two view handlers keep exactly one view checked and visible. Values, View Mode and
        /// Export apply only to the diagram, so they are disabled here.
        /// </summary>
        private void menuItem_Information_Click(object sender, EventArgs e)
        {
            menuItem_Information.Checked = true;
            menuItem_Statistik.Checked = false;

            menuItem_Values.Enabled = false;
            menuItem_ViewMode.Enabled = false;
            menuItem_Export.Enabled = false;

            Information.Visible = true;
            StatistikPictureBox.Visible = false;
        }
        /// <summary>
        /// Shows the diagram and enables its three submenus, matching the constructor's branch for
        /// DefaultView 1.
        /// </summary>
        private void menuItem_Statistik_Click(object sender, EventArgs e)
        {
            menuItem_Information.Checked = false;
            menuItem_Statistik.Checked = true;

            menuItem_Values.Enabled = true;
            menuItem_ViewMode.Enabled = true;
            menuItem_Export.Enabled = true;

            Information.Visible = false;
            StatistikPictureBox.Visible = true;

        }
        /// <summary>
        /// The four value handlers each flip one check mark; Paint passes the marks to
        /// GetBatteryDiagram as show or hide switches.
        /// </summary>
        private void menuItem_ValueTemperatur_Click(object sender, EventArgs e)
        {
            if (menuItem_ValueTemperatur.Checked)
                menuItem_ValueTemperatur.Checked = false;
            else
                menuItem_ValueTemperatur.Checked = true;
        }
        private void menuItem_ValueVolt_Click(object sender, EventArgs e)
        {
            if (menuItem_ValueVolt.Checked)
                menuItem_ValueVolt.Checked = false;
            else
                menuItem_ValueVolt.Checked = true;
        }
        private void menuItem_ValueAmpere_Click(object sender, EventArgs e)
        {
            if (menuItem_ValueAmpere.Checked)
                menuItem_ValueAmpere.Checked = false;
            else
                menuItem_ValueAmpere.Checked = true;
        }
        private void menuItem_ValuePercentage_Click(object sender, EventArgs e)
        {
            if (menuItem_ValuePercentage.Checked)
                menuItem_ValuePercentage.Checked = false;
            else
                menuItem_ValuePercentage.Checked = true;
        }
        /// <summary>
        /// All and latest behave as a radio pair; Paint chooses Mode.all only when All is checked.
        /// </summary>
        private void menuItem_ViewMode_All_Click(object sender, EventArgs e)
        {
            menuItem_ViewMode_All.Checked = true;
            menuItem_ViewMode_Latest.Checked = false;
        }
        private void menuItem_ViewMode_Latest_Click(object sender, EventArgs e)
        {
            menuItem_ViewMode_All.Checked = false;
            menuItem_ViewMode_Latest.Checked = true;
        }
        /// <summary>
        /// Cancelling the dialog writes nothing. The header is followed by one row per sample
        /// index. InvariantCulture keeps the decimal point a dot on every locale, so a row reads
        /// like 87,3.95,25.4,120 and the commas stay unambiguous.
        /// </summary>
        private void menuItem_Export_CSV_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "CSV (*.csv)|*.csv";
            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            System.Text.StringBuilder csv = new System.Text.StringBuilder("percent,volt,temperature,ampere\r\n");
            for (int i = 0; i < bd.Count; i++)
                csv.Append(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3}\r\n", bd.percent[i], bd.volt[i], bd.temperatur[i], bd.ampere[i]));
            System.IO.File.WriteAllText(sfd.FileName, csv.ToString());
        }
        /// <summary>
        /// Saves the bitmap currently shown in the diagram box in PNG format, whatever extension
        /// the user types.
        /// </summary>
        private void menuItem_Export_Md_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Mobadi-Diagram (*.md)|*.md";
            if (sfd.ShowDialog() == DialogResult.OK)
                StatistikPictureBox.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
        }
    }
}
