/*
 * Stores the program's integer settings under Software\Mobadi in the current user's registry. It
 * also sets the phone's backlight values under ControlPanel\Backlight, keeping a copy of what it
 * found. A setting's enum number indexes both ValueNames and Defaults. SetBacklight takes the copy
 * only when none is held, and RestoreEnviromentBackUp writes it back and clears it. The copy and
 * its lock are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace MobadiSystemCore.RegistryActions
{
    public class RegistryActions
    {
        /// <summary>
        /// The first ten members are numbered 0..9 and index the arrays. The aliases below reuse
        /// those numbers, so they read and write the same values.
        /// </summary>
        public enum SettingName
        {
            SetBacklightIterations,
            DefaultView,
            BacklightOn,
            BackgroundColor,
            BacklightValue,
            BacklightAuto,
            EnableBackgroundBuffer,
            BackgroundBufferThreads,
            DefaultCameraMethod,
            KeyboardCameraLight,

            // the names OptionWindow writes the settings under that MainWindow reads
            DefaultDisplayMethod = DefaultView,
            EnableBacklight = BacklightOn,
            DefaultColorValue = BackgroundColor
        }

        private const string ApplicationKey = @"Software\Mobadi";
        private const string BacklightKey = @"ControlPanel\Backlight";

        // stored value name and default of each setting, in the order of SettingName
        private static readonly string[] ValueNames = { "SetBacklightIterations", "DefaultView", "BacklightOn", "BackgroundColor", "BacklightValue", "BacklightAuto", "EnableBackgroundBuffer", "BackgroundBufferThreads", "DefaultCameraMethod", "KeyboardCameraLight" };
        /// <summary>
        /// Defaults must keep the same order and length as ValueNames. For example,
        /// BackgroundBufferThreads (7) defaults to 5.
        /// </summary>
        private static readonly int[] Defaults = { 10000, 0, 1, 0, 10, 1, 1, 5, 0, 0 };

        // the phone's own backlight values, taken before Mobadi first changes them
        private static readonly string[] BacklightValueNames = { "Brightness", "ACBrightness", "LightSensor" };
        /// <summary>
        /// Null means nothing has been saved yet, or the saved values have been restored.
        /// </summary>
        private static Dictionary<string, object> backUp;
        private static readonly object backUpLock = new object();

        public int GetApplicationSetting(SettingName name)
        {
            // CreateSubKey opens the key or creates it, so a first run reads the defaults.
            // Convert.ToInt32 also accepts a value stored as a numeric string.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ApplicationKey))
                return Convert.ToInt32(key.GetValue(ValueNames[(int)name], Defaults[(int)name]));
        }

        public void SetApplicationSetting(SettingName name, int value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ApplicationKey))
                key.SetValue(ValueNames[(int)name], value, RegistryValueKind.DWord);
        }

        public void SetMissingValueDefaults()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ApplicationKey))
                for (int i = 0; i < ValueNames.Length; i++)
                    if (key.GetValue(ValueNames[i]) == null)
                        key.SetValue(ValueNames[i], Defaults[i], RegistryValueKind.DWord);
        }

        public void SetApplicationDefaults()
        {
            // Iterating by index means each stored name is written once, aliases included.
            for (int i = 0; i < ValueNames.Length; i++)
                SetApplicationSetting((SettingName)i, Defaults[i]);
        }

        public void SetApplicationVersion(string version)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ApplicationKey))
                key.SetValue("ApplicationVersion", version);
        }

        // Holds the phone's backlight at level; overrideAuto switches its automatic level off.
        public void SetBacklight(int level, bool overrideAuto)
        {
            lock (backUpLock)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(BacklightKey))
                {
                    // The copy is taken only once, so later calls don't replace the phone's values
                    // with Mobadi's own level.
                    if (backUp == null)
                    {
                        backUp = new Dictionary<string, object>();
                        foreach (string name in BacklightValueNames)
                            backUp[name] = key.GetValue(name);
                    }
                    // Battery and AC brightness are both set to the same level.
                    key.SetValue("Brightness", level, RegistryValueKind.DWord);
                    key.SetValue("ACBrightness", level, RegistryValueKind.DWord);
                    // Without overrideAuto, LightSensor keeps whatever value it has.
                    if (overrideAuto)
                        key.SetValue("LightSensor", 0, RegistryValueKind.DWord);
                }
            }
        }

        // Puts the phone's own backlight values back, if Mobadi changed them.
        public void RestoreEnviromentBackUp()
        {
            lock (backUpLock)
            {
                if (backUp == null)
                    return;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(BacklightKey))
                    foreach (KeyValuePair<string, object> value in backUp)
                        if (value.Value == null)
                            key.DeleteValue(value.Key, false);
                        else
                            key.SetValue(value.Key, value.Value);
                // Clearing the copy lets the next SetBacklight take a fresh one.
                backUp = null;
            }
        }
    }
}
