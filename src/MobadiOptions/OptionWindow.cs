/*
 * Shows the stored application settings in a form and writes each change back through one
 * RegistryActions instance as soon as a control changes. The constructor builds the controls and
 * then calls GetSettings, which copies every stored value into its control. From then on, each
 * control's event handler writes its new value immediately; there is no separate save step. The
 * menu can reset everything to defaults, which are written first and then reloaded into the
 * controls. Handlers are already wired when GetSettings runs, so each value it assigns also fires
 * its handler and writes that value back.
 */
using System;
using System.Windows.Forms;

namespace Mobadi
{
    public partial class OptionWindow : Form
    {
        /// <summary>
        /// All reads and writes in this form go through this one instance.
        /// </summary>
        private MobadiSystemCore.RegistryActions.RegistryActions ra = new MobadiSystemCore.RegistryActions.RegistryActions();
        
        public OptionWindow()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because GetSettings assigns to controls that it
            // creates.
            GetSettings();
        }

        /// <summary>
        /// Only stored values of 0 or 1 change a checkbox or combo box; any other value leaves the
        /// designer's state. For example, a stored color of 2 leaves optColor at SelectedIndex -1,
        /// with nothing selected.
        /// </summary>
        private void GetSettings()
        {
            // Any exception stops the remaining reads and is ignored. Controls not reached yet
            // keep their designer defaults, for example the backlight level of 10 and 5 threads.
            try
            {
                //Default Color
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultColorValue) == 0)
                    optColor.SelectedIndex = 0;
                else if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultColorValue) == 1)
                    optColor.SelectedIndex = 1;

                //Default Mode
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultDisplayMethod) == 0)
                    optMode.SelectedIndex = 0;
                else if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultDisplayMethod) == 1)
                    optMode.SelectedIndex = 1;

                //Backlight
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.EnableBacklight) == 0)
                {
                    optEnableBacklight.Checked = false;
                    optBacklightLevel.Enabled = false;
                    optBackLightAutoForce.Enabled = false;
                }
                else if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.EnableBacklight) == 1)
                {
                    optEnableBacklight.Checked = true;
                    optBacklightLevel.Enabled = true;
                    optBackLightAutoForce.Enabled = true;
                }
                // The range 1 to 10 matches the track bar's Minimum of 1 and its default Maximum
                // of 10. A stored 0 or 11 is skipped and the bar keeps its current value;
                // assigning it would throw and end the whole load.
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BacklightValue) >= 1 && ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BacklightValue) <= 10)
                {
                    optBacklightLevel.Value = ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BacklightValue);
                }
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BacklightAuto) == 0)
                    optBackLightAutoForce.Checked = false;
                else if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BacklightAuto) == 1)
                    optBackLightAutoForce.Checked = true;

                //Background Buffer
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.EnableBackgroundBuffer) == 0)
                {
                    optEnableBackgroundWorker.Checked = false;
                    optThreads.Enabled = false;
                }
                else if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.EnableBackgroundBuffer) == 1)
                {
                    optEnableBackgroundWorker.Checked = true;
                    optThreads.Enabled = true;
                }
                // The range 1 to 15 matches optThreads' Minimum and Maximum, so out-of-range
                // stored values are skipped instead of throwing.
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BackgroundBufferThreads) >= 1 && ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BackgroundBufferThreads) <= 15)
                    optThreads.Value = ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BackgroundBufferThreads);

                //Camera
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultCameraMethod) == 0)
                    optCamera.Checked = false;
                else if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultCameraMethod) == 1)
                    optCamera.Checked = true;

                //Camera Light
                if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.KeyboardCameraLight) == 0)
                    optCameraLight.Checked = false;
                else if (ra.GetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.KeyboardCameraLight) == 1)
                    optCameraLight.Checked = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the defaults first, then rereads them so the controls show what is now stored.
        /// </summary>
        private void LoadDefaults()
        {
            ra.SetApplicationDefaults();
            GetSettings();
        }

        private void menuLoadDefaults_Click(object sender, EventArgs e)
        {
            // Button2 makes No the preselected answer, so a stray confirm does not reset the
            // settings.
            DialogResult dlgResult = MessageBox.Show("Load Defaults?", "Caution", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dlgResult == DialogResult.Yes)
            {
                LoadDefaults();
            }
        }

        private void menuClose_Click(object sender, EventArgs e)
        {
            // The window is hidden first, then closed and disposed.
            this.Hide();
            Close();
            base.Dispose();
        }

        /// <summary>
        /// Wired to both Click and CheckStateChanged, so one tap can run it twice. Each run writes
        /// the current state, 1 if checked and 0 if not, so the stored result is the same.
        /// </summary>
        private void optCameraLight_CheckStateChanged(object sender, EventArgs e)
        {
            if(optCameraLight.Checked == true)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.KeyboardCameraLight, 1);
            if(optCameraLight.Checked == false)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.KeyboardCameraLight, 0);
        }

        /// <summary>
        /// Same pattern as the camera-light box: it stores 1 or 0 right away under
        /// DefaultCameraMethod.
        /// </summary>
        private void optCamera_CheckStateChanged(object sender, EventArgs e)
        {
            if (optCamera.Checked == true)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultCameraMethod, 1);
            if (optCamera.Checked == false)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultCameraMethod, 0);
        }

        /// <summary>
        /// Keeps the number label in step with the slider and stores every intermediate value while
        /// dragging, for example 5, 6, 7.
        /// </summary>
        private void optThreads_ValueChanged(object sender, EventArgs e)
        {
            lblThreads.Text = optThreads.Value.ToString();
            ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BackgroundBufferThreads, optThreads.Value);
        }

        /// <summary>
        /// Unchecking disables the thread slider but leaves the stored thread count as it was, so
        /// re-enabling restores the earlier value.
        /// </summary>
        private void optEnableBackgroundWorker_CheckStateChanged(object sender, EventArgs e)
        {
            // The else-if below is always reached when this branch is not taken, because Checked
            // is a bool.
            if (optEnableBackgroundWorker.Checked == true)
            {
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.EnableBackgroundBuffer, 1);
                optThreads.Enabled = true;
            }
            else if (optEnableBackgroundWorker.Checked == false)
            {
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.EnableBackgroundBuffer, 0);
                optThreads.Enabled = false;
            }
        }

        private void optBackLightAutoForce_CheckStateChanged(object sender, EventArgs e)
        {
            if (optBackLightAutoForce.Checked == true)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BacklightAuto, 1);
            if (optBackLightAutoForce.Checked == false)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BacklightAuto, 0);
        }

        private void optBacklightLevel_ValueChanged(object sender, EventArgs e)
        {
            lblBacklightLevel.Text = optBacklightLevel.Value.ToString();
            ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.BacklightValue, optBacklightLevel.Value);
        }

        /// <summary>
        /// The level slider and the auto-override box are usable only while the backlight is
        /// enabled; their stored values are not touched when it is turned off.
        /// </summary>
        private void optEnableBacklight_CheckStateChanged(object sender, EventArgs e)
        {
            if (optEnableBacklight.Checked == true)
            {
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.EnableBacklight, 1);
                optBacklightLevel.Enabled = true;
                optBackLightAutoForce.Enabled = true;
            }
            else if (optEnableBacklight.Checked == false)
            {
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.EnableBacklight, 0);
                optBacklightLevel.Enabled = false;
                optBackLightAutoForce.Enabled = false;
            }
        }

        /// <summary>
        /// Only indexes 0 and 1 are written. SelectedIndex -1, which means no selection, writes
        /// nothing.
        /// </summary>
        private void optMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (optMode.SelectedIndex == 0)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultDisplayMethod, 0);
            if (optMode.SelectedIndex == 1)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultDisplayMethod, 1);
        }

        /// <summary>
        /// Index 0 is black and index 1 is white, in the item order set in the designer. These
        /// indexes are stored directly as the color value.
        /// </summary>
        private void optColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (optColor.SelectedIndex == 0)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultColorValue, 0);
            if (optColor.SelectedIndex == 1)
                ra.SetApplicationSetting(MobadiSystemCore.RegistryActions.RegistryActions.SettingName.DefaultColorValue, 1);
        }


    }
}
