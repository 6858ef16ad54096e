/*
 * Defines the channel identifiers and signal type codes that SignalInfo and CustomSignalInfo store
 * and test. Channel pairs an identifier with a display name, EnumChannelDefine numbers the
 * channels in separate blocks, and EnumChannelSignalType supplies the suffix that SignalInfo
 * appends to channel names.
 */
using System;

namespace TelroVel
{
    [Serializable]
    public struct Channel
    {
        public EnumChannelDefine ChannelID;
        public string ChannelName;
    }
    /// <summary>
    /// FSC and SSC take 1 and 2, then FL1 to FL99 run consecutively from 3 to 101, so
    /// SignalInfo.IsFluorescenceChannel can test the whole block with one inclusive range check
    /// from FL1 to FL_End.
    /// </summary>
    public enum EnumChannelDefine
    {
        None = 0,
        FSC = 1,
        SSC = 2,
        FL1 = 3,
        FL2 = 4,
        FL3 = 5,
        FL4 = 6,
        FL5 = 7,
        FL6 = 8,
        FL7 = 9,
        FL8 = 10,
        FL9 = 11,
        FL10 = 12,
        FL11 = 13,
        FL12 = 14,
        FL13 = 15,
        FL14 = 16,
        FL15 = 17,
        FL16 = 18,
        FL17 = 19,
        FL18 = 20,
        FL19 = 21,
        FL20 = 22,
        FL21 = 23,
        FL22 = 24,
        FL23 = 25,
        FL24 = 26,
        FL25 = 27,
        FL26 = 28,
        FL27 = 29,
        FL28 = 30,
        FL29 = 31,
        FL30 = 32,
        FL31 = 33,
        FL32 = 34,
        FL33 = 35,
        FL34 = 36,
        FL35 = 37,
        FL36 = 38,
        FL37 = 39,
        FL38 = 40,
        FL39 = 41,
        FL40 = 42,
        FL41 = 43,
        FL42 = 44,
        FL43 = 45,
        FL44 = 46,
        FL45 = 47,
        FL46 = 48,
        FL47 = 49,
        FL48 = 50,
        FL49 = 51,
        FL50 = 52,
        FL51 = 53,
        FL52 = 54,
        FL53 = 55,
        FL54 = 56,
        FL55 = 57,
        FL56 = 58,
        FL57 = 59,
        FL58 = 60,
        FL59 = 61,
        FL60 = 62,
        FL61 = 63,
        FL62 = 64,
        FL63 = 65,
        FL64 = 66,
        FL65 = 67,
        FL66 = 68,
        FL67 = 69,
        FL68 = 70,
        FL69 = 71,
        FL70 = 72,
        FL71 = 73,
        FL72 = 74,
        FL73 = 75,
        FL74 = 76,
        FL75 = 77,
        FL76 = 78,
        FL77 = 79,
        FL78 = 80,
        FL79 = 81,
        FL80 = 82,
        FL81 = 83,
        FL82 = 84,
        FL83 = 85,
        FL84 = 86,
        FL85 = 87,
        FL86 = 88,
        FL87 = 89,
        FL88 = 90,
        FL89 = 91,
        FL90 = 92,
        FL91 = 93,
        FL92 = 94,
        FL93 = 95,
        FL94 = 96,
        FL95 = 97,
        FL96 = 98,
        FL97 = 99,
        FL98 = 100,
        FL99 = 101,
        /// <summary>
        /// The range check in SignalInfo.IsFluorescenceChannel includes this value, so a signal
        /// with this ID counts as fluorescence too.
        /// </summary>
        FL_End = 102,
        FSCL= 256,
        /// <summary>
        /// SignalInfo.SignalName and ToString treat UNKNOWN like TIME and COUNT: they return the
        /// stored name instead of composing one from the channel name.
        /// </summary>
        UNKNOWN=257,
        SSC_1=300,
        SSC_2=301,
        SSC_3=302,
        SSC_4=303,
        SSC_5=304,
        SSC_6=305,
        SSC_7=306,
        SSC_8=307,
        SSC_9=308,
        /// <summary>
        /// SignalInfo.OnDeserialized sets TIME, COUNT and WIDTH from a stored signal name, and
        /// CustomSignalInfo gives every custom signal the CUSTOM ID.
        /// </summary>
        TIME = 512,
        COUNT = 513,
        WIDTH = 514,
        CUSTOM = 515,
    }

    /// <summary>
    /// SignalInfo appends the member name as text, for example channel "FL2" with H gives "FL2-H";
    /// C marks custom signals and W marks width signals, and both keep their stored names.
    /// </summary>
    public enum EnumChannelSignalType
    {
        None = 0,
        A = 1,
        H = 2,
        W = 3,
        C = 4
    }
}
