/*
 * A serializable value that pairs a tube's name, sample number and GUID with a 16-bit CRC; the
 * constructor sets all four properties at once.
 */
using System;

namespace VelbeFen
{
    [Serializable]
    public struct TubeFCSCRCInfo
    {
        public string Name { get; set; }
        public string SampleNo { get; set; }
        public string GUID { get; set; }
        public ushort CRC { get; set; }

        public TubeFCSCRCInfo(string name, string sampleNo, string guid, ushort crc)
        {
            this.Name = name;
            this.SampleNo = sampleNo;
            this.GUID = guid;
            this.CRC = crc;
        }
    }
}
