// Stand-in for the phone's power driver (GetSystemPowerStatusEx2 in coredll.dll), which this
// machine does not have. It fills the power status from the key=value text file named by the
// environment variable MOBADI_BATTERY (stubs/battery.txt is the example), read anew at each call.
using System;
using System.IO;

namespace MobadiSystemCore.BatteryInformation
{
    static class CoreDll
    {
        // returns 0, with status left as it was, when the file can't be read
        public static int GetSystemPowerStatusEx2(ref SYSTEM_POWER_STATUS_EX2 status, bool update)
        {
            string file = Environment.GetEnvironmentVariable("MOBADI_BATTERY");
            string[] lines;
            try { lines = File.ReadAllLines(file); }
            catch (Exception) { return 0; }

            foreach (string line in lines)
            {
                string[] pair = line.Split('=');
                long value;
                if (pair.Length != 2 || !long.TryParse(pair[1], out value))
                    continue;
                switch (pair[0].Trim())
                {
                    case "ACLineStatus": status.ACLineStatus = (byte)value; break;
                    case "BatteryFlag": status.BatteryFlag = (byte)value; break;
                    case "BatteryLifePercent": status.BatteryLifePercent = (byte)value; break;
                    case "BatteryVoltage": status.BatteryVoltage = (uint)value; break;
                    case "BatteryCurrent": status.BatteryCurrent = (int)value; break;
                    case "BatteryTemperature": status.BatteryTemperature = (int)value; break;
                    case "BatteryChemistry": status.BatteryChemistry = (byte)value; break;
                }
            }
            return 1;
        }
    }
}
