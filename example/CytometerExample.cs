using System;
using System.Collections.Generic;
using BeldeVel;
using DORLAFEN_Math;
using TelroVel;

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
            info.WidthChannelName = "FSC";
            info.UpdateListSignal(true, true);
            Console.WriteLine("signals: " + string.Join(", ", info.ListSignal.ConvertAll(s => s.SignalName)));
            Console.WriteLine("channel of 'pe': " + info.FindChannel("pe").Channel.ChannelName);
            Console.WriteLine("asinh(sinh(2.5)) = " + DORLAFEN_Math_SpecialFunction.asinh(DORLAFEN_Math_SpecialFunction.sinh(2.5)));
        }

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
