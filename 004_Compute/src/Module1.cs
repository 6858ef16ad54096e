/*
 * Provides the low-level pointer helpers behind typed buffers of int, uint, float and double,
 * vectors of plot-data and gate-info pointers, byte-level stream I/O and facet holders. An
 * iterator here is one raw pointer kept in its first 8 bytes: the Make helpers write that slot,
 * the Get and Unwrap helpers read it, and the Offset helpers add an element count, scaled by
 * element size, to a base address read from the first 8 bytes of the buffer or iterator. Allocate
 * and Reserve helpers share a per-type element limit that keeps count times element size inside a
 * ulong. Allocation sends 4096 bytes or more to dld, smaller nonzero sizes to @new, and zero to
 * null. Buffers are turned into allocator or iterator pointers by plain casts, so every caller
 * must pass memory whose layout matches the target type.
 */
using std;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reinterprets the pointer by cast alone; no field is read or checked, so the pointee must
	/// already have the iterator's layout.
	/// </summary>
	internal unsafe static std.UIntConstIterator* ToHoPointer(std.UIntConstBase* _Other) => (std.UIntConstIterator*)_Other;

	/// <summary>
	/// The element pointer lives in the iterator's first 8 bytes, the slot that MakeIntIterator and
	/// OffsetIntIterator write, so reading it as int** gives the current element address. The float
	/// and double versions below follow the same layout.
	/// </summary>
	internal unsafe static int* GetIntPointer(std.IntIterator* _It) => *(int**)_It;

	internal unsafe static float* GetFloatPointer(std.FloatIterator* _It) => *(float**)_It;

	internal unsafe static double* GetDoublePointer(std.DoubleIterator* _It) => *(double**)_It;

	internal unsafe static ComputeEngine.SegmentSection** IdentitySectionPointer(ComputeEngine.SegmentSection** _Arg) => _Arg;

	/// <summary>
	/// Copies only the section pointer stored at _Args into the slot at _Ptr; both slots then refer
	/// to the same section, which is not duplicated.
	/// </summary>
	internal unsafe static void AssignSectionPointer(std.SegmentAllocator* allocator, ComputeEngine.SegmentSection** _Ptr, ComputeEngine.SegmentSection** _Args) => *_Ptr = *_Args;

	internal unsafe static std.DoubleIteratorResult* IdentityIteratorResult(std.DoubleIteratorResult* _It) => _It;

	internal unsafe static std.DoubleIteratorResult* OffsetIteratorResult(std.DoubleIteratorResult* _It, long _Off) => _It;

	internal unsafe static std.hu* IdentityHu(std.hu* _Val) => _Val;

	internal unsafe static double* IdentityDoublePointer(double* _Ptr) => _Ptr;

	internal unsafe static void DestroyDouble(std.DoubleConstIterator* allocator, double* _Ptr) { }

	internal unsafe static double* IdentityDoubleArg(double* _Arg) => _Arg;

	/// <summary>
	/// Plain assignment of the value at _Args into _Ptr; nothing is allocated, so _Ptr must already
	/// point at writable storage for one double.
	/// </summary>
	internal unsafe static void AssignDouble(std.DoubleConstIterator* allocator, double* _Ptr, double* _Args) => *_Ptr = *_Args;

	internal unsafe static std.hw* IdentityHw(std.hw* _Val) => _Val;

	internal unsafe static float* IdentityFloatPointer(float* _Ptr) => _Ptr;

	internal unsafe static void DestroyFloat(std.FloatConstIterator* allocator, float* _Ptr) { }

	internal unsafe static float* IdentityFloatArg(float* _Arg) => _Arg;

	internal unsafe static void AssignFloat(std.FloatConstIterator* allocator, float* _Ptr, float* _Args) => *_Ptr = *_Args;

	internal unsafe static std.hy* IdentityHy(std.hy* _Val) => _Val;

	internal unsafe static int* IdentityIntPointer(int* _Ptr) => _Ptr;

	internal unsafe static void DestroyInt(std.IntConstIterator* allocator, int* _Ptr) { }

	internal unsafe static int* IdentityIntArg(int* _Arg) => _Arg;

	internal unsafe static void AssignInt(std.IntConstIterator* allocator, int* _Ptr, int* _Args) => *_Ptr = *_Args;

	internal unsafe static void FillBoolRange(std.DoubleIteratorResult _First, std.DoubleIteratorResult _Last, bool* _Val) => dzx(_First, _Last, _Val);

	internal unsafe static uint* IdentityUIntPointer(uint* _Ptr) => _Ptr;

	/// <summary>
	/// Returns the iterator unchanged; the tag selects this overload and is never dereferenced.
	/// </summary>
	internal unsafe static std.UIntConstIterator* WithIteratorTag(std.UIntConstIterator* iterator, std.IteratorTag* tag) => iterator;

	internal unsafe static void FillDoubleRange(double* _First, double* _Last, std.DoubleConstIterator* _Al) { }

	internal unsafe static void FillFloatRange(float* _First, float* _Last, std.FloatConstIterator* _Al) { }

	internal unsafe static void FillIntRange(int* _First, int* _Last, std.IntConstIterator* _Al) { }

	internal unsafe static void FillUIntRange(uint* _First, uint* _Last, std.UIntConstIterator* _Al) { }

	internal unsafe static std.ia* IdentityIa(std.ia* _Val) => _Val;

	/// <summary>
	/// Reads the buffer's first 8 bytes as a value and hands it to dte only when it is nonzero, so
	/// a zeroed slot skips the call. FreeIcBuffer, FreeIhBuffer and FreeIkBuffer use the same zero
	/// guard with drt, drk and drb.
	/// </summary>
	internal unsafe static void FreeIbBuffer(std.ib* buffer)
	{
		ulong num = (ulong)(*(long*)buffer);
		if (num != 0)
		{
			dte(num);
		}
	}

	internal unsafe static void FreeIcBuffer(std.ic* buffer)
	{
		ulong num = (ulong)(*(long*)buffer);
		if (num != 0)
		{
			drt(num);
		}
	}

	internal unsafe static void FreeIeBuffer(std.ie* buffer)
	{
	}

	internal unsafe static void FreeIhBuffer(std.ih* buffer)
	{
		ulong num = (ulong)(*(long*)buffer);
		if (num != 0)
		{
			drk(num);
		}
	}

	internal unsafe static void FreeIiBuffer(std.ii* buffer)
	{
	}

	internal unsafe static void FreeIkBuffer(std.ik* buffer)
	{
		ulong num = (ulong)(*(long*)buffer);
		if (num != 0)
		{
			drb(num);
		}
	}

	internal unsafe static void FreeIlBuffer(std.il* buffer)
	{
	}

	/// <summary>
	/// Capacities above 4611686018427387903 reach dya before dyb is called. The bound equals the
	/// one in AllocateUInts, where 4611686018427387903 * 4 = 18446744073709551612, the largest
	/// multiple of four that fits in a ulong.
	/// </summary>
	internal unsafe static void ReserveUIntCapacity(std.UIntBuffer* vector, ulong _Newcapacity)
	{
		if (_Newcapacity > 4611686018427387903uL)
		{
			dya();
		}
		dyb(vector, _Newcapacity);
	}

	/// <summary>
	/// The buffer's own address is passed, reinterpreted, where eae expects an allocator, so the
	/// buffer must begin with that allocator layout.
	/// </summary>
	internal unsafe static uint* FillUInts(std.UIntBuffer* vector, uint* _Dest, ulong _Count, uint* _Val) => eae(_Dest, _Count, _Val, (std.UIntConstIterator*)vector);

	internal unsafe static std.UIntConstIterator* SelfUIntIterator(std.UIntConstIterator* iterator) => iterator;

	internal unsafe static double* GetDoubleAt(std.DoubleIterator* iterator) => *(double**)iterator;

	/// <summary>
	/// The first 8 bytes of vector hold the base address, and each double takes 8 bytes, so _Offset
	/// 3 on a base of 1000 gives 1024. No bound is checked, so the caller must keep _Offset within
	/// the buffer's elements.
	/// </summary>
	internal unsafe static std.DoubleIterator* OffsetDoubleIterator(std.DoubleBuffer* vector, std.DoubleIterator* result, ulong _Offset)
	{
		*(long*)result = (long)_Offset * 8L + *(long*)vector;
		return result;
	}

	/// <summary>
	/// Stores the pointer straight into the iterator's single field and returns result so calls can
	/// be chained.
	/// </summary>
	internal unsafe static std.DoubleIterator* MakeDoubleIterator(std.DoubleBuffer* vector, std.DoubleIterator* result, double* _Ptr)
	{
		*(double**)result = _Ptr;
		return result;
	}

	/// <summary>
	/// The double limit is the one MaxDoubleCount reports; 2305843009213693951 * 8 =
	/// 18446744073709551608, which still fits in a ulong.
	/// </summary>
	internal unsafe static void ReserveDoubleCapacity(std.DoubleBuffer* vector, ulong _Newcapacity)
	{
		if (_Newcapacity > 2305843009213693951uL)
		{
			dwr();
		}
		dyc(vector, _Newcapacity);
	}

	internal unsafe static void CopyDoubles(std.DoubleBuffer* vector, double* _First, double* _Last, double* _Dest) => eaf(_First, _Last, _Dest, (std.DoubleConstIterator*)vector);

	/// <summary>
	/// Makes the same eaf call as CopyDoubles; this variant hands eaf's returned pointer back to
	/// the caller.
	/// </summary>
	internal unsafe static double* CopyDoublesTo(std.DoubleBuffer* vector, double* _First, double* _Last, double* _Dest) => eaf(_First, _Last, _Dest, (std.DoubleConstIterator*)vector);

	/// <summary>
	/// The init tag only picks this overload; eah gets the destination, the count and the buffer
	/// reinterpreted as its allocator.
	/// </summary>
	internal unsafe static double* UninitDoubleRange(std.DoubleBuffer* vector, double* _Dest, ulong _Count, std._Value_init_tag tag) => eah(_Dest, _Count, (std.DoubleConstIterator*)vector);

	internal unsafe static ulong MaxDoubleCount(std.DoubleBuffer* vector) => 2305843009213693951;

	internal unsafe static double* AllocateDoubles(std.DoubleConstIterator* allocator, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			csp();
		}
		ulong num = _Count * 8;
		void* num2;
		if (num >= 4096uL)
		{
			num2 = dld(num);
		}
		else if (num != 0uL)
		{
			num2 = @new(num);
		}
		else
		{
			num2 = null;
		}
		return (double*)num2;
	}

	internal unsafe static float* GetFloatAt(std.FloatIterator* iterator) => *(float**)iterator;

	/// <summary>
	/// Same arithmetic as OffsetDoubleIterator with 4-byte elements, so _Offset 3 on a base of 1000
	/// gives 1012.
	/// </summary>
	internal unsafe static std.FloatIterator* OffsetFloatIterator(std.FloatBuffer* vector, std.FloatIterator* result, ulong _Offset)
	{
		*(long*)result = (long)_Offset * 4L + *(long*)vector;
		return result;
	}

	internal unsafe static std.FloatIterator* MakeFloatIterator(std.FloatBuffer* vector, std.FloatIterator* result, float* _Ptr)
	{
		*(float**)result = _Ptr;
		return result;
	}

	/// <summary>
	/// Float, int and uint share the 4611686018427387903 limit because each element is 4 bytes.
	/// </summary>
	internal unsafe static void ReserveFloatCapacity(std.FloatBuffer* vector, ulong _Newcapacity)
	{
		if (_Newcapacity > 4611686018427387903uL)
		{
			dxe();
		}
		dyf(vector, _Newcapacity);
	}

	internal unsafe static void CopyFloats(std.FloatBuffer* vector, float* _First, float* _Last, float* _Dest) => eai(_First, _Last, _Dest, (std.FloatConstIterator*)vector);

	internal unsafe static float* CopyFloatsTo(std.FloatBuffer* vector, float* _First, float* _Last, float* _Dest) => eai(_First, _Last, _Dest, (std.FloatConstIterator*)vector);

	internal unsafe static float* UninitFloatRange(std.FloatBuffer* vector, float* _Dest, ulong _Count, std._Value_init_tag tag) => eak(_Dest, _Count, (std.FloatConstIterator*)vector);

	internal unsafe static ulong MaxFloatCount(std.FloatBuffer* vector) => 4611686018427387903;

	internal unsafe static float* AllocateFloats(std.FloatConstIterator* allocator, ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			csp();
		}
		ulong num = _Count * 4;
		void* num2;
		if (num >= 4096uL)
		{
			num2 = dld(num);
		}
		else if (num != 0uL)
		{
			num2 = @new(num);
		}
		else
		{
			num2 = null;
		}
		return (float*)num2;
	}

	internal unsafe static int* GetIntAt(std.IntIterator* iterator) => *(int**)iterator;

	internal unsafe static std.IntIterator* OffsetIntIterator(std.IntBuffer* vector, std.IntIterator* result, ulong _Offset)
	{
		*(long*)result = (long)_Offset * 4L + *(long*)vector;
		return result;
	}

	internal unsafe static std.IntIterator* MakeIntIterator(std.IntBuffer* vector, std.IntIterator* result, int* _Ptr)
	{
		*(int**)result = _Ptr;
		return result;
	}

	internal unsafe static void ReserveIntCapacity(std.IntBuffer* vector, ulong _Newcapacity)
	{
		if (_Newcapacity > 4611686018427387903uL)
		{
			dxr();
		}
		dyi(vector, _Newcapacity);
	}

	internal unsafe static void CopyInts(std.IntBuffer* vector, int* _First, int* _Last, int* _Dest) => eam(_First, _Last, _Dest, (std.IntConstIterator*)vector);

	internal unsafe static int* CopyIntsTo(std.IntBuffer* vector, int* _First, int* _Last, int* _Dest) => eam(_First, _Last, _Dest, (std.IntConstIterator*)vector);

	internal unsafe static int* UninitIntRange(std.IntBuffer* vector, int* _Dest, ulong _Count, std._Value_init_tag tag) => eao(_Dest, _Count, (std.IntConstIterator*)vector);

	internal unsafe static ulong MaxIntCount(std.IntBuffer* vector) => 4611686018427387903;

	/// <summary>
	/// Identical to AllocateFloats apart from the element type, so the same byte thresholds apply.
	/// </summary>
	internal unsafe static int* AllocateInts(std.IntConstIterator* allocator, ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			csp();
		}
		ulong num = _Count * 4;
		void* num2;
		if (num >= 4096uL)
		{
			num2 = dld(num);
		}
		else if (num != 0uL)
		{
			num2 = @new(num);
		}
		else
		{
			num2 = null;
		}
		return (int*)num2;
	}

	/// <summary>
	/// The buffer address is reused as its allocator, the same reinterpretation the Copy helpers
	/// make inline.
	/// </summary>
	internal unsafe static std.DoubleConstIterator* ToDoubleAllocator(std.DoubleBuffer* vector) => (std.DoubleConstIterator*)vector;

	/// <summary>
	/// The allocator tag selects this overload only; the call is the same eaf copy that CopyDoubles
	/// makes.
	/// </summary>
	internal unsafe static void CopyDoublesAlloc(std.DoubleBuffer* vector, double* _First, double* _Last, double* _Dest, std.AllocatorTag tag) => eaf(_First, _Last, _Dest, (std.DoubleConstIterator*)vector);

	internal unsafe static ulong MaxDoubleAllocCount(std.DoubleConstIterator* allocator) => 2305843009213693951;

	internal unsafe static std.FloatConstIterator* ToFloatAllocator(std.FloatBuffer* vector) => (std.FloatConstIterator*)vector;

	internal unsafe static void CopyFloatsAlloc(std.FloatBuffer* vector, float* _First, float* _Last, float* _Dest, std.AllocatorTag tag) => eai(_First, _Last, _Dest, (std.FloatConstIterator*)vector);

	internal unsafe static ulong MaxFloatAllocCount(std.FloatConstIterator* allocator) => 4611686018427387903;

	internal unsafe static std.IntConstIterator* ToIntAllocator(std.IntBuffer* vector) => (std.IntConstIterator*)vector;

	internal unsafe static void CopyIntsAlloc(std.IntBuffer* vector, int* _First, int* _Last, int* _Dest, std.AllocatorTag tag) => eam(_First, _Last, _Dest, (std.IntConstIterator*)vector);

	internal unsafe static ulong MaxIntAllocCount(std.IntConstIterator* allocator) => 4611686018427387903;

	internal unsafe static uint* AllocateUInts(std.UIntConstIterator* allocator, ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			csp();
		}
		ulong num = _Count * 4;
		void* num2;
		if (num >= 4096uL)
		{
			num2 = dld(num);
		}
		else if (num != 0uL)
		{
			num2 = @new(num);
		}
		else
		{
			num2 = null;
		}
		return (uint*)num2;
	}

	internal unsafe static std.DoubleConstIterator* FromDoubleConstBase(std.DoubleConstBase* source) => (std.DoubleConstIterator*)source;

	internal unsafe static std.FloatConstIterator* FromFloatConstBase(std.FloatConstBase* source) => (std.FloatConstIterator*)source;

	internal unsafe static std.IntConstIterator* FromIntConstBase(std.IntConstBase* source) => (std.IntConstIterator*)source;

	internal unsafe static void NoOpIntRange(std.IntIterator* _First, std.IntIterator* _Last) { }

	internal unsafe static void NoOpFloatRange(std.FloatIterator* _First, std.FloatIterator* _Last) { }

	internal unsafe static void NoOpDoubleRange(std.DoubleIterator* _First, std.DoubleIterator* _Last) { }

	internal unsafe static void NoOpRange(std.DoubleIteratorResult* _First, std.DoubleIteratorResult* _Last) { }

	/// <summary>
	/// Reads the pointer stored at _Val with no null check, so _Val must point at an initialized
	/// slot.
	/// </summary>
	internal unsafe static double* GetDoublePointerAt(double** _Val) => *_Val;

	internal unsafe static double* ForwardDoublePointer(double* _Arg) => _Arg;

	internal unsafe static double* UnfancyDoublePointer(double* _Val) => _Val;

	internal unsafe static void AssignDoubleAt(std.DoubleConstIterator* allocator, double* _Ptr, double* _Args) => *_Ptr = *_Args;

	internal unsafe static void* DoublePointerToVoid(double* _It) => (void*)_It;

	internal unsafe static std.DoubleConstIterator* IdentityDoubleAllocator(std.DoubleConstIterator* _Arg) => _Arg;

	internal unsafe static float* GetFloatPointerAt(float** _Val) => *_Val;

	internal unsafe static float* ForwardFloatPointer(float* _Arg) => _Arg;

	internal unsafe static float* UnfancyFloatPointer(float* _Val) => _Val;

	internal unsafe static void AssignFloatAt(std.FloatConstIterator* allocator, float* _Ptr, float* _Args) => *_Ptr = *_Args;

	internal unsafe static void* FloatPointerToVoid(float* _It) => (void*)_It;

	internal unsafe static std.FloatConstIterator* IdentityFloatAllocator(std.FloatConstIterator* _Arg) => _Arg;

	internal unsafe static int* GetIntPointerAt(int** _Val) => *_Val;

	internal unsafe static int* ForwardIntPointer(int* _Arg) => _Arg;

	internal unsafe static int* UnfancyIntPointer(int* _Val) => _Val;

	internal unsafe static void AssignIntAt(std.IntConstIterator* allocator, int* _Ptr, int* _Args) => *_Ptr = *_Args;

	internal unsafe static void* IntPointerToVoid(int* _It) => (void*)_It;

	internal unsafe static std.IntConstIterator* IdentityIntAllocator(std.IntConstIterator* _Arg) => _Arg;

	internal unsafe static uint* GetUIntPointerAt(uint** _Val) => *_Val;

	internal unsafe static uint* ForwardUIntPointer(uint* _Arg) => _Arg;

	internal unsafe static std.UIntConstIterator* IdentityUIntAllocator(std.UIntConstIterator* _Arg) => _Arg;

	internal unsafe static double* UnwrapDoubleIterator(double** _It) => *_It;

	internal unsafe static float* UnwrapFloatIterator(float** _It) => *_It;

	/// <summary>
	/// Applies the uint limit check from AllocateUInts before multiplying, so 10 gives 40, and any
	/// count within the limit yields a product that fits in a ulong.
	/// </summary>
	internal static ulong ByteSizeForUInts(ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			csp();
		}
		return _Count * 4;
	}

	internal unsafe static int* UnwrapIntIterator(int** _It) => *_It;

	internal unsafe static void ResetIvState(std.iv* state) { }

	internal unsafe static void ResetIwState(std.iw* state) { }

	internal unsafe static void ResetIxState(std.ix* state) { }

	internal unsafe static void ResetIyState(std.iy* state) { }

	/// <summary>
	/// Like the other Copy helpers, this passes the buffer reinterpreted as allocator;
	/// CopyUIntsAlloc below makes the same ecj call whatever its tag holds.
	/// </summary>
	internal unsafe static void CopyUInts(std.UIntBuffer* vector, uint* _First, uint* _Last, uint* _Dest) => ecj(_First, _Last, _Dest, (std.UIntConstIterator*)vector);

	internal unsafe static void CopyUIntsAlloc(std.UIntBuffer* vector, uint* _First, uint* _Last, uint* _Dest, std.AllocatorTag tag) => ecj(_First, _Last, _Dest, (std.UIntConstIterator*)vector);

	/// <summary>
	/// These variants call ecl, ecm and ecn instead of eam, eai and eaf, and return the pointer
	/// that those calls give back.
	/// </summary>
	internal unsafe static int* CopyIntsChecked(std.IntBuffer* vector, int* _First, int* _Last, int* _Dest) => ecl(_First, _Last, _Dest, (std.IntConstIterator*)vector);

	internal unsafe static float* CopyFloatsChecked(std.FloatBuffer* vector, float* _First, float* _Last, float* _Dest) => ecm(_First, _Last, _Dest, (std.FloatConstIterator*)vector);

	internal unsafe static double* CopyDoublesChecked(std.DoubleBuffer* vector, double* _First, double* _Last, double* _Dest) => ecn(_First, _Last, _Dest, (std.DoubleConstIterator*)vector);

	internal unsafe static std.DoubleIteratorResult* ForwardIteratorResult(std.DoubleIteratorResult* _Arg) => _Arg;

	internal unsafe static double* PassDoublePointer(double* _Arg) => _Arg;

	internal unsafe static float* PassFloatPointer(float* _Arg) => _Arg;

	internal unsafe static int* PassIntPointer(int* _Arg) => _Arg;

	internal unsafe static uint* PassUIntPointer(uint* _Ptr) => _Ptr;

	internal unsafe static uint* UnwrapUIntIterator(uint** _It) => *_It;

	internal unsafe static uint* ForwardUIntArg(uint* _Arg) => _Arg;

	internal unsafe static void AssignUInt(std.UIntConstIterator* allocator, uint* _Ptr, uint* _Args) => *_Ptr = *_Args;

	internal unsafe static void* UIntPointerToVoid(uint* _It) => (void*)_It;

	internal unsafe static uint* IdentityUIntArg(uint* _Arg) => _Arg;

	internal unsafe static void AssignUIntAt(std.UIntConstIterator* allocator, uint* _Ptr, uint* _Args) => *_Ptr = *_Args;

	internal unsafe static int* ForwardIntValue(int* _Arg) => _Arg;

	internal unsafe static void AssignIntValue(std.IntConstIterator* allocator, int* _Ptr, int* _Args) => *_Ptr = *_Args;

	internal unsafe static float* ForwardFloatValue(float* _Arg) => _Arg;

	internal unsafe static void AssignFloatValue(std.FloatConstIterator* allocator, float* _Ptr, float* _Args) => *_Ptr = *_Args;

	internal unsafe static double* ForwardDoubleValue(double* _Arg) => _Arg;

	internal unsafe static void AssignDoubleValue(std.DoubleConstIterator* allocator, double* _Ptr, double* _Args) => *_Ptr = *_Args;

	/// <summary>
	/// Placement form: returns _Where unchanged and allocates nothing. Size and the tag type only
	/// pick the overload, and the many PlacementNew overloads below differ just in their tag type.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong size, void* _Where, z.__clr_placement_new_t tag) => _Where;

	/// <summary>
	/// Builds a Compute.VListInt, adds the value 1 and lets the list go once the call returns.
	/// </summary>
	internal static void Test3()
	{
		new Compute.VListInt().Add(1);
	}

	internal unsafe static void* PlacementNew(ulong size, void* _Where, aq.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* DestroyCalculateAlpha(ComputeEngine.CECalculateAlpha* alpha, uint flags)
	{
		eqn(alpha);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)alpha, 1uL);
		}
		return (void*)alpha;
	}

	internal unsafe static void* PlacementNew(ulong size, void* _Where, af.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, ah.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, o.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, l.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, au.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, n.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, e.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, aw.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, at.__clr_placement_new_t tag) => _Where;

	internal unsafe static void SwapContainerBase(std._Container_base0* container, std._Container_base0* other) { }

	/// <summary>
	/// Stores the byte and returns true only when fgetc yields a character. A result of -1 (EOF, at
	/// end of file or on error) leaves *_Byte untouched and returns false, and U1 marshalling
	/// returns the bool as one byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryReadByte(sbyte* _Byte, _iobuf* _File)
	{
		int result = fgetc(_File);
		if (result == -1)
		{
			return false;
		}
		*_Byte = (sbyte)result;
		return true;
	}

	/// <summary>
	/// fputc returns EOF (-1) on failure and the written character otherwise, so any other value
	/// counts as success.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryWriteByte(sbyte _Byte, _iobuf* _File)
	{
		return fputc(_Byte, _File) != -1;
	}

	/// <summary>
	/// The byte cast maps a negative sbyte into 0 to 255 before ungetc, so a stored -1 is pushed
	/// back as 255 and is not mistaken for EOF; ungetc's EOF result means the push-back failed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryUnreadByte(sbyte* _Byte, _iobuf* _File)
	{
		return ungetc((byte)(*_Byte), _File) != -1;
	}

	/// <summary>
	/// Counts sections by adding sectionSize until the total reaches the needed bytes, which gives
	/// the ceiling of needed / sectionSize with a minimum of 1. For example, 4 bytes per value, 3
	/// signals and place 1000 need 12000 bytes; with 4096-byte sections the totals run 4096, 8192,
	/// 12288, so the result is 3. When needed is at most one section, including zero or negative,
	/// the result is 1.
	/// </summary>
	internal static int CalcNeedSegmetSectionCount(int signalCount, int place)
	{
		int bytesPerValue = eqg();
		int sectionSize = ess();
		int needed = bytesPerValue * signalCount * place;
		int count = 1;
		if (sectionSize < needed)
		{
			int total = sectionSize;
			do
			{
				count++;
				total += sectionSize;
			}
			while (total < needed);
		}
		return count;
	}

	/// <summary>
	/// Keeps only the low 8 bits, so 300 becomes 44 and 255 becomes -1.
	/// </summary>
	internal unsafe static sbyte ToSByte(int* _Meta) => (sbyte)(*_Meta);

	internal unsafe static void NoOpPa(std.pa* facet) { }

	internal unsafe static void NoOpPe(std.pe* facet) { }

	internal unsafe static std.pg* CastNmToPg(std.nm* source) => (std.pg*)source;

	internal unsafe static std.pg* ConvertNmToPg(std.nm* source) => (std.pg*)source;

	internal unsafe static void NoOpBxty(std.pe._Bxty* buffer) { }

	internal unsafe static std.pg* SelectFirstPg(std.pg* first, std.pg* _Al) => first;

	/// <summary>
	/// -1 is the no-position marker that GetPositionOrZero turns into 0.
	/// </summary>
	internal static int GetNoPosition() => -1;

	/// <summary>
	/// Only -1 is mapped to 0; every other value, including other negatives such as -2, is returned
	/// as is.
	/// </summary>
	internal unsafe static int GetPositionOrZero(int* _Meta)
	{
		int num = *_Meta;
		int result;
		if (num == -1)
		{
			result = 0;
		}
		else
		{
			result = num;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreIntsEqual(int* _Left, int* _Right) => *_Left == *_Right;

	/// <summary>
	/// Casting through byte makes negative characters come out as 128 to 255, so -1 gives 255
	/// rather than a negative int.
	/// </summary>
	internal unsafe static int ToByteValue(sbyte* _Ch) => (byte)(*_Ch);

	/// <summary>
	/// Returns the pointer to the larger value rather than the value itself; on a tie _Left is
	/// chosen.
	/// </summary>
	internal unsafe static ulong* MaxULongPointer(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if (*_Left >= *_Right)
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal unsafe static std.pg* CastPaToPg(std.pa* source) => (std.pg*)source;

	internal unsafe static std.pg* ConvertPaToPg(std.pa* source) => (std.pg*)source;

	internal unsafe static void SwapNm(std.nm* left, std.nm* _Right) { }

	/// <summary>
	/// 9223372036854775807 equals long.MaxValue, although the return type is ulong.
	/// </summary>
	internal unsafe static ulong MaxSizeUnsigned(std.nm* source) => 9223372036854775807;

	/// <summary>
	/// Uses the same 4096-byte split as the typed allocators but has no count limit, since the
	/// count is already a byte size and is never multiplied; MaxByteCount reports ulong.MaxValue to
	/// match.
	/// </summary>
	internal unsafe static sbyte* AllocateBytes(std.pg* allocator, ulong _Count)
	{
		void* result;
		if (_Count >= 4096uL)
		{
			result = dld(_Count);
		}
		else if (_Count != 0uL)
		{
			result = @new(_Count);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal unsafe static void AssignByte(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;

	/// <summary>
	/// memmove copies correctly even when the two ranges overlap. It returns the destination, and a
	/// count of 0 copies nothing.
	/// </summary>
	internal unsafe static sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		memmove((void*)_First1, (void*)_First2, _Count);
		return _First1;
	}

	internal unsafe static ulong MaxByteCount(std.pg* allocator) => ulong.MaxValue;

	internal unsafe static std.nu* IdentityNu(std.nu* _Val) => _Val;

	internal unsafe static std.pg* IdentityPg(std.pg* _Arg) => _Arg;

	internal unsafe static std.oo* IdentityOo(std.oo* _Val) => _Val;

	internal unsafe static void ResetBytePointer(sbyte** _Obj) { }

	internal unsafe static void AssignBytePointer(sbyte** _Obj, sbyte** _Args) => *_Obj = *_Args;

	internal unsafe static sbyte* IdentityBytePointer(sbyte* _Ptr) => _Ptr;

	internal unsafe static void AssignBytePointerAt(sbyte** _Obj, sbyte** _Args) => *_Obj = *_Args;

	internal unsafe static std.pe* PassPe(std.pe* _Val) => _Val;

	internal unsafe static std.pe* ForwardPe(std.pe* _Val) => _Val;

	internal static ulong IdentityCount(ulong _Count) => _Count;

	/// <summary>
	/// Takes the facet pointer out of the holder and leaves the holder null, so the holder no
	/// longer refers to the facet returned to the caller.
	/// </summary>
	internal unsafe static std._Facet_base* ReleaseFacet(std.qg* holder)
	{
		std._Facet_base* facet = *(std._Facet_base**)holder;
		*(std._Facet_base**)holder = null;
		return facet;
	}

	internal unsafe static std.pg* SelfPg(std.pg* source) => source;

	internal unsafe static std.qj* CastQiToQj(std.qi* source) => (std.qj*)source;

	/// <summary>
	/// Zeroes only the first 8 bytes of the buffer and returns it for chaining.
	/// </summary>
	internal unsafe static std.pe._Bxty* ZeroBxty(std.pe._Bxty* buffer)
	{
		*(long*)buffer = 0L;
		return buffer;
	}

	/// <summary>
	/// Writes _Ptr into the holder's first field, overwriting whatever was there, and returns the
	/// holder.
	/// </summary>
	internal unsafe static std.qg* InitFacetHolder(std.qg* holder, std._Facet_base* _Ptr)
	{
		*(std._Facet_base**)holder = _Ptr;
		return holder;
	}

	internal unsafe static std.pg* ForwardPg(std.pg* _Arg) => _Arg;

	internal unsafe static sbyte** IdentityBytePointerPointer(sbyte** _Val) => _Val;

	internal unsafe static void* BytePointerPointerToVoid(sbyte** _It) => (void*)_It;

	internal unsafe static sbyte** ForwardBytePointerPointer(sbyte** _Arg) => _Arg;

	internal unsafe static sbyte** PassBytePointerPointer(sbyte** _Arg) => _Arg;

	/// <summary>
	/// Writes the new pointer into *_Val and returns the value it held before, so the caller
	/// receives the replaced facet.
	/// </summary>
	internal unsafe static std._Facet_base* SwapFacet(std._Facet_base** _Val, void** _New_val)
	{
		std._Facet_base* previous = *_Val;
		*(void**)_Val = *_New_val;
		return previous;
	}

	/// <summary>
	/// Copies the 8-byte pointer from source into holder; source keeps its value, so afterwards
	/// both refer to the same facet.
	/// </summary>
	internal unsafe static std.qi* ConstructFacetFrom(std.qi* holder, std._Zero_then_variadic_args_t tag, std._Facet_base** source)
	{
		*(long*)holder = *(long*)source;
		return holder;
	}

	internal unsafe static std._Facet_base** IdentityFacetPointer(std._Facet_base** _Arg) => _Arg;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, u.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, y.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, p.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, k.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, v.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, ai.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, x.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, aj.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* DestroyPlotData(ComputeEngine.CEPlotData* plotData, uint flags)
	{
		ete(plotData);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)plotData, 48uL);
		}
		return (void*)plotData;
	}

	/// <summary>
	/// The vector's first 8 bytes hold the start of its pointer array; adding _Pos steps whole
	/// pointers, so _Pos 2 lands 16 bytes in. Nothing checks _Pos against the size.
	/// </summary>
	internal unsafe static ComputeEngine.CEPlotData** GetPlotDataSlot(std.uq* vector, ulong _Pos) => *(ComputeEngine.CEPlotData***)vector + _Pos;

	internal unsafe static void ClearPlotDataVector(std.uq* vector) => eij(vector);

	internal unsafe static std.vk* PlotDataAllocator(std.uq* vector) => (std.vk*)vector;

	internal unsafe static void FreePlotDataRange(std.uq* vector, ComputeEngine.CEPlotData** _First, ComputeEngine.CEPlotData** _Last) { }

	internal unsafe static std.vk* ToPlotDataAllocator(std.vl* source) => (std.vk*)source;

	internal unsafe static void DestroyPlotDataRange(ComputeEngine.CEPlotData** _First, ComputeEngine.CEPlotData** _Last, std.vk* _Al) { }

	internal unsafe static std.vk* IdentityPlotDataAllocator(std.vk* allocator) => allocator;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, ab.__clr_placement_new_t tag) => _Where;

	/// <summary>
	/// Same indexing as GetPlotDataSlot over the gate-info pointer array.
	/// </summary>
	internal unsafe static ComputeEngine.CEPlotData_GateInfo** GetGateInfoSlot(std.ub* vector, ulong _Pos) => *(ComputeEngine.CEPlotData_GateInfo***)vector + _Pos;

	/// <summary>
	/// Copies the vector's start pointer, its first 8 bytes, into result, giving an iterator at
	/// element 0.
	/// </summary>
	internal unsafe static std.vy* CopyGateInfoIterator(std.ub* vector, std.vy* result)
	{
		*(long*)result = *(long*)vector;
		return result;
	}

	/// <summary>
	/// Only the element pointer is stored; the container argument is not kept in the iterator.
	/// </summary>
	internal unsafe static std.vy* MakeGateInfoIterator(std.vy* iterator, ComputeEngine.CEPlotData_GateInfo** _Ptr, std._Container_base0* container)
	{
		*(ComputeEngine.CEPlotData_GateInfo***)iterator = _Ptr;
		return iterator;
	}

	/// <summary>
	/// _Off counts elements, and each slot is an 8-byte pointer, so _Off -2 moves back 16 bytes.
	/// The iterator is changed in place and returned.
	/// </summary>
	internal unsafe static std.vy* OffsetGateInfoIterator(std.vy* iterator, long _Off)
	{
		*(long*)iterator = *(long*)iterator + _Off * 8L;
		return iterator;
	}

	internal unsafe static std.vx* MakeGateInfoRange(std.vx* iterator, ComputeEngine.CEPlotData_GateInfo** _Parg, std._Container_base0* _Pvector)
	{
		*(ComputeEngine.CEPlotData_GateInfo***)iterator = _Parg;
		return iterator;
	}

	internal unsafe static std.uc* GateInfoAllocator(std.ub* vector) => (std.uc*)vector;

	internal unsafe static void FreeGateInfoRange(std.ub* vector, ComputeEngine.CEPlotData_GateInfo** _First, ComputeEngine.CEPlotData_GateInfo** _Last) { }

	/// <summary>
	/// Same in-place 8-byte stepping as OffsetGateInfoIterator, applied to the range iterator type.
	/// </summary>
	internal unsafe static std.vx* OffsetGateInfoRange(std.vx* iterator, long _Off)
	{
		*(long*)iterator = *(long*)iterator + _Off * 8L;
		return iterator;
	}

	internal unsafe static std.uc* GateInfoAllocatorOf(std.ud* source) => (std.uc*)source;

	internal unsafe static void SkipGateInfoRange(std.vx* iterator, long _Off) { }

	internal unsafe static std.uo* IdentityUo(std.uo* _Val) => _Val;

	internal unsafe static ComputeEngine.CEPlotData_GateInfo** IdentityGateInfoPointer(ComputeEngine.CEPlotData_GateInfo** _Ptr) => _Ptr;

	internal unsafe static void ReleaseGateInfoPointer(std.uc* allocator, ComputeEngine.CEPlotData_GateInfo** _Ptr) { }

	internal unsafe static ComputeEngine.CEPlotData_GateInfo** GetGateInfoPointerAt(ComputeEngine.CEPlotData_GateInfo*** _Val) => *_Val;

	internal unsafe static ComputeEngine.CEPlotData_GateInfo** IdentityGateInfoArg(ComputeEngine.CEPlotData_GateInfo** _Arg) => _Arg;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, w.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, f.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, q.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, ao.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, g.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, av.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* DestroyMatrix(ComputeEngine.CEMatrix* matrix, uint flags)
	{
		eug(matrix);
		if ((flags & 1u) != 0u)
		{
			@delete((void*)matrix, 16uL);
		}
		return (void*)matrix;
	}

	internal unsafe static void @delete(void* memory, void* _Where, am.__clr_placement_new_t tag) { }

	internal unsafe static void* PlacementNew(ulong size, void* _Where, am.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, al.__clr_placement_new_t tag) => _Where;

	internal unsafe static void* PlacementNew(ulong size, void* _Where, h.__clr_placement_new_t tag) => _Where;

	/// <summary>
	/// ejn receives the address of the slot that holds the CEPlotData pointer, not the object
	/// itself; AddGateInfo passes its gate-info slot to ejq the same way.
	/// </summary>
	internal unsafe static void AddPlotData(std.uq* vector, ComputeEngine.CEPlotData** _Val) => ejn(vector, _Val);

	internal unsafe static void AddGateInfo(std.ub* vector, ComputeEngine.CEPlotData_GateInfo** _Val) => ejq(vector, _Val);

	internal unsafe static void ClearPlotDataRange(std.uq* vector, ComputeEngine.CEPlotData** _First, ComputeEngine.CEPlotData** _Last) { }

	internal unsafe static void ClearGateInfoRange(std.ub* vector, ComputeEngine.CEPlotData_GateInfo** _First, ComputeEngine.CEPlotData_GateInfo** _Last) { }
}
