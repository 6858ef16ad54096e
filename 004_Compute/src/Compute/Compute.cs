/*
 * Wraps raw pointers to native section blocks of four kinds in small managed classes that all have
 * the same shape. Each class reads and writes the block's element count directly in native memory.
 * Capacity and the index values are kept in ordinary managed properties. One block is copied into
 * another through a Module1 routine.
 */
using System;

namespace Compute
{
    public class SignalSectionList
    {
        /// <summary>
        /// The class stores this pointer but never allocates or frees it, so whoever owns the
        /// memory must keep it valid for as long as Count or Copy are used.
        /// </summary>
        protected unsafe ComputeEngine.SignalSection* m_pSection;

        /// <summary>
        /// The count is the first 32-bit int of the native block, so getting or setting it before
        /// Section points at a valid block dereferences whatever address the pointer holds.
        /// </summary>
        public unsafe int Count
        {
            get { return *(int*)m_pSection; }
            set { *(int*)m_pSection = value; }
        }
        /// <summary>
        /// These four values live only in this managed object; changing them does not touch the
        /// native block, and Copy does not carry them over.
        /// </summary>
        public int Capacity { get; set; }
        public int IndexBegin { get; set; }
        public int IndexEnd { get; set; }
        public int IndexSection { get; set; }

        public unsafe ComputeEngine.SignalSection* Section
        {
            get
            {
                return m_pSection;
            }
            set
            {
                m_pSection = value;
            }
        }

        public unsafe void Copy(SignalSectionList section)
        {
            // Both pointers are cast to the shared BaseSection type, so one Module1.eos routine
            // serves the signal, model and count lists; this list's block is the first argument
            // and the other list's block the second.
            Module1.eos((ComputeEngine.BaseSection*)m_pSection, (ComputeEngine.BaseSection*)section.m_pSection);
            // Keeps this wrapper reachable until the native copy returns, so it cannot be
            // collected partway through the call.
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Same layout and rules as SignalSectionList, applied to model blocks.
    /// </summary>
    public class ModelSectionList
    {
        protected unsafe ComputeEngine.ModelSection* m_pSection;

        public unsafe int Count
        {
            get { return *(int*)m_pSection; }
            set { *(int*)m_pSection = value; }
        }
        public int Capacity { get; set; }
        public int IndexBegin { get; set; }
        public int IndexEnd { get; set; }
        public int IndexSection { get; set; }

        public unsafe ComputeEngine.ModelSection* Section
        {
            get
            {
                return m_pSection;
            }
            set
            {
                m_pSection = value;
            }
        }

        public unsafe void Copy(ModelSectionList section)
        {
            Module1.eos((ComputeEngine.BaseSection*)m_pSection, (ComputeEngine.BaseSection*)section.m_pSection);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Same layout and rules as SignalSectionList, applied to count blocks.
    /// </summary>
    public class CountSectionList
    {
        protected unsafe ComputeEngine.CountSection* m_pSection;

        public unsafe int Count
        {
            get { return *(int*)m_pSection; }
            set { *(int*)m_pSection = value; }
        }
        public int Capacity { get; set; }
        public int IndexBegin { get; set; }
        public int IndexEnd { get; set; }
        public int IndexSection { get; set; }

        public unsafe ComputeEngine.CountSection* Section
        {
            get
            {
                return m_pSection;
            }
            set
            {
                m_pSection = value;
            }
        }

        public unsafe void Copy(CountSectionList section)
        {
            Module1.eos((ComputeEngine.BaseSection*)m_pSection, (ComputeEngine.BaseSection*)section.m_pSection);
            GC.KeepAlive(this);
        }
    }

    public class FilterSectionList
    {
        protected unsafe ComputeEngine.FilterSection* m_pSection;

        public unsafe int Count
        {
            get { return *(int*)m_pSection; }
            set { *(int*)m_pSection = value; }
        }
        public int Capacity { get; set; }
        public int IndexBegin { get; set; }
        public int IndexEnd { get; set; }
        public int IndexSection { get; set; }

        public unsafe ComputeEngine.FilterSection* Section
        {
            get
            {
                return m_pSection;
            }
            set
            {
                m_pSection = value;
            }
        }

        public unsafe void Copy(FilterSectionList section)
        {
            // Unlike the other three lists, filter blocks go to Module1.eor with their own pointer
            // type instead of through the BaseSection cast.
            Module1.eor(m_pSection, section.m_pSection);
            GC.KeepAlive(this);
        }
    }
}
