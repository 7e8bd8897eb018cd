/*
 * Test helper that resets the program's environment and drives WinForms from the test thread,
 * which runs no message loop of its own. The constructor resets settings, backlight values, the
 * battery file and the culture; Start shows MainWindow, and Pump handles pending messages while it
 * waits, so timers, menu clicks and updates run on the test thread. Get reads private fields by
 * reflection, while Click and Answer act on menus, check boxes and modal dialogs. Dispose closes
 * the window and removes the file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Mobadi;

// Starts MainWindow as Program does, on a fresh registry, with a battery file of the test's own
// and the phone's own backlight at Brightness 3, ACBrightness 4, LightSensor 1.
class Phone : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file with a unique name; SetBattery overwrites it.
    /// </summary>
    public readonly string Battery = Path.GetTempFileName();
    public MainWindow Window;

    public Phone()
    {
        // False lets the delete pass when the key doesn't exist yet; wiping it makes every setting
        // fall back to its default.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\Mobadi", false);
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"ControlPanel\Backlight"))
        {
            key.SetValue("Brightness", 3);
            key.SetValue("ACBrightness", 4);
            key.SetValue("LightSensor", 1);
        }
        SetBattery("BatteryFlag=1\nBatteryLifePercent=76\nACLineStatus=0\nBatteryChemistry=4\nBatteryCurrent=-245\nBatteryTemperature=286\nBatteryVoltage=3912");
        Environment.SetEnvironmentVariable("MOBADI_BATTERY", Battery);
        // Setting both the default and the current culture keeps numbers formatted with a point on
        // this thread and on threads started later.
        CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        // setBacklight loops only while this is false, and a window closed by an earlier test
        // leaves it true.
        MainWindow.globals.ApplicationEnds = false;
    }

    public void SetBattery(string values)
    {
        File.WriteAllText(Battery, values);
    }

    public MainWindow Start()
    {
        Window = new MainWindow();
        Window.Show();
        Pump(700);
        return Window;
    }

    public static void Pump(int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (DateTime.Now < end)
        {
            // DoEvents serves pending messages and timer ticks on this thread; the 10 ms sleep
            // keeps the loop from spinning.
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static T Get<T>(object owner, string field)
    {
        // A Type owner means a static field, which is read with a null target.
        Type type = owner as Type ?? owner.GetType();
        return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(owner is Type ? null : owner);
    }

    public static void Click(Form form, string menuItem)
    {
        Get<MenuItem>(form, menuItem).PerformClick();
        Pump(100);
    }

    // as a user's tap: Options store a check box on its Click
    public static void Click(CheckBox box)
    {
        typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
    }

    public static T Open<T>() where T : Form
    {
        // The most recently opened form of that type, or null if none is open.
        return Application.OpenForms.OfType<T>().LastOrDefault();
    }

    // Answers the next modal dialog: a file dialog with fileName (null: Cancel), a message box with result.
    public static void Answer(DialogResult result, string fileName = null)
    {
        // Armed before the click, because the modal dialog's own loop keeps ticking this timer
        // while the click call waits.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null)
                return;
            timer.Dispose();
            Control[] controls = All(dialog).ToArray();
            Button save = controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
            if (save != null && fileName != null)
            {
                // The file name goes into the last plain ComboBox; the exact type check skips
                // subclasses.
                controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = fileName;
                save.PerformClick();
            }
            else
                dialog.DialogResult = result;
        };
        timer.Start();
    }

    static Control[] All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
    }

    public void Dispose()
    {
        // Skips a window that the test has already closed.
        if (Window != null && !Window.IsDisposed)
            Window.Close();
        File.Delete(Battery);
    }
}
