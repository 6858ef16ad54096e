/*
 * Wraps a pointer to a native segment section, with Count stored in the section's first 32-bit
 * integer. Capacity and the index properties are managed-only values, and Copy hands both headers'
 * sections to native code.
 */
using System;

namespace Compute {
    public class SegmentSectionHeader {
        protected unsafe ComputeEngine.SegmentSection* m_pSection;

        public unsafe Int32 Count {
            get {
                return *(int*)m_pSection;
            }
            set {
                *(int*)m_pSection = value;
            }
        }
        public Int32 Capacity { get; set; }
        public Int32 IndexBegin { get; set; }
        public Int32 IndexEnd { get; set; }
        public Int32 IndexSection { get; set; }

        public unsafe ComputeEngine.SegmentSection* Section {
            get {
                return m_pSection;
            }
            set {
                m_pSection = value;
            }
        }

        public unsafe void Copy(SegmentSectionHeader section) {
            // Both pointers are cast to BaseSection*, with this header's section first and the
            // argument's section second.
            CEInterface.CopySection((ComputeEngine.BaseSection*)m_pSection, (ComputeEngine.BaseSection*)section.m_pSection);
            // Keeps this header reachable until the native copy has returned.
            GC.KeepAlive(this);
        }
    };


}
