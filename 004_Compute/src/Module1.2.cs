/*
 * Gathers low-level helpers for a module with both native and managed parts: typed pointer helpers
 * and array allocators for vectors of plot data and gate info pointers, smoke tests for the
 * section list types, and the startup and shutdown plumbing for the native side. Loading stores a
 * status message in a GC handle, raises the shared count cod, and reports failure through
 * ModuleLoadException. Unloading lowers cod at most once per reset of ProcessingStep and calls enc
 * when the count reaches zero. A lazily created lock object, reference-counted through
 * ContextFlags, guards the at-exit tables, whose 256-byte buffers are sized for 32 function
 * pointers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using ComputeEngine;
using std;

internal partial class Module1
{
    /// <summary>
    /// Identity helpers like this one return their argument unchanged.
    /// </summary>
    internal static unsafe CEPlotData** ForwardPlotDataPointer(CEPlotData** _Arg)
    {
        return _Arg;
    }

    internal static unsafe CEPlotData** ReturnPlotDataPointer(CEPlotData** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// The allocator argument is ignored; only the pointer held at a is copied into _Ptr.
    /// </summary>
    internal static unsafe void AssignPlotDataPointer(std.vk* __unnamed000,CEPlotData** _Ptr,CEPlotData** a)
    {
        *_Ptr = *a;
    }

    internal static unsafe CEPlotData_GateInfo** ForwardGateInfoPointer(CEPlotData_GateInfo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignGateInfoPointer(std.uc* __unnamed000,CEPlotData_GateInfo** _Ptr,CEPlotData_GateInfo** a)
    {
        *_Ptr = *a;
    }

    internal static unsafe void DestroyGateInfoRange(CEPlotData_GateInfo** _First,CEPlotData_GateInfo** _Last,std.uc* _Al)
    {
    }

    /// <summary>
    /// Casts the allocator from uq* to vk* before passing the range to eld; CopyPlotDataRangeResult
    /// does the same but returns eld's result.
    /// </summary>
    internal static unsafe void CopyPlotDataRange(std.uq* a,CEPlotData** _First,CEPlotData** _Last,CEPlotData** _Dest)
    {
        eld(_First, _Last, _Dest, (std.vk*)a);
    }

    internal static unsafe CEPlotData** CopyPlotDataRangeResult(std.uq* a,CEPlotData** _First,CEPlotData** _Last,CEPlotData** _Dest)
    {
        return eld(_First, _Last, _Dest, (std.vk*)a);
    }

    internal static unsafe ulong MaxPlotDataCount(std.uq* a)
    {
        // This is the largest count whose byte size, count * 8, still fits in a ulong:
        // 2305843009213693951 * 8 is 18446744073709551608, just under 2^64.
        return 2305843009213693951ul;
    }

    /// <summary>
    /// Counts above the maximum go to csp before any size is computed; the byte size is then the
    /// count times 8, one 8-byte pointer per element.
    /// </summary>
    internal static unsafe CEPlotData** AllocatePlotDataArray(std.vk* a,ulong _Count)
    {
        void* t;
        if (_Count > 2305843009213693951ul)
        {
            csp();
        }
        ulong b = _Count * 8ul;
        // Sizes of 4096 bytes or more come from dld and smaller nonzero sizes from @new. For
        // example, 600 elements need 4800 bytes and use dld, while 10 elements need 80 bytes and
        // use @new.
        if (b >= 4096ul)
        {
            t = dld(b);
        }
        else if (b != 0L)
        {
            t = @new(b);
        }
        else
        {
            // A count of zero allocates nothing and returns a null array.
            t = null;
        }
        return (CEPlotData**)t;
    }

    internal static unsafe void CopyGateInfoRange(std.ub* a,CEPlotData_GateInfo** _First,CEPlotData_GateInfo** _Last,CEPlotData_GateInfo** _Dest)
    {
        elf(_First, _Last, _Dest, (std.uc*)a);
    }

    internal static unsafe CEPlotData_GateInfo** CopyGateInfoRangeResult(std.ub* a,CEPlotData_GateInfo** _First,CEPlotData_GateInfo** _Last,CEPlotData_GateInfo** _Dest)
    {
        return elf(_First, _Last, _Dest, (std.uc*)a);
    }

    internal static unsafe ulong MaxGateInfoCount(std.ub* a)
    {
        return 2305843009213693951ul;
    }

    /// <summary>
    /// Uses the same limit and size split as AllocatePlotDataArray, for arrays of gate info
    /// pointers.
    /// </summary>
    internal static unsafe CEPlotData_GateInfo** AllocateGateInfoArray(std.uc* a,ulong _Count)
    {
        void* t;
        if (_Count > 2305843009213693951ul)
        {
            csp();
        }
        ulong b = _Count * 8ul;
        if (b >= 4096ul)
        {
            t = dld(b);
        }
        else if (b != 0L)
        {
            t = @new(b);
        }
        else
        {
            t = null;
        }
        return (CEPlotData_GateInfo**)t;
    }

    internal static unsafe std.uc* ForwardGateInfoAllocator(std.uc* a)
    {
        return a;
    }

    /// <summary>
    /// Casts like this only reinterpret the address; no data is converted or copied.
    /// </summary>
    internal static unsafe std.vk* CastUqToVk(std.uq* a)
    {
        return (std.vk*)a;
    }

    /// <summary>
    /// The allocator tag parameter only selects this overload; the copy itself is the same eld call
    /// as in CopyPlotDataRange.
    /// </summary>
    internal static unsafe void CopyPlotDataRangeWithAllocator(std.uq* a,CEPlotData** _First,CEPlotData** _Last,CEPlotData** _Dest,std.AllocatorTag __unnamed003)
    {
        eld(_First, _Last, _Dest, (std.vk*)a);
    }

    internal static unsafe ulong MaxPlotDataCountForVk(std.vk* A_0)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe std.uc* CastUbToUc(std.ub* a)
    {
        return (std.uc*)a;
    }

    internal static unsafe void CopyGateInfoRangeWithAllocator(std.ub* a,CEPlotData_GateInfo** _First,CEPlotData_GateInfo** _Last,CEPlotData_GateInfo** _Dest,std.AllocatorTag __unnamed003)
    {
        elf(_First, _Last, _Dest, (std.uc*)a);
    }

    internal static unsafe ulong MaxGateInfoCountForUc(std.uc* A_0)
    {
        return 2305843009213693951ul;
    }

    internal static unsafe std.vk* CastVlToVk(std.vl* a)
    {
        return (std.vk*)a;
    }

    internal static unsafe std.uc* CastUdToUc(std.ud* a)
    {
        return (std.uc*)a;
    }

    internal static unsafe void* IteratorToVoidPlotData(CEPlotData** _It)
    {
        return (void*)_It;
    }

    internal static unsafe void* IteratorToVoidGateInfo(CEPlotData_GateInfo** _It)
    {
        return (void*)_It;
    }

    /// <summary>
    /// Loads the iterator stored at _It, removing one level of indirection.
    /// </summary>
    internal static unsafe CEPlotData** DereferencePlotDataIterator(CEPlotData*** _It)
    {
        return *_It;
    }

    internal static unsafe CEPlotData_GateInfo** DereferenceGateInfoIterator(CEPlotData_GateInfo*** _It)
    {
        return *_It;
    }

    internal static unsafe void DestroyZmProxy(std.zm* a)
    {
    }

    internal static unsafe void DestroyZnProxy(std.zn* a)
    {
    }

    internal static unsafe CEPlotData** ForwardPlotDataIterator(CEPlotData** _Arg)
    {
        return _Arg;
    }

    internal static unsafe CEPlotData** LoadPlotDataIterator(CEPlotData*** _Val)
    {
        return *_Val;
    }

    internal static unsafe CEPlotData** ReturnPlotDataIterator(CEPlotData** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer value held at a into the slot at _Ptr; the allocator is not used.
    /// </summary>
    internal static unsafe void AssignPlotDataIterator(std.vk* __unnamed000,CEPlotData** _Ptr,CEPlotData** a)
    {
        *(CEPlotData**)_Ptr = *(CEPlotData**)a;
    }

    internal static unsafe CEPlotData_GateInfo** ReturnGateInfoIterator(CEPlotData_GateInfo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void AssignGateInfoIterator(std.uc* __unnamed000,CEPlotData_GateInfo** _Ptr,CEPlotData_GateInfo** a)
    {
        *(CEPlotData_GateInfo**)_Ptr = *(CEPlotData_GateInfo**)a;
    }

    /// <summary>
    /// Every PlacementNew overload returns _Where unchanged and ignores the size, so the caller's
    /// own memory becomes the object's storage; the overloads differ only in the tag type they
    /// accept.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000,void* _Where,j.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* PlacementNew(ulong __unnamed000,void* _Where,aa.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* PlacementNew(ulong __unnamed000,void* _Where,an.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* PlacementNew(ulong __unnamed000,void* _Where,i.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe void* PlacementNew(ulong __unnamed000,void* _Where,ac.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Exercises Add, Remove and Clear on an event section list holding one section, constructed
    /// with 16.
    /// </summary>
    internal static void TestEvent()
    {
        Compute.VListEventSection sections = new Compute.VListEventSection();
        Compute.EventSection section = new Compute.EventSection(16);
        sections.Add(section);
        sections.Remove(section);
        // Count and Capacity are read as part of the exercise, and Clear runs whenever the value
        // read is non-negative.
        if (sections.Count >= 0)
        {
            sections.Clear();
        }
        if (sections.Capacity >= 0)
        {
            sections.Clear();
        }
    }

    /// <summary>
    /// Runs the four list tests in turn; each builds its own list, so none depends on another's
    /// state.
    /// </summary>
    internal static void Test()
    {
        TestSignalSectionList();
        TestFilterSectionList();
        TestModelSectionList();
        TestCountSectionList();
    }

    internal static void TestSignalSectionList()
    {
        Compute.VListSignalSection sections = new Compute.VListSignalSection();
        Compute.SignalSection section = new Compute.SignalSection();
        sections.Add(section);
        sections.Remove(section);
        if (sections.Count >= 0)
        {
            sections.Clear();
        }
        if (sections.Capacity >= 0)
        {
            sections.Clear();
        }
    }

    internal static void TestFilterSectionList()
    {
        Compute.VListFilterSection sections = new Compute.VListFilterSection();
        Compute.FilterSection section = new Compute.FilterSection();
        sections.Add(section);
        sections.Remove(section);
        if (sections.Count >= 0)
        {
            sections.Clear();
        }
        if (sections.Capacity >= 0)
        {
            sections.Clear();
        }
    }

    internal static void TestModelSectionList()
    {
        Compute.VListModelSection sections = new Compute.VListModelSection();
        Compute.ModelSection section = new Compute.ModelSection();
        sections.Add(section);
        sections.Remove(section);
        if (sections.Count >= 0)
        {
            sections.Clear();
        }
        if (sections.Capacity >= 0)
        {
            sections.Clear();
        }
    }

    internal static void TestCountSectionList()
    {
        Compute.VListCountSection sections = new Compute.VListCountSection();
        Compute.CountSection section = new Compute.CountSection();
        sections.Add(section);
        sections.Remove(section);
        if (sections.Count >= 0)
        {
            sections.Clear();
        }
        if (sections.Capacity >= 0)
        {
            sections.Clear();
        }
    }

    internal static unsafe void* PlacementNew(ulong __unnamed000,void* _Where,s.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Thrown when cleanup after a failed load itself throws, carrying both the original failure
    /// and the cleanup failure.
    /// </summary>
    internal static void ThrowHandlerException(Exception innerException,Exception nestedException)
    {
        throw new Processing.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowLoadException(string errorMessage)
    {
        throw new Processing.ModuleLoadException(errorMessage);
    }

    internal static void ThrowLoadException(string errorMessage,Exception innerException)
    {
        throw new Processing.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUninitializer(EventHandler handler)
    {
        Processing.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]

    internal static bool __scrt_is_safe_for_managed_code()
    {
        // Returns false when __scrt_native_dllmain_reason is 0 or 1, and true for any other value.
        uint reason = __scrt_native_dllmain_reason;
        if (reason == 0 || reason == 1)
        {
            return false;
        }
        return true;
    }

    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCookieCallback(void* cookie)
    {
        // Ignores the cookie and always returns 0.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartupPending()
    {
        // Because && binds tighter than ||, this is true when emh() holds and coc is false, or
        // when emi() holds, coi is false and the native startup state is still 0.
        if (emh() && !coc || emi() && !coi && __scrt_current_native_startup_state == 0)
        {
            return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeShutdownRequested()
    {
        return coa;
    }

    /// <summary>
    /// Each Reset method clears one static field back to zero or false. OnAppDomainUnload reads
    /// ErrorCount and ProcessingStep, so resetting those two changes whether the next unload runs
    /// its cleanup.
    /// </summary>
    internal static void ResetLoadState()
    {
        ErrorCount = 0;
    }

    internal static void ResetExitHandled()
    {
        ProcessingStep = 0;
    }

    internal static void ResetInitialized()
    {
        IsInitialized = false;
    }

    internal static void ResetDomainInitProgress()
    {
        CurrentProgress = 0;
    }

    internal static void ResetStartupProgress()
    {
        PrimaryProgress = 0;
    }

    internal static void ResetLoadProgress()
    {
        TotalProgress = 0;
    }

    internal static void ResetUnloadProgress()
    {
        SecondaryProgress = 0;
    }
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(Processing.LanguageSupport* a)
    {
        // The message is written first so that if eml fails, the failure path can read this text
        // from the same handle and report it.
        WriteHandleMessage((aaz*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        eml();
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void RegisterUnloadEvents(Processing.LanguageSupport* a)
    {
        WriteHandleMessage((aaz*)a, "The C++ module failed to load during registration for the unload events.\n");
        // Registers OnAppDomainUnload with the module uninitializer.
        RegisterUninitializer(new EventHandler(OnAppDomainUnload));
    }

    [SecurityCritical]
    internal static void InvokeAppExitCallback()
    {
        _app_exit_callback();
    }
    [SecurityCritical]
    internal static unsafe int ExitNativeRuntime(void* cookie)
    {
        // Runs the exit callback before clearing coc. _cexit is called only when cof is set, and
        // afterwards the startup state is set to 0 and cof is cleared, so a second call skips
        // _cexit. coi is cleared last in every case.
        _exit_callback();
        coc = false;
        if (cof)
        {
            _cexit();
            __scrt_current_native_startup_state = 0;
            cof = false;
        }
        coi = false;
        return 0;
    }
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]

    [PrePrepareMethod]

    [SecurityCritical]

    internal static void OnAppDomainUnload(object sender,EventArgs e)
    {
        // Cleanup runs only while ErrorCount is nonzero.
        if (!(ErrorCount == 0))
        {
            // Exchange sets ProcessingStep to 1 and returns the old value, so only the first
            // caller after a reset runs the body; later unload events return immediately.
            if (Interlocked.Exchange(ref ProcessingStep, 1) == 0)
            {
                // The decrement result is captured before the app exit callback runs, so enc runs
                // only when cod reaches 0. If cod was 2, it drops to 1 and enc is skipped.
                bool num = Interlocked.Decrement(ref cod) == 0;
                InvokeAppExitCallback();
                if (num)
                {
                    enc();
                }
            }
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]

    [SecurityCritical]

    internal static unsafe void ReleaseOnFailure(Processing.LanguageSupport* a,Exception innerException)
    {
        try
        {
            // Undoes the increment made in LoadNativeModule, with the same rule that enc runs only
            // when cod reaches zero.
            bool num = Interlocked.Decrement(ref cod) == 0;
            InvokeAppExitCallback();
            if (num)
            {
                enc();
            }
        }
        catch (Exception ex)
        {
            // Wraps any throw from this cleanup together with the load failure that led here, so
            // neither exception is lost.
            ThrowHandlerException(innerException, ex);
        }
    }
    [SecurityCritical]
    internal static unsafe Processing.LanguageSupport* AllocAndReturnGcHandle(Processing.LanguageSupport* a)
    {
        // Allocates a GC handle and stores it in the first slot of a; this must happen before any
        // WriteHandleMessage or ReadHandleMessage on the same block.
        AllocGcHandle((aaz*)a);
        return a;
    }

    [SecurityCritical]
    internal static unsafe void ReleaseGcHandle(Processing.LanguageSupport* a)
    {
        // Frees the handle and zeroes its slot, so the block must not be read as a handle message
        // afterwards.
        FreeGcHandle((aaz*)a);
    }

    [SecurityCritical]

    [DebuggerStepThrough]

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]

    internal static unsafe void LoadNativeModule(Processing.LanguageSupport* a)
    {
        bool cleanupRequired = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Sets the failure text before any step that can throw, so the catch below can report
            // it.
            WriteHandleMessage((aaz*)a, "The C++ module failed to load.\n");
            // The increment sits in the finally of an empty try inside a constrained region, so a
            // thread abort cannot land between raising cod and setting cleanupRequired; the two
            // always stay in step.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref cod);
                cleanupRequired = true;
            }

            emz(a);
        }
        catch (Exception ex)
        {
            // ReleaseOnFailure runs only if cod was already raised, to bring it back down; in
            // either case the load exception is then thrown with the stored message.
            if (cleanupRequired)
            {
                ReleaseOnFailure(a, ex);
            }
            ThrowLoadException(ReadHandleMessage((aaz*)a), ex);
        }
    }
    [SecuritySafeCritical]
    internal static unsafe string ReadHandleMessage(aaz* a)
    {
        // The first pointer-sized slot of the block holds the IntPtr form of a GCHandle; it is
        // turned back into the handle, and its target is read as a string.
        nint value = new nint(*(void**)a);
        GCHandle gCHandle = (GCHandle)value;
        return (string)gCHandle.Target;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe aaz* WriteHandleMessage(aaz* a,string t)
    {
        nint value = new nint(*(void**)a);
        GCHandle gCHandle = (GCHandle)value;
        // Replaces the handle's target, so a later ReadHandleMessage returns t.
        gCHandle.Target = t;
        return a;
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGcHandle(aaz* a)
    {
        nint value = new nint(*(void**)a);
        GCHandle gCHandle = (GCHandle)value;
        // Frees the handle and then zeroes all 8 bytes of the slot, leaving no stale handle value
        // in the block.
        gCHandle.Free();
        *(long*)a = 0L;
    }
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe aaz* AllocGcHandle(aaz* a)
    {
        // The handle starts with a null target; WriteHandleMessage fills it in later.
        IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)a = intPtr.ToPointer();
        return a;
    }
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]

    [SecurityCritical]

    internal static unsafe void __ehvec_dtor(void* ptr,ulong size,int count,delegate*<void*,void> destructor)
    {
        // Widens count to ulong and forwards to the overload that takes an unsigned element count.
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    internal static unsafe void TidyFacetNodes(std._Fac_tidy_reg_t* a)
    {
        // Walks the singly linked list headed by cqm, where the first field of each node is the
        // pointer to the next node.
        while (cqm != null)
        {
            _Fac_node* ptr2 = cqm;
            // The head moves forward before the node is released, so the list can still be walked
            // and cqm is null once the loop ends.
            cqm = *(_Fac_node**)cqm;
            eno(ptr2);
            // Each node is freed as a 16-byte block after eno runs on it.
            delete((void*)ptr2,16ul);
        }
    }

    internal static unsafe void* ReleaseFacetNode(std._Fac_node* a,uint A_0)
    {
        _Fac_node* ptr = a;
        eno(a);
        // Bit 0 of A_0 decides whether the node's memory is also freed; the pointer is returned in
        // both cases.
        if ((A_0 & 1) != 0)
        {
            delete(ptr, 16ul);
        }
        return ptr;
    }

    internal static unsafe void RegisterFacetTidyAtExit()
    {
        // Registers ens with _atexit_m so it runs at exit.
        _atexit_m((delegate*<void>)&ens);
    }
    [SecurityCritical]

    [DebuggerStepThrough]

    internal static unsafe ValueType GetStoredValue()
    {
        // A null ContextHandle means nothing is stored, so the result is null; otherwise the
        // handle is rebuilt from the pointer and returned boxed.
        if (ContextHandle != null)
        {
            nint value = new nint(ContextHandle);
            return (ValueType)GCHandle.FromIntPtr(value);
        }
        return null;
    }
    [SecurityCritical]

    [DebuggerStepThrough]

    internal static unsafe void SetStoredValue(object value)
    {
        // ContextHandle is cleared before enw stores the new value.
        ContextHandle = null;
        enw(value);
    }
    [DebuggerStepThrough]

    [SecurityCritical]

    [return: MarshalAs(UnmanagedType.U1)]

    internal static bool HasStoredObject()
    {
        return enx() != null;
    }
    [DebuggerStepThrough]

    [SecurityCritical]

    internal static void AcquireLockCount()
    {
        // The first acquire creates the lock object and restarts the count at 0, leaving
        // ContextFlags at 1 afterwards; each later acquire adds one.
        if (!HasStoredObject())
        {
            SetStoredValue(new object());
            ContextFlags = 0;
        }
        ContextFlags++;
    }
    [SecurityCritical]

    [DebuggerStepThrough]

    internal static void ReleaseLockCount()
    {
        // Each release must match an earlier acquire; when the count drops to 0, eny runs.
        ContextFlags--;
        bool num = ContextFlags == 0;
        if (num)
        {
            eny();
        }
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterStoredLock()
    {
        // Every Enter must be paired with ExitStoredLock on the same thread and the same stored
        // object.
        Monitor.Enter(enx());
    }
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitStoredLock()
    {
        Monitor.Exit(enx());
    }
    [SecurityCritical]

    [DebuggerStepThrough]

    [return: MarshalAs(UnmanagedType.U1)]

    internal static bool TryEnterStoredLock()
    {
        bool flag = false;
        // Enters the lock only when a stored object exists and reports whether it did, so the
        // caller knows whether TryExitStoredLock must follow.
        if (HasStoredObject())
        {
            EnterStoredLock();
            flag = true;
        }
        return flag;
    }
    [SecurityCritical]

    [DebuggerStepThrough]

    [return: MarshalAs(UnmanagedType.U1)]

    internal static bool TryExitStoredLock()
    {
        bool flag = false;
        if (HasStoredObject())
        {
            ExitStoredLock();
            flag = true;
        }
        return flag;
    }
    [DebuggerStepThrough]

    [SecurityCritical]

    [return: MarshalAs(UnmanagedType.U1)]

    internal static bool AcquireAndCheck()
    {
        // The reference is taken first, so the check afterwards sees any object that
        // AcquireLockCount created.
        AcquireLockCount();
        return HasStoredObject();
    }
    [SecurityCritical]

    [DebuggerStepThrough]

    internal static void ReleaseLock()
    {
        ReleaseLockCount();
    }
    [SecurityCritical]

    [DebuggerStepThrough]

    internal static unsafe int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (AcquireAndCheck() == flag)
        {
            // 256 bytes hold 32 function pointers of 8 bytes each, matching the size of 32 set
            // below.
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            // Only the encoded form of the buffer address is kept; begin and end start out equal,
            // meaning the list is empty.
            cqs = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            cqw = cqs;
            cqt = 32ul;
            // Returns 1 only when AcquireAndCheck succeeds, and 0 otherwise.
            result = 1;
        }
        return result;
    }
    [SecurityCritical]

    [DebuggerStepThrough]

    internal static unsafe int _initatexit_app_domain()
    {
        bool flag = true;
        if (AcquireAndCheck() == flag)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        // Unlike _initatexit_m, this returns 1 even when AcquireAndCheck fails and no buffer is
        // allocated.
        return 1;
    }
    [DebuggerStepThrough]

    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(Processing.ThisModule).Module.ModuleHandle;
    }
    [DebuggerStepThrough]

    [SecurityCritical]

    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        // The pointer value is cast to int and read as a metadata method token, which is resolved
        // within this module; its native entry point is returned.
        var intPtr = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
        return (delegate*<void*>)intPtr.ToPointer();
    }
}
