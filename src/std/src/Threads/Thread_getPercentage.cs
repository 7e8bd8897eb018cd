/*
 * A polling loop that keeps MainWindow.globals.BatteryLevelPercentage current until
 * ApplicationEnds becomes true.
 */
using System.Threading;
using MobadiSystemCore.BatteryInformation;

namespace Mobadi
{
    public class Thread_getPercentage
    {
        // keeps globals.BatteryLevelPercentage at the device's percentage until the program ends
        public static void getPercentage()
        {
            while (!MainWindow.globals.ApplicationEnds)
            {
                MainWindow.globals.BatteryLevelPercentage = int.Parse(BatteryInformation.getValue(BatteryInformation.GetInfo.PrcChg));
                // The flag is checked only between pauses, so stopping can take up to one
                // PauseTime.
                Thread.Sleep(MainWindow.globals.PauseTime);
            }
        }
    }
}
