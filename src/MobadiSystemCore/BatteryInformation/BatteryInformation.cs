/*
 * Reads the device power status anew on each getValue call and returns the one requested field as
 * text. Percentage, current, temperature and voltage come back as raw numbers; the flag, AC state
 * and chemistry become words. The status is filled by CoreDll.GetSystemPowerStatusEx2.
 */
namespace MobadiSystemCore.BatteryInformation
{
    // The fields of the phone's SYSTEM_POWER_STATUS_EX2 that Mobadi shows.
    public struct SYSTEM_POWER_STATUS_EX2
    {
        public byte ACLineStatus;
        public byte BatteryFlag;
        public byte BatteryLifePercent;
        public uint BatteryVoltage;         // mV
        public int BatteryCurrent;          // mA
        public int BatteryTemperature;      // 0.1 degC
        public byte BatteryChemistry;
    }

    public class BatteryInformation
    {
        public enum GetInfo { Flag, PrcChg, AC, BatType, Current, Temperature, Volt }

        public static string getValue(GetInfo info)
        {
            SYSTEM_POWER_STATUS_EX2 status = new SYSTEM_POWER_STATUS_EX2();
            // The return value is ignored. If the read fails the struct stays all zeros, so AC
            // reads "Offline", while Flag and BatType read "Unknown".
            CoreDll.GetSystemPowerStatusEx2(ref status, true);

            switch (info)
            {
                case GetInfo.Flag:
                    return FlagText(status.BatteryFlag);
                case GetInfo.PrcChg:
                    return status.BatteryLifePercent.ToString();
                case GetInfo.AC:
                    return status.ACLineStatus == 0 ? "Offline" : status.ACLineStatus == 1 ? "Online" : "Unknown";
                case GetInfo.BatType:
                    return ChemistryText(status.BatteryChemistry);
                case GetInfo.Current:
                    return status.BatteryCurrent.ToString();
                case GetInfo.Temperature:
                    // The temperature is returned in tenths, not converted: 253 means 25.3 °C.
                    return status.BatteryTemperature.ToString();
                // The default case covers Volt, given in mV.
                default:
                    return status.BatteryVoltage.ToString();
            }
        }

        private static string FlagText(byte flag)
        {
            // 0xFF is tested first because it also has the 0x80 bit set.
            if (flag == 0xFF) return "Unknown";
            if ((flag & 0x80) != 0) return "No battery";
            // Only the first matching level is kept: Critical, then Low, then High.
            string text = (flag & 0x04) != 0 ? "Critical" : (flag & 0x02) != 0 ? "Low" : (flag & 0x01) != 0 ? "High" : "";
            // Charging is added to any level: 0x09 gives "High, Charging" and 0x08 alone gives
            // "Charging".
            if ((flag & 0x08) != 0) text = (text == "" ? "" : text + ", ") + "Charging";
            return text == "" ? "Unknown" : text;
        }

        private static string ChemistryText(byte chemistry)
        {
            switch (chemistry)
            {
                case 0x01: return "Alkaline";
                case 0x02: return "NiCd";
                case 0x03: return "NiMH";
                case 0x04: return "LiIon";
                case 0x05: return "LiPoly";
                default: return "Unknown";
            }
        }
    }
}
