/*
 * Drives MainWindow and its dialogs as a user would, through the Phone helper. Each test builds a
 * fresh Phone, presets settings through RegistryActions, starts the window, clicks menu items
 * found by field name and waits with Pump so background threads and timers can act. It then checks
 * labels, bitmap pixels, registry values and threads. Modal dialogs are answered by arming
 * Phone.Answer before the click that opens them. Pixels are compared as ARGB integers, because a
 * Color read back from a bitmap carries no name and so never equals a named Color.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Mobadi;
using MobadiSystemCore.BatteryDiagram;
using MobadiSystemCore.RegistryActions;
using MobadiSystemCore.ThreadWorker;
using Xunit;

public class MainWindowTests
{
    /// <summary>
    /// Shared by every test to preset and read the program's settings; Phone's constructor wipes
    /// those settings before each test.
    /// </summary>
    static readonly RegistryActions ra = new RegistryActions();
    /// <summary>
    /// Names of MainWindow's Thread fields; the Exit and Close tests join each one to prove every
    /// program thread ends.
    /// </summary>
    static readonly string[] ProgramThreads = { "_getPercentage", "_writePercentage", "_setBacklight", "_getInformation" };

    static List<Thread> Workers()
    {
        // The Type overload of Phone.Get reads the private static list, which holds the workers of
        // every ThreadWorker the window has made.
        return Phone.Get<List<Thread>>(typeof(ThreadWorker), "workers");
    }

    static object Backlight(string name)
    {
        // Reads what the program wrote under the key that Phone's constructor seeds with
        // Brightness 3, ACBrightness 4 and LightSensor 1.
        return Registry.CurrentUser.OpenSubKey(@"ControlPanel\Backlight").GetValue(name);
    }

    static Color Pixel(PictureBox box, int x, int y)
    {
        return ((Bitmap)box.Image).GetPixel(x, y);
    }

    [Fact]
    public void About()
    {
        using (Phone phone = new Phone())
        {
            Phone.Click(phone.Start(), "menuItem_About");
            AboutWindow about = Phone.Open<AboutWindow>();
            Assert.Equal("Version 1.0.09.0519", Phone.Get<Label>(about, "lblVersion").Text);

            Phone.Click(about, "menuClose");
            Assert.True(about.IsDisposed);
        }
    }

    [Fact]
    public void Exit()
    {
        using (Phone phone = new Phone())
        {
            MainWindow window = phone.Start();
            // Exit must dispose the window; Join(2000) returns false after two seconds, and the
            // thread's name becomes the failure message.
            Phone.Click(window, "menuItem_Exit");

            Assert.True(window.IsDisposed);
            foreach (string thread in ProgramThreads)
                Assert.True(Phone.Get<Thread>(window, thread).Join(2000), thread);
        }
    }

    [Fact]
    public void Information_FollowsTheBatteryFile()
    {
        using (Phone phone = new Phone())
        {
            MainWindow window = phone.Start();
            Label information = Phone.Get<Label>(window, "Information");
            PictureBox battery = Phone.Get<PictureBox>(window, "BatteryImageBox");
            Assert.True(information.Visible);
            // The Phone's default file gives these lines; for example, temperature 286 shows as
            // 28.6°C and voltage 3912 as 3.912 V.
            Assert.Equal("Battery:\r\nFlag:    High\r\nPercent: 76%\r\nAC:      Offline\r\nType:    LiIon\r\nmAh:     -245mAh \r\nTemp:    28.6°C \r\nVolt:    3.912 V", information.Text);
            // Pixel 132,80 of the battery picture lies inside the fill at 76 %.
            Assert.Equal(Color.LimeGreen.ToArgb(), Pixel(battery, 132, 80).ToArgb());

            phone.SetBattery("BatteryFlag=9\nBatteryLifePercent=30\nACLineStatus=1\nBatteryChemistry=5\nBatteryCurrent=410\nBatteryTemperature=301\nBatteryVoltage=4105");
            // The longer wait gives the window's reading thread time to pick up the rewritten file
            // before the label is checked.
            Phone.Pump(1200);
            Assert.Equal("Battery:\r\nFlag:    High, Charging\r\nPercent: 30%\r\nAC:      Online\r\nType:    LiPoly\r\nmAh:     410mAh \r\nTemp:    30.1°C \r\nVolt:    4.105 V", information.Text);
            // At 30 % the fill is expected to end between x 40 and x 132, so the first pixel turns
            // black while the second stays green.
            Assert.Equal(Color.Black.ToArgb(), Pixel(battery, 132, 80).ToArgb());
            Assert.Equal(Color.LimeGreen.ToArgb(), Pixel(battery, 40, 80).ToArgb());
        }
    }

    [Fact]
    public void Diagram_ValuesAndViewMode()
    {
        using (Phone phone = new Phone())
        {
            // Set before Start so any sample the window reads from the file also sits at 80 %,
            // alongside the added ones.
            phone.SetBattery("BatteryLifePercent=80");
            MainWindow window = phone.Start();
            BatteryDiagram bd = Phone.Get<BatteryDiagram>(window, "bd");
            PictureBox diagram = Phone.Get<PictureBox>(window, "StatistikPictureBox");
            // 50 samples between 0 and 100 %, then 100 at 80 %: "latest" shows only the 80 % ones
            for (int i = 0; i < 150; i++)
            {
                // For example, i = 3 gives 100 and i = 4 gives 0; from i = 50 every sample is 80.
                bd.percent.Add(i >= 50 ? 80 : i % 2 * 100);
                bd.volt.Add(4);
                bd.temperatur.Add(30);
                bd.ampere.Add(-200);
            }

            Phone.Click(window, "menuItem_Statistik");
            // Each click is expected to turn one value off, leaving only the percentage curve,
            // which is drawn green.
            foreach (string value in new[] { "menuItem_ValueVolt", "menuItem_ValueTemperatur", "menuItem_ValueAmpere" })
                Phone.Click(window, value);
            Phone.Pump(700);
            Assert.True(diagram.Visible);
            Assert.False(Phone.Get<Label>(window, "Information").Visible);
            // Twice the 200 by 130 that LowResolution gives in CoreTests.
            Assert.Equal(new Size(400, 260), diagram.Image.Size);
            Assert.Equal(Color.Green.ToArgb(), Pixel(diagram, 390, 130).ToArgb());

            Phone.Click(window, "menuItem_ViewMode_All");
            Phone.Pump(700);
            // Showing all samples moves the curve's point at x 390 from y 130 to y 71.
            Assert.Equal(Color.Black.ToArgb(), Pixel(diagram, 390, 130).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), Pixel(diagram, 390, 71).ToArgb());

            Phone.Click(window, "menuItem_ValuePercentage");
            Phone.Pump(700);
            // With the percentage off as well, that point goes black, which shows the green line
            // was the percentage.
            Assert.Equal(Color.Black.ToArgb(), Pixel(diagram, 390, 71).ToArgb());

            Phone.Click(window, "menuItem_Information");
            Assert.True(Phone.Get<Label>(window, "Information").Visible);
            Assert.False(diagram.Visible);
        }
    }

    [Fact]
    public void Options_ShowStoredValuesStoreChangesAndColourTheMainWindow()
    {
        using (Phone phone = new Phone())
        {
            // Stored before Start, so the Options window must show 12 on its threads bar.
            ra.SetApplicationSetting(RegistryActions.SettingName.BackgroundBufferThreads, 12);
            MainWindow window = phone.Start();
            Phone.Click(window, "menuItem_Options");
            OptionWindow options = Phone.Open<OptionWindow>();
            Assert.Equal(12, Phone.Get<TrackBar>(options, "optThreads").Value);
            Assert.Equal(0, Phone.Get<ComboBox>(options, "optColor").SelectedIndex);

            // Changing the combo writes BackgroundColor at once; index 1 shows as white on the
            // main window after closing.
            Phone.Get<ComboBox>(options, "optColor").SelectedIndex = 1;
            Assert.Equal(1, ra.GetApplicationSetting(RegistryActions.SettingName.BackgroundColor));

            Phone.Click(options, "menuClose");
            Assert.Equal(Color.White, window.BackColor);
        }
    }

    [Fact]
    public void Options_LoadDefaultAsksFirst()
    {
        using (Phone phone = new Phone())
        {
            Phone.Click(phone.Start(), "menuItem_Options");
            OptionWindow options = Phone.Open<OptionWindow>();
            TrackBar level = Phone.Get<TrackBar>(options, "optBacklightLevel");
            level.Value = 3;
            // The assertions below show that the level and the tap are already stored before any
            // dialog opens.
            Phone.Click(Phone.Get<CheckBox>(options, "optEnableBacklight"));

            // Armed before the click because the question box blocks until answered; No must leave
            // the stored 3 and 0 untouched.
            Phone.Answer(DialogResult.No);
            Phone.Click(options, "menuLoadDefaults");
            Assert.Equal(3, ra.GetApplicationSetting(RegistryActions.SettingName.BacklightValue));
            Assert.Equal(0, ra.GetApplicationSetting(RegistryActions.SettingName.BacklightOn));

            Phone.Answer(DialogResult.Yes);
            Phone.Click(options, "menuLoadDefaults");
            // Yes restores the defaults, level 10 and backlight on, both on the form and in the
            // settings.
            Assert.Equal(10, level.Value);
            Assert.True(Phone.Get<CheckBox>(options, "optEnableBacklight").Checked);
            Assert.Equal(10, ra.GetApplicationSetting(RegistryActions.SettingName.BacklightValue));
            Assert.Equal(1, ra.GetApplicationSetting(RegistryActions.SettingName.BacklightOn));
            Phone.Click(options, "menuClose");
        }
    }

    [Fact]
    public void StartUpColourAndMode_ThenBlack()
    {
        using (Phone phone = new Phone())
        {
            // Value 1 for both start-up settings is expected to give a white window with the
            // diagram shown first; pixel 262,2 of the battery picture shows the background.
            ra.SetApplicationSetting(RegistryActions.SettingName.DefaultColorValue, 1);
            ra.SetApplicationSetting(RegistryActions.SettingName.DefaultDisplayMethod, 1);
            MainWindow window = phone.Start();
            PictureBox diagram = Phone.Get<PictureBox>(window, "StatistikPictureBox");
            PictureBox battery = Phone.Get<PictureBox>(window, "BatteryImageBox");
            Assert.Equal(Color.White, window.BackColor);
            Assert.True(diagram.Visible);
            Assert.Equal(Color.White.ToArgb(), Pixel(battery, 262, 2).ToArgb());

            // The Black item must recolour the window, the label and both pictures; pixel 5,250
            // lies near the diagram's bottom-left corner.
            Phone.Click(window, "menuItem_Black");
            Phone.Pump(700);
            Assert.Equal(Color.Black, window.BackColor);
            Assert.Equal(Color.Black, Phone.Get<Label>(window, "Information").BackColor);
            Assert.Equal(Color.Black.ToArgb(), Pixel(battery, 262, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), Pixel(diagram, 5, 250).ToArgb());
        }
    }

    [Fact]
    public void Discharge_WorkersAndBacklight()
    {
        using (Phone phone = new Phone())
        {
            // Set before Start, so the program reads three threads and level 7 when it starts the
            // discharge.
            ra.SetApplicationSetting(RegistryActions.SettingName.BackgroundBufferThreads, 3);
            ra.SetApplicationSetting(RegistryActions.SettingName.BacklightValue, 7);
            MainWindow window = phone.Start();

            Phone.Click(window, "menuItem_Discharge");
            Phone.Pump(700);
            // Only running workers are counted; while the discharge holds the backlight, both
            // brightness values take level 7 and LightSensor goes to 0.
            Assert.Equal(3, Workers().FindAll(t => t.IsAlive).Count);
            Assert.Equal(7, Backlight("Brightness"));
            Assert.Equal(7, Backlight("ACBrightness"));
            Assert.Equal(0, Backlight("LightSensor"));

            // Options make a new ThreadWorker: Stop Discharge still stops the running workers
            Phone.Click(window, "menuItem_Options");
            OptionWindow options = Phone.Open<OptionWindow>();
            // The tap turns background threads off for every ThreadWorker made from now on.
            Phone.Click(Phone.Get<CheckBox>(options, "optEnableBackgroundWorker"));
            Phone.Click(options, "menuClose");
            Phone.Click(window, "menuItem_StopDischarge");
            Phone.Pump(700);
            Assert.Empty(Workers());
            // Stop Discharge puts back the Phone's own values 3, 4 and 1.
            Assert.Equal(3, Backlight("Brightness"));
            Assert.Equal(4, Backlight("ACBrightness"));
            Assert.Equal(1, Backlight("LightSensor"));

            Phone.Click(window, "menuItem_Discharge");
            // With the setting off, StartWorker returns before starting any thread, so the list
            // stays empty.
            Assert.Empty(Workers());
        }
    }

    [Fact]
    public void CloseDuringDischarge_StopsWorkersAndRestoresBacklight()
    {
        using (Phone phone = new Phone())
        {
            MainWindow window = phone.Start();
            Phone.Click(window, "menuItem_Discharge");
            Phone.Pump(700);
            // Five workers with default settings; each stays in the list until AbortWorker clears
            // it.
            Assert.Equal(5, Workers().Count);

            // Asserts follow with no Pump, so Close must join the workers and restore the
            // brightness before it returns.
            window.Close();
            Assert.Empty(Workers());
            Assert.Equal(3, Backlight("Brightness"));
            foreach (string thread in ProgramThreads)
                Assert.True(Phone.Get<Thread>(window, thread).Join(2000), thread);
        }
    }

    [Fact]
    public void ExportCsv()
    {
        using (Phone phone = new Phone())
        {
            string file = Path.Combine(Path.GetTempPath(), "mobadi-test.csv");
            // Deleting a missing file does not throw; this clears any leftover so that the Cancel
            // check means something.
            File.Delete(file);
            MainWindow window = phone.Start();
            BatteryDiagram bd = Phone.Get<BatteryDiagram>(window, "bd");
            bd.percent.Add(50);
            bd.volt.Add(3.75);
            bd.temperatur.Add(30.5);
            bd.ampere.Add(-300);
            Phone.Click(window, "menuItem_Statistik");
            // German culture writes a decimal comma, so the expected lines with points require the
            // export to ignore the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

            Phone.Answer(DialogResult.Cancel);
            Phone.Click(window, "menuItem_Export_CSV");
            Assert.False(File.Exists(file));

            Phone.Answer(DialogResult.OK, file);
            Phone.Click(window, "menuItem_Export_CSV");
            // The first row is the sample read at start from the default file, then comes the one
            // added here.
            Assert.Equal(new[] { "percent,volt,temperature,ampere", "76,3.912,28.6,-245", "50,3.75,30.5,-300" }, File.ReadAllLines(file));
            File.Delete(file);
        }
    }

    [Fact]
    public void ExportMobadiDiagram()
    {
        using (Phone phone = new Phone())
        {
            // Named .md, yet the saved file is expected to be a PNG.
            string file = Path.Combine(Path.GetTempPath(), "mobadi-test.md");
            MainWindow window = phone.Start();
            BatteryDiagram bd = Phone.Get<BatteryDiagram>(window, "bd");
            bd.percent.Add(0);
            bd.volt.Add(3.6);
            bd.temperatur.Add(25);
            bd.ampere.Add(100);
            Phone.Click(window, "menuItem_Statistik");
            // White is chosen before export so the pixel checks below can look for white.
            Phone.Click(window, "menuItem_White");
            Phone.Pump(700);

            Phone.Answer(DialogResult.OK, file);
            Phone.Click(window, "menuItem_Export_Md");
            using (Bitmap saved = new Bitmap(file))
            {
                Bitmap shown = (Bitmap)Phone.Get<PictureBox>(window, "StatistikPictureBox").Image;
                Assert.Equal(ImageFormat.Png, saved.RawFormat);
                Assert.Equal(shown.Size, saved.Size);
                // Every third pixel in each direction keeps the comparison short.
                for (int x = 0; x < saved.Width; x += 3)
                    for (int y = 0; y < saved.Height; y += 3)
                        Assert.Equal(shown.GetPixel(x, y), saved.GetPixel(x, y));
                // white, with the percentage falling from 76 % at the top left to 0 % at the bottom right
                Assert.Equal(Color.White.ToArgb(), saved.GetPixel(200, 5).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), saved.GetPixel(1, 32).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), saved.GetPixel(398, 228).ToArgb());
            }
            // Removes the image so later runs start without it.
            File.Delete(file);
        }
    }
}
