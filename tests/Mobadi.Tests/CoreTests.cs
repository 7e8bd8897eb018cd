/*
 * Checks two core classes without a window: BatteryInformation turning raw power codes from the
 * Phone helper's battery file into words, and BatteryDiagram drawing with no samples and with
 * value lists of unequal length.
 */
using MobadiSystemCore.BatteryDiagram;
using MobadiSystemCore.BatteryInformation;
using Xunit;

public class CoreTests
{
    [Fact]
    public void BatteryInformation_TurnsCodesIntoWords()
    {
        using (Phone phone = new Phone())
        {
            // Keys are split by "\n" as CoreDll reads the file line by line, and CoreDll reads the
            // file anew at each call, so rewriting it takes effect without a restart.
            phone.SetBattery("BatteryFlag=6\nACLineStatus=255\nBatteryChemistry=3");
            Assert.Equal("Critical", BatteryInformation.getValue(BatteryInformation.GetInfo.Flag));
            Assert.Equal("Unknown", BatteryInformation.getValue(BatteryInformation.GetInfo.AC));
            Assert.Equal("NiMH", BatteryInformation.getValue(BatteryInformation.GetInfo.BatType));

            phone.SetBattery("BatteryFlag=128\nBatteryChemistry=255");
            Assert.Equal("No battery", BatteryInformation.getValue(BatteryInformation.GetInfo.Flag));
            Assert.Equal("Unknown", BatteryInformation.getValue(BatteryInformation.GetInfo.BatType));
        }
    }

    [Fact]
    public void BatteryDiagram_DrawsBeforeTheFirstSampleAndWhileOneArrives()
    {
        BatteryDiagram bd = new BatteryDiagram();
        // No sample has been added yet, so this only requires that drawing all four values from
        // empty lists still returns an image.
        Assert.NotNull(bd.GetBatteryDiagram(BatteryDiagram.BackgroundColor.White, BatteryDiagram.Size.LowResolution, BatteryDiagram.Mode.all, true, true, true, true));

        // a sample half added: percent has it, the other lists not yet
        for (int i = 0; i < 3; i++)
        {
            bd.percent.Add(i);
            bd.volt.Add(i);
            bd.temperatur.Add(i);
            bd.ampere.Add(i);
        }
        bd.percent.Add(3);
        // Percent now holds four entries and the other lists three; LowResolution is expected to
        // give a 200 by 130 image even so.
        Assert.Equal(new System.Drawing.Size(200, 130), bd.GetBatteryDiagram(BatteryDiagram.BackgroundColor.Black, BatteryDiagram.Size.LowResolution, BatteryDiagram.Mode.latest, true, true, true, true).Size);
    }
}
