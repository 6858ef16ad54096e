/*
 * Tests the cytometer configuration classes on a three-channel instrument built by MakeInfo. FSC
 * has no fluorescence, FL1 has FITC switched on, FL2 has PE switched off, and FSC is the width
 * channel. The tests check laser power conversion in both directions, that binary serialisation
 * leaves the live dates local, the order of the signal list, lookup by fluorescence name, and two
 * comparisons of channel setups.
 */
using System.Collections.Generic;
using BeldeVel;
using TelroVel;
using Xunit;

namespace Tests
{
    public class BeldeVelTests
    {
        /// <summary>
        /// Height and area scaling are set to 1 so the channel adds no scaling of its own. The
        /// params array allows any number of fluorescence names, including none, as for FSC.
        /// </summary>
        private static CytometerChannel MakeChannel(EnumChannelDefine id, string name, bool useFluorescence, params string[] fluorescences)
        {
            CytometerChannel channel = new CytometerChannel();
            channel.Channel = new Channel { ChannelID = id, ChannelName = name };
            channel.UseFluorescence = useFluorescence;
            channel.FluorescenceNames = new List<string>(fluorescences);
            channel.HeightScaling = 1;
            channel.AreaScaling = 1;
            return channel;
        }

        private static CytometerInfo MakeInfo()
        {
            CytometerInfo info = new CytometerInfo();
            info.ListChannels.Add(MakeChannel(EnumChannelDefine.FSC, "FSC", false));
            info.ListChannels.Add(MakeChannel(EnumChannelDefine.FL1, "FL1", true, "FITC"));
            info.ListChannels.Add(MakeChannel(EnumChannelDefine.FL2, "FL2", false, "PE"));
            info.WidthChannelName = "FSC";
            return info;
        }

        [Fact]
        public void LaserGetPowerValueIsInverseOfGetRealPower()
        {
            // With these three coefficients the test expects 100 to map to 104 and back to 100, so
            // GetPowerValue must undo every step that GetRealPower applies.
            BeldeVel.HardWare.DALVEVIK_Laser laser = new BeldeVel.HardWare.DALVEVIK_Laser { PowerModifier = 2, PowerScale = 0.5f, PowerIntercept = 2 };
            Assert.Equal(104, laser.GetRealPower(100));
            Assert.Equal(100, laser.GetPowerValue(laser.GetRealPower(100)));
        }

        [Fact]
        public void SavingKeepsTheLiveDatesInLocalTime()
        {
            CytometerInfo info = MakeInfo();
            System.DateTime produced = new System.DateTime(2020, 1, 2, 3, 4, 5, System.DateTimeKind.Local);
            info.ProductionDate = produced;
            info.FirmwareBulidDate = produced;
            // The object is serialised into a throwaway stream; only its effect on info is checked
            // afterwards, namely that the dates keep their Local kind and their value.
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(new System.IO.MemoryStream(), info);
            Assert.Equal(System.DateTimeKind.Local, info.ProductionDate.Kind);
            Assert.Equal(produced, info.ProductionDate);
            Assert.Equal(System.DateTimeKind.Local, info.FirmwareBulidDate.Kind);
        }

        [Fact]
        public void UpdateListSignalSkipsSwitchedOffFluorescenceAndEndsWithWidthAndTime()
        {
            CytometerInfo info = MakeInfo();
            // The expected list shows that FL2 is skipped because UseFluorescence is false, even
            // though it names PE. Each used channel gives -H before -A, and width and time come
            // last.
            info.UpdateListSignal(true, true);
            List<string> names = info.ListSignal.ConvertAll(s => s.SignalName);
            Assert.Equal(new[] { "FSC-H", "FSC-A", "FL1-H", "FL1-A", "FSC-Width", "Time" }, names);
        }

        [Fact]
        public void FindChannelMatchesFluorescenceNameIgnoringCase()
        {
            CytometerInfo info = MakeInfo();
            // Lookup ignores case. "pe" still finds FL2, at index 2, although its fluorescence is
            // switched off, and an unknown name gives -1.
            Assert.Equal("FL1", info.FindChannel("fitc").Channel.ChannelName);
            Assert.Equal(2, info.FindChannelIndex("pe"));
            Assert.Equal(-1, info.FindChannelIndex("APC"));
        }

        [Fact]
        public void IsSameDetectorConfigurationComparesFluorescenceNames()
        {
            CytometerInfo other = MakeInfo();
            Assert.True(MakeInfo().IsSameDetectorConfiguration(other));
            // Replacing only FL1's fluorescence names is enough to make the comparison fail; the
            // channel ids and names stay the same.
            other.ListChannels[1].FluorescenceNames = new List<string> { "GFP" };
            Assert.False(MakeInfo().IsSameDetectorConfiguration(other));
        }

        [Fact]
        public void CheckSameChannelNamesIgnoresCaseButNeedsSameCount()
        {
            CytometerInfo info = MakeInfo();
            // The order of the names does not matter, but two names for three channels gives
            // false.
            Assert.True(info.CheckSameChannelNames(new List<string> { "fl2", "fsc", "FL1" }));
            Assert.False(info.CheckSameChannelNames(new List<string> { "FSC", "FL1" }));
        }
    }
}
