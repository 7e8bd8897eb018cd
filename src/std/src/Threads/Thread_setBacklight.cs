using System.Threading;
using MobadiSystemCore.RegistryActions;

namespace Mobadi
{
    public class Thread_setBacklight
    {
        // holds the phone's backlight at the Options' level while a discharge runs with "use Backlight",
        // and puts the phone's own values back when it stops
        public static void setBacklight()
        {
            RegistryActions ra = new RegistryActions();
            // The loop ends only through ApplicationEnds. Since that is checked once per
            // PauseTime, the thread may outlive the end by that long.
            while (!MainWindow.globals.ApplicationEnds)
            {
                // Outside a backlight discharge the phone's own values are written back on every
                // pass, not just once.
                if (MainWindow.globals.BacklightModeOn && MainWindow.globals.BacklightOn)
                    ra.SetBacklight(ra.GetApplicationSetting(RegistryActions.SettingName.BacklightValue), ra.GetApplicationSetting(RegistryActions.SettingName.BacklightAuto) == 1);
                else
                    ra.RestoreEnviromentBackUp();
                Thread.Sleep(MainWindow.globals.PauseTime);
            }
        }
    }
}
