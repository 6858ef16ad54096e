/*
 * Tests the plate, well, well-condition and compensation classes. Several objects go through
 * RoundTrip, a binary serialisation into memory and back, because the behaviour under test happens
 * while loading.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BeldeVel;
using VelbeFen;
using ZenmeTia;
using Xunit;

namespace Tests
{
    public class CytometerTests
    {
        private static T RoundTrip<T>(T value)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                // The position is reset to 0, or deserialising would start at the end of the
                // stream.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void SampleCarrier_CopyClonesWellsAndOldFileGetsNameAndAutoMix()
        {
            SampleCarrierInfo plate = new SampleCarrierInfo();
            Assert.Equal("96-well flat-bottom", plate.SampleCarrierTypeName);
            WellInfo well = new WellInfo { Index = 5, WellStatus = EnumWellStatusType.HasRecordData, WellType = EnumWellType.Sample };
            well.GroupLabelInfo = new GroupLabelInfo();
            plate.WellsInfo.Add(well);
            plate.CurrentWellIndex = 0;

            SampleCarrierInfo copy = new SampleCarrierInfo();
            // Copy with true clones each well: values carry over, GroupLabelInfo becomes a new
            // object, and the current well index is kept.
            copy.Copy(plate, true);
            Assert.Equal(5, copy.WellsInfo[0].Index);
            Assert.Equal(EnumWellType.Sample, copy.WellsInfo[0].WellType);
            Assert.NotSame(well.GroupLabelInfo, copy.WellsInfo[0].GroupLabelInfo);
            Assert.Equal(0, copy.CurrentWellIndex);

            plate.SampleCarrierType = EnumSampleCarrierType.Well384;
            // The empty type name and the DeepWell mix type are set before the round trip. Loading
            // fills the name from the 384-well type and turns the mix type into AutoMix, while the
            // wells survive.
            plate.SampleCarrierTypeName = "";
            plate.MixType = EnumMixType.DeepWell;
            SampleCarrierInfo loaded = RoundTrip(plate);
            Assert.Equal("384-well flat bottom", loaded.SampleCarrierTypeName);
            Assert.Equal(EnumMixType.AutoMix, loaded.MixType);
            Assert.Equal(5, loaded.WellsInfo[0].Index);
        }

        [Fact]
        public void WellExtension_MetadataMatchesInAnyOrder()
        {
            WellExtensionInfo a = new WellExtensionInfo();
            WellExtensionInfo b = new WellExtensionInfo();
            a.CustomSampleMetadatas.Add(new CustomSampleProperty { Name = "Donor", Value = "7" });
            a.CustomSampleMetadatas.Add(new CustomSampleProperty { Name = "Stain", Value = "CD4" });
            b.CustomSampleMetadatas.Add(new CustomSampleProperty { Name = "Stain", Value = "CD4" });
            b.CustomSampleMetadatas.Add(new CustomSampleProperty { Name = "Donor", Value = "7" });
            // Metadata is compared as name and value pairs in any order. Changing one value, or
            // changing UseCompensation, breaks equality.
            Assert.True(a.Equals(b));
            b.CustomSampleMetadatas[1].Value = "8";
            Assert.False(a.Equals(b));
            b.UseCompensation = true;
            b.CustomSampleMetadatas[1].Value = "7";
            Assert.False(a.Equals(b));
        }

        [Fact]
        public void WellConditions_TubeConditionsIgnoreGroupMixAndClean()
        {
            SampleWellConditions conditions = new SampleWellConditions
            {
                UseNameRule = false, UseAcqInfo = false, UseChannelInfo = false,
                UseCompensationInfo = false, UseLabel = false, UseStoppingRule = false,
            };
            // With these six switched off, the remaining switches still count for HasUseConditons.
            // HasUseTubeConditions stays false until one of the six, here compensation, is
            // switched on again.
            Assert.True(conditions.HasUseConditons());
            Assert.False(conditions.HasUseTubeConditions());
            conditions.UseCompensationInfo = true;
            Assert.True(conditions.HasUseTubeConditions());
        }

        [Fact]
        public void WellConditions_CopyTakesSampleIdAndMetadata()
        {
            SampleWellConditions source = new SampleWellConditions { UseSampleID = true, SampleID = "S-7" };
            source.CustomSampleMetadatas.Add(new CustomSampleProperty { Name = "Donor", Value = "7" });
            SampleWellConditions copy = new SampleWellConditions();
            // Copy carries over the sample ID flag, the ID itself and the metadata entries.
            copy.Copy(source);
            Assert.True(copy.UseSampleID);
            Assert.Equal("S-7", copy.SampleID);
            Assert.Equal("Donor", Assert.Single(copy.CustomSampleMetadatas).Name);
        }

        [Fact]
        public void FluorescenceCompensate_IsEqualMatchesItemsByIndex()
        {
            DALVEVIK_FluorescenceCompensate a = new DALVEVIK_FluorescenceCompensate();
            DALVEVIK_FluorescenceCompensate b = new DALVEVIK_FluorescenceCompensate();
            a.ListCompensateItem.Add(new DALVEVIK_CompensateItem { Compensate = 1, Fluorescence = "FITC" });
            a.ListCompensateItem.Add(new DALVEVIK_CompensateItem { Compensate = 0.2f, Fluorescence = "PE" });
            b.ListCompensateItem.Add(a.ListCompensateItem[1]);
            b.ListCompensateItem.Add(a.ListCompensateItem[0]);
            // The same two items in swapped order are not equal; after the reverse restores the
            // order, the lists match, so items are compared by position.
            Assert.False(a.IsEqual(b));
            b.ListCompensateItem.Reverse();
            Assert.True(a.IsEqual(b));
        }
    }
}
