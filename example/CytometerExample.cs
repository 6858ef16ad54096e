/*
 * Builds a three-channel cytometer description, derives its signal list, looks a channel up by a
 * fluorescence name and prints a sinh and asinh round trip; the second half fills a plate with two
 * sample wells, copies it, and compares two well property sets built from equal entries.
 */
using System;
using System.Collections.Generic;
using BeldeVel;
using DORLAFEN_Math;
using TelroVel;
using VelbeFen;
using ZenmeTia;

namespace Example
{
    internal static class CytometerExample
    {
        public static void Run()
        {
            CytometerInfo info = new CytometerInfo();
            info.ListChannels.Add(NewChannel(EnumChannelDefine.FSC, "FSC", false));
            info.ListChannels.Add(NewChannel(EnumChannelDefine.FL1, "FL1", true, "FITC"));
            info.ListChannels.Add(NewChannel(EnumChannelDefine.FL2, "FL2", true, "PE"));
            // The width channel names one of the channels added above.
            info.WidthChannelName = "FSC";
            // UpdateListSignal is called only after every channel and the width channel are in
            // place.
            info.UpdateListSignal(true, true);
            Console.WriteLine("signals: " + string.Join(", ", info.ListSignal.ConvertAll(s => s.SignalName)));
            // The lookup passes lower-case "pe" while FL2 lists its fluorescence as "PE".
            Console.WriteLine("channel of 'pe': " + info.FindChannel("pe").Channel.ChannelName);
            Console.WriteLine("asinh(sinh(2.5)) = " + DORLAFEN_Math_SpecialFunction.asinh(DORLAFEN_Math_SpecialFunction.sinh(2.5)));

            // 009/011: a plate with two sample wells, one carrying sample properties, then a copy.
            SampleCarrierInfo plate = new SampleCarrierInfo();
            plate.SampleCarrierType = EnumSampleCarrierType.Well384;
            plate.SampleCarrierTypeName = "";
            // Adds wells with indices 0 and 1, both sample wells marked as having recorded data.
            for (int index = 0; index < 2; index++)
            {
                plate.WellsInfo.Add(new WellInfo { Index = index, WellType = EnumWellType.Sample, WellStatus = EnumWellStatusType.HasRecordData });
            }
            WellExtensionInfo properties = new WellExtensionInfo();
            properties.CustomSampleMetadatas.Add(new CustomSampleProperty { Name = "Donor", Value = "7" });
            WellExtensionInfo sameProperties = new WellExtensionInfo();
            // A separate object with the same Donor entry; CustomSampleProperty.Equals compares
            // Name and Value, so the two entries are equal even though they are different
            // instances.
            sameProperties.CustomSampleMetadatas.Add(new CustomSampleProperty { Name = "Donor", Value = "7" });
            SampleCarrierInfo copy = new SampleCarrierInfo();
            copy.Copy(plate, true);
            Console.WriteLine("plate: " + plate.SampleCarrierType + ", copy has wells " + string.Join(", ", copy.WellsInfo.ConvertAll(w => w.Index + " " + w.WellType)));
            Console.WriteLine("well properties equal: " + properties.Equals(sameProperties));
        }

        /// <summary>
        /// params lets FSC pass no fluorescence names, which gives it an empty list; both scalings
        /// are fixed at 1.
        /// </summary>
        private static CytometerChannel NewChannel(EnumChannelDefine id, string name, bool useFluorescence, params string[] fluorescences)
        {
            CytometerChannel channel = new CytometerChannel();
            channel.Channel = new Channel { ChannelID = id, ChannelName = name };
            channel.UseFluorescence = useFluorescence;
            channel.FluorescenceNames = new List<string>(fluorescences);
            channel.HeightScaling = 1;
            channel.AreaScaling = 1;
            return channel;
        }
    }
}
