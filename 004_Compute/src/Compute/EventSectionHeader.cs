/*
 * Wraps a pointer to a native event section. Count reads and writes the first 32-bit integer of
 * that memory, while Capacity and the index properties are plain managed values kept beside it.
 */
using System;

namespace Compute {
    public class EventSectionHeader {
        protected unsafe ComputeEngine.EventSection* m_pSection;

        public unsafe Int32 Count { 
            get { 
                // Section must be assigned before Count is read or written, because both accessors
                // go through the pointer.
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

        public unsafe ComputeEngine.EventSection* Section {
            get {
                return m_pSection;
            }
            set {
                m_pSection = value;
            }
        }
    }
}
