/*
 * Provides low-level helpers over raw native memory, reading fields at fixed byte offsets and
 * treating every pointer as 4 bytes wide. A growable pointer vector, laid out as begin, end and
 * capacity-end pointers followed by its allocator, backs the port-map action queue; the helpers
 * size it, grow it, append to it, iterate over it and free it. Around it sit a locked message
 * queue, accessors and a copier for port-map action records, two-event handshakes on thread
 * message items, pass-through accessors for a TCP instance's socket, and small global getters.
 * Callers must pass valid, correctly typed pointers, because nothing here checks layout or null.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Copies the message-pointer range [_First, _Last) into uninitialised storage at _Dest and
    /// returns one past the last slot written. It gets a tag and a null iterator, then hands the
    /// work to CopyMessagePointerRange, which moves the bytes with memmove.
    /// </summary>
    internal static unsafe ThreadSingleMessageKeepLast** UninitializedCopyKeepLastPointers(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, ThreadSingleMessageKeepLast** _Dest, NativeStandard.KeepLastAllocator* _Al)
    {
        ThreadSingleMessageKeepLast** result;
        NativeStandard._Scalar_ptr_iterator_tag tag = SelectMessageCopyTag(_First, _Dest);
        result = CopyMessagePointerRange(_First, _Last, _Dest, _Al, MakeNullMessageIterator(_First), tag);
        return result;
    }

    /// <summary>
    /// Returns null whatever iterator is passed in; the argument only fixes the pointer type that
    /// the copy overload receives.
    /// </summary>
    internal static unsafe ThreadSingleMessageKeepLast** MakeNullMessageIterator(ThreadSingleMessageKeepLast** iterator)
    {
        ThreadSingleMessageKeepLast** result = null;
        return result;
    }

    /// <summary>
    /// Has no body because the range holds raw pointers, which have no destructor to run, so
    /// "destroying" them needs no work.
    /// </summary>
    internal static unsafe void DestroyKeepLastPointerRange(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, NativeStandard.KeepLastAllocator* _Al, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Gets the element count from the byte distance shifted right by 2, copies count*4 bytes with
    /// memmove, and returns _Dest advanced by the bytes copied. For example, a 12-byte range gives
    /// count 3, copies 12 bytes and returns _Dest+3; an empty range copies nothing and returns
    /// _Dest. Because memmove is used, the source and destination may overlap.
    /// </summary>
    internal static unsafe uint* CopyUIntRange(uint* _First, uint* _Last, uint* _Dest, NativeStandard.UintAllocator* allocator, uint* nullIterator, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        uint* result = (uint*)((nint)memmove(_Dest, _First, count * 4u) + (int)(count * 4u));
        return result;
    }

    /// <summary>
    /// Writes *_Val into each of the _Count slots starting at _Dest. A count of 0 writes nothing.
    /// *_Val is read again on every pass rather than once.
    /// </summary>
    internal static unsafe void FillItemPointers(ThreadMessageItem** _Dest, uint _Count, ThreadMessageItem** _Val)
    {
        while (0u < _Count)
        {
            *_Dest = *_Val;
            _Count = _Count - 1u;
            _Dest = _Dest + 1;
        }
    }

    /// <summary>
    /// Does the same job as FillItemPointers for DxElement pointers: _Count copies of *_Val go out
    /// from _Dest, and nothing happens when the count is 0.
    /// </summary>
    internal static unsafe void FillItemHandles(DxElement** _Dest, uint _Count, DxElement** _Val)
    {
        while (0u < _Count)
        {
            *_Dest = *_Val;
            _Count = _Count - 1u;
            _Dest = _Dest + 1;
        }
    }

    /// <summary>
    /// Stores the uint at _Val into _Count consecutive uints from _Dest; for example, _Count 3 and
    /// *_Val 7 writes 7, 7, 7.
    /// </summary>
    internal static unsafe void FillUInts(uint* _Dest, uint _Count, uint* _Val)
    {
        while (0u < _Count)
        {
            *_Dest = *_Val;
            _Count = _Count - 1u;
            _Dest = _Dest + 1;
        }
    }

    /// <summary>
    /// Copies the pointer range with memmove in the same way as CopyUIntRange, using a 4-byte
    /// element size, and returns the destination end. The allocator, null-iterator and tag
    /// arguments play no part in the result.
    /// </summary>
    internal static unsafe ThreadMessageItem** CopyItemPointerRange(ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Dest, NativeStandard.ItemPointerAllocator* allocator, ThreadMessageItem** nullIterator, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        ThreadMessageItem** result = (ThreadMessageItem**)((nint)memmove(_Dest, _First, count * 4u) + (int)(count * 4u));
        return result;
    }

    /// <summary>
    /// Relocates a run of DxElement pointers with memmove: the element count is
    /// (_Last-_First)&gt;&gt;2, and the result is _Dest plus count*4 bytes.
    /// </summary>
    internal static unsafe DxElement** CopyItemHandleRange(DxElement** _First, DxElement** _Last, DxElement** _Dest, NativeStandard.DxAllocator* allocator, DxElement** nullIterator, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        DxElement** result = (DxElement**)((nint)memmove(_Dest, _First, count * 4u) + (int)(count * 4u));
        return result;
    }

    /// <summary>
    /// Forms the final step of UninitializedCopyKeepLastPointers. It does a byte-wise memmove of
    /// count*4 bytes and returns the address just past the copied block.
    /// </summary>
    internal static unsafe ThreadSingleMessageKeepLast** CopyMessagePointerRange(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, ThreadSingleMessageKeepLast** _Dest, NativeStandard.KeepLastAllocator* allocator, ThreadSingleMessageKeepLast** nullIterator, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        ThreadSingleMessageKeepLast** result = (ThreadSingleMessageKeepLast**)((nint)memmove(_Dest, _First, count * 4u) + (int)(count * 4u));
        return result;
    }

    /// <summary>
    /// Assigns the pointer held in *_Val to each of _Count slots in turn; it returns at once when
    /// _Count is 0.
    /// </summary>
    internal static unsafe void FillMessagePointers(ThreadSingleMessageKeepLast** _Dest, uint _Count, ThreadSingleMessageKeepLast** _Val)
    {
        while (0u < _Count)
        {
            *_Dest = *_Val;
            _Count = _Count - 1u;
            _Dest = _Dest + 1;
        }
    }

    /// <summary>
    /// Holds the queue's critical section, at offset 4, for the whole drain, so no other locked
    /// caller can add or count messages halfway through. It keeps removing index 0 until the
    /// pointer vector at offset 28 reports size 0.
    /// </summary>
    internal static unsafe void DrainQueue(SyncMessageQueue* queue)
    {
        // The lock must be taken before the size is read, or the loop test and the removal could
        // see different contents.
        LockSection((CriticalSection*)((nint)queue + 4));
        while (GetSize((NativeStandard.PointerVector2*)((nint)queue + 28)) > 0u)
        {
            RemoveQueueMessage(queue, 0u);
        }
        UnlockSection((CriticalSection*)((nint)queue + 4));
    }

    /// <summary>
    /// Reads the vector size at offset 28 while holding the lock at offset 4, so the count matches
    /// one consistent state. It may already be stale by the time the caller uses it.
    /// </summary>
    internal static unsafe uint GetQueueCount(SyncMessageQueue* queue)
    {
        uint count;
        LockSection((CriticalSection*)((nint)queue + 4));
        count = GetSize((NativeStandard.PointerVector2*)((nint)queue + 28));
        UnlockSection((CriticalSection*)((nint)queue + 4));
        uint result = count;
        return result;
    }

    /// <summary>
    /// Copies a port-map action field by field, at the same offsets the Get* accessors below read.
    /// These are an int at 4; packets at 8, 164, 312 and 464; ints at 156 and 160; and a byte at
    /// 460. Packets go through AssignPacket rather than a raw copy. It returns target so that calls
    /// can be chained.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction* CopyPortMapAction(UpnpNatPortMapAction* target, UpnpNatPortMapAction* source)
    {
        // As shown, AssignPortMap only returns target, so this call writes nothing into the base
        // part at offset 0.
        AssignPortMap((UpnpNatPortMap*)target, (UpnpNatPortMap*)source);
        *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
        AssignPacket((Packet*)((nint)target + 8), (Packet*)((nint)source + 8));
        *(int*)((nint)target + 156) = *(int*)((nint)source + 156);
        *(int*)((nint)target + 160) = *(int*)((nint)source + 160);
        AssignPacket((Packet*)((nint)target + 164), (Packet*)((nint)source + 164));
        AssignPacket((Packet*)((nint)target + 312), (Packet*)((nint)source + 312));
        *(byte*)((nint)target + 460) = *(byte*)((nint)source + 460);
        AssignPacket((Packet*)((nint)target + 464), (Packet*)((nint)source + 464));
        UpnpNatPortMapAction* result = target;
        return result;
    }

    /// <summary>
    /// Returns target without reading or writing either object.
    /// </summary>
    internal static unsafe UpnpNatPortMap* AssignPortMap(UpnpNatPortMap* target, UpnpNatPortMap* source)
    {
        UpnpNatPortMap* result = target;
        return result;
    }

    /// <summary>
    /// Writes 0 to the byte flag at offset 44; IsQueueFlagClear then reports true.
    /// </summary>
    internal static unsafe void ClearQueueFlag(SyncMessageQueue* queue)
    {
        *(sbyte*)((nint)queue + 44) = 0;
    }

    /// <summary>
    /// Returns true exactly when the byte at offset 44 of the queue is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsQueueFlagClear(SyncMessageQueue* queue)
    {
        int flag;
        if (*(byte*)((nint)queue + 44) == 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Builds a begin iterator: the vector's first word is the begin pointer, and the vector itself
    /// is registered as the owning container.
    /// </summary>
    internal static unsafe NativeStandard.VectorIterator* InitBeginIterator(NativeStandard.PointerVector2* vector, NativeStandard.VectorIterator* iterator)
    {
        InitIteratorAt(iterator, *(UpnpNatPortMapAction***)vector, (NativeStandard._Container_base0*)vector);
        NativeStandard.VectorIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Size is (end - begin) &gt;&gt; 2, read from offsets 4 and 0. For example, begin 0x1000 and
    /// end 0x1010 give 4 elements. An empty or never-allocated vector (both pointers 0) gives 0.
    /// </summary>
    internal static unsafe uint GetSize(NativeStandard.PointerVector2* vector)
    {
        uint size = (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
        return size;
    }

    /// <summary>
    /// Returns the address of element _Pos as begin + _Pos, without any range check; the caller
    /// must keep _Pos below GetSize.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** GetElementAt(NativeStandard.PointerVector2* vector, uint _Pos)
    {
        UpnpNatPortMapAction** element = *(UpnpNatPortMapAction***)vector + _Pos;
        return element;
    }

    /// <summary>
    /// Computes the same begin + _Pos address as GetElementAt, again with no bounds check.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** GetElementPtrAt(NativeStandard.PointerVector2* vector, uint _Pos)
    {
        UpnpNatPortMapAction** element = *(UpnpNatPortMapAction***)vector + _Pos;
        return element;
    }

    /// <summary>
    /// Appends one element at the end pointer (offset 4), growing first when end equals
    /// capacity-end (offset 8).
    /// </summary>
    internal static unsafe void AppendElement(NativeStandard.PointerVector2* vector, UpnpNatPortMapAction** _Val)
    {
        // The value may point inside this vector's own buffer. Growing can reallocate and free
        // that buffer, so its index is saved first and the source is re-read as begin + index
        // afterwards. For example, appending element 2 of a full vector copies from the new
        // buffer's slot 2, not from the old address.
        if (IsPointerInRange(vector, IdentityPointer(_Val)))
        {
            uint index = (uint)(int)((nint)IdentityPointer(_Val) - *(int*)vector >> 2);
            if (*(int*)((nint)vector + 4) == *(int*)((nint)vector + 8))
            {
                // Grows by one element through ReserveElements, which may move the whole buffer;
                // that is why index was computed beforehand.
                ReserveElements(vector, 1u);
            }
            NoOpPortMaps(vector, *(UpnpNatPortMapAction***)((nint)vector + 4), *(UpnpNatPortMapAction***)((nint)vector + 4));
            ConstructCopyAt((NativeStandard.VectorAllocator2*)((nint)vector + 12), *(UpnpNatPortMapAction***)((nint)vector + 4), *(UpnpNatPortMapAction***)vector + index);
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
        else
        {
            // For a value from outside the buffer, reallocation cannot move the source, so it is
            // move-constructed straight from _Val.
            if (*(int*)((nint)vector + 4) == *(int*)((nint)vector + 8))
            {
                ReserveElements(vector, 1u);
            }
            NoOpPortMaps(vector, *(UpnpNatPortMapAction***)((nint)vector + 4), *(UpnpNatPortMapAction***)((nint)vector + 4));
            ConstructMoveAt((NativeStandard.VectorAllocator2*)((nint)vector + 12), *(UpnpNatPortMapAction***)((nint)vector + 4), _Val);
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
    }

    /// <summary>
    /// Same as InitBeginIterator but yields the base iterator type; it points at begin and is tied
    /// to this vector.
    /// </summary>
    internal static unsafe NativeStandard.IteratorBase* InitBeginIteratorBase(NativeStandard.PointerVector2* vector, NativeStandard.IteratorBase* iterator)
    {
        InitIteratorBase(iterator, *(UpnpNatPortMapAction***)vector, (NativeStandard._Container_base0*)vector);
        NativeStandard.IteratorBase* result = iterator;
        return result;
    }

    /// <summary>
    /// Makes an iterator at the end pointer (offset 4), one past the last element, tied to this
    /// vector.
    /// </summary>
    internal static unsafe NativeStandard.IteratorBase* GetEndIteratorBase(NativeStandard.PointerVector2* vector, NativeStandard.IteratorBase* iterator)
    {
        InitIteratorBase(iterator, *(UpnpNatPortMapAction***)((nint)vector + 4), (NativeStandard._Container_base0*)vector);
        NativeStandard.IteratorBase* result = iterator;
        return result;
    }

    /// <summary>
    /// Passes the allocator at offset 12 along so the element range is destroyed through it.
    /// </summary>
    internal static unsafe void DestroyRange(NativeStandard.PointerVector2* vector, UpnpNatPortMapAction** _First, UpnpNatPortMapAction** _Last)
    {
        DestroyElementRange(_First, _Last, (NativeStandard.VectorAllocator2*)((nint)vector + 12));
    }

    /// <summary>
    /// True when begin &lt;= _Ptr &lt; end, compared as unsigned addresses. A pointer equal to end
    /// counts as outside, and for an empty vector nothing is inside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPointerInRange(NativeStandard.PointerVector2* vector, UpnpNatPortMapAction** _Ptr)
    {
        int inside;
        if (!((nuint)(nint)_Ptr >= (uint)(*(int*)((nint)vector + 4))) && !((uint)(*(int*)vector) > (nuint)(nint)_Ptr))
        {
            inside = 1;
        }
        else
        {
            inside = 0;
        }
        bool result = inside != 0;
        return result;
    }

    /// <summary>
    /// Makes room for _Count more elements. The check is written as max - _Count &lt; size rather
    /// than size + _Count &gt; max, so the sum cannot wrap around. For example, with max
    /// 1073741823, size 1073741822 and _Count 2, it reports a length error instead of growing.
    /// </summary>
    internal static unsafe void ReserveElements(NativeStandard.PointerVector2* vector, uint _Count)
    {
        uint size = GetSize(vector);
        if (GetMaxSize(vector) - _Count < size)
        {
            ReportLengthError(vector);
        }
        else
        {
            size = size + _Count;
            // Reallocates only when the needed size exceeds the current capacity, and then to the
            // amount CalculateGrowth chooses, not to the bare requirement.
            if (size > GetCapacity(vector))
            {
                ReallocateVector(vector, CalculateGrowth(vector, size));
            }
        }
    }

    /// <summary>
    /// Releases everything only when a buffer exists (begin non-zero): outstanding iterators are
    /// orphaned, elements destroyed, and the buffer freed with its capacity count. All three
    /// pointers are then zeroed in every case, leaving an empty vector that can be reused.
    /// </summary>
    internal static unsafe void ClearAndFree(NativeStandard.PointerVector2* vector)
    {
        if (*(int*)vector != 0)
        {
            // Iterators are orphaned before the buffer goes away, so none of them is left tied to
            // memory that is about to be freed.
            OrphanAllIterators((NativeStandard._Container_base0*)vector);
            DestroyRange(vector, *(UpnpNatPortMapAction***)vector, *(UpnpNatPortMapAction***)((nint)vector + 4));
            DeallocateBuffer((NativeStandard.VectorAllocator2*)((nint)vector + 12), *(UpnpNatPortMapAction***)vector, (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Empty hook, called in AppendElement with the end pointer for both bounds just before an
    /// element is constructed there.
    /// </summary>
    internal static unsafe void NoOpPortMaps(NativeStandard.PointerVector2* vector, UpnpNatPortMapAction** first, UpnpNatPortMapAction** last)
    {
    }

    /// <summary>
    /// Takes the allocator through GetAllocatorFrom and starts begin, end and capacity-end at 0, so
    /// the vector begins empty with no buffer allocated.
    /// </summary>
    internal static unsafe NativeStandard.VectorRoot* InitVectorWithAllocator(NativeStandard.VectorRoot* vector, NativeStandard.VectorAllocator2* _Al)
    {
        GetAllocatorFrom((NativeStandard.VectorAllocator2*)((nint)vector + 12), _Al);
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    /// <summary>
    /// Empty body; the buffer is released by ClearAndFree, not here.
    /// </summary>
    internal static unsafe void DestroyVector(NativeStandard.VectorRoot* vector)
    {
    }

    /// <summary>
    /// Returns the allocator pointer it is given.
    /// </summary>
    internal static unsafe NativeStandard.VectorAllocator2* GetAllocator(NativeStandard.VectorAllocator2* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns allocator and leaves it unchanged; source is not read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStandard.VectorAllocator2* GetAllocatorFrom(NativeStandard.VectorAllocator2* allocator, NativeStandard.VectorAllocator2* source)
    {
        return allocator;
    }

    /// <summary>
    /// Initialises the iterator through its base part, setting its position to _Parg and its owner
    /// to _Pvector.
    /// </summary>
    internal static unsafe NativeStandard.VectorIterator* InitIteratorAt(NativeStandard.VectorIterator* iterator, UpnpNatPortMapAction** _Parg, NativeStandard._Container_base0* _Pvector)
    {
        InitIteratorBase((NativeStandard.IteratorBase*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Moves the iterator by _Off elements through OffsetIteratorBase and returns the same
    /// iterator, changed in place.
    /// </summary>
    internal static unsafe NativeStandard.VectorIterator* AdvanceIterator(NativeStandard.VectorIterator* iterator, int _Off)
    {
        OffsetIteratorBase((NativeStandard.IteratorBase*)iterator, _Off);
        NativeStandard.VectorIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Reads the current position, stored as the iterator's first word.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** GetIteratorPointer(NativeStandard.IteratorBase* iterator)
    {
        UpnpNatPortMapAction** pointer = *(UpnpNatPortMapAction***)iterator;
        return pointer;
    }

    /// <summary>
    /// Capacity is (capacity-end - begin) &gt;&gt; 2. For example, begin 0x1000 and capacity-end
    /// 0x1020 give 8 slots.
    /// </summary>
    internal static unsafe uint GetCapacity(NativeStandard.PointerVector2* vector)
    {
        uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
        return capacity;
    }

    /// <summary>
    /// Takes the allocator's element limit as the vector's maximum size.
    /// </summary>
    internal static unsafe uint GetMaxSize(NativeStandard.PointerVector2* vector)
    {
        uint maxSize = GetMaxAllocationSize((NativeStandard.VectorAllocator2*)((nint)vector + 12));
        return maxSize;
    }

    /// <summary>
    /// Grows by half the current capacity, falls back to the requested count when that is larger,
    /// and uses 0 as the grown value when adding half would pass the maximum. For example, capacity
    /// 4 and request 5 gives 6; capacity 0 and request 1 gives 0 and then 1; capacity 1 and request
    /// 2 gives 1 and then 2.
    /// </summary>
    internal static unsafe uint CalculateGrowth(NativeStandard.PointerVector2* vector, uint _Count)
    {
        uint capacity = GetCapacity(vector);
        int grown;
        if (GetMaxSize(vector) - capacity / 2u < capacity)
        {
            grown = 0;
        }
        else
        {
            grown = (int)(capacity + capacity / 2u);
        }
        capacity = (uint)grown;
        if (capacity < _Count)
        {
            capacity = _Count;
        }
        uint result = capacity;
        return result;
    }

    /// <summary>
    /// Frees the buffer with delete; the count argument plays no part in how it is released.
    /// </summary>
    internal static unsafe void DeallocateBuffer(NativeStandard.VectorAllocator2* allocator, UpnpNatPortMapAction** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Stores the position as the iterator's first word, then links the iterator to its container
    /// through AdoptContainer.
    /// </summary>
    internal static unsafe NativeStandard.IteratorBase* InitIteratorBase(NativeStandard.IteratorBase* iterator, UpnpNatPortMapAction** _Parg, NativeStandard._Container_base0* _Pvector)
    {
        *(UpnpNatPortMapAction***)iterator = _Parg;
        AdoptContainer((NativeStandard._Iterator_base0*)iterator, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Adds _Off*4 bytes to the stored position; for example, _Off 3 moves it 12 bytes forward and
    /// _Off -1 moves it 4 bytes back.
    /// </summary>
    internal static unsafe NativeStandard.IteratorBase* OffsetIteratorBase(NativeStandard.IteratorBase* iterator, int _Off)
    {
        *(int*)iterator = *(int*)iterator + _Off * 4;
        NativeStandard.IteratorBase* result = iterator;
        return result;
    }

    /// <summary>
    /// Steps backwards by passing -_Off to OffsetIteratorBase, so RewindIterator(it, 2) moves 8
    /// bytes back.
    /// </summary>
    internal static unsafe NativeStandard.IteratorBase* RewindIterator(NativeStandard.IteratorBase* iterator, int _Off)
    {
        NativeStandard.IteratorBase* result = OffsetIteratorBase(iterator, -_Off);
        return result;
    }

    /// <summary>
    /// Gets room for _Count pointers from AllocatePointerArray; the allocator argument takes no
    /// part.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** AllocateBuffer(NativeStandard.VectorAllocator2* allocator, uint _Count)
    {
        UpnpNatPortMapAction** buffer = AllocatePointerArray(_Count, 0);
        return buffer;
    }

    /// <summary>
    /// Returns 1073741823, the largest element count whose byte size (1073741823 * 4 = 4294967292)
    /// still fits in an unsigned 32-bit value. The fallback to 1 would apply only if that constant
    /// were 0.
    /// </summary>
    internal static unsafe uint GetMaxAllocationSize(NativeStandard.VectorAllocator2* allocator)
    {
        uint maxCount = 1073741823u;
        uint limit;
        if (0u < maxCount)
        {
            limit = maxCount;
        }
        else
        {
            limit = 1u;
        }
        uint result = limit;
        return result;
    }

    /// <summary>
    /// Returns the pointer unchanged; AppendElement uses it wherever it needs the value's real
    /// address.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** IdentityPointer(UpnpNatPortMapAction** _Val)
    {
        UpnpNatPortMapAction** result = _Val;
        return result;
    }

    /// <summary>
    /// Copy-constructs the element at _Pdest from _Src, passing the source through ForwardPointer
    /// first.
    /// </summary>
    internal static unsafe void ConstructCopyAt(NativeStandard.VectorAllocator2* _Alval, UpnpNatPortMapAction** _Pdest, UpnpNatPortMapAction** _Src)
    {
        ConstructCopyElement(_Alval, _Pdest, ForwardPointer(_Src));
    }

    /// <summary>
    /// Move-constructs at _Pdest; the source goes through ForwardPointerMove.
    /// </summary>
    internal static unsafe void ConstructMoveAt(NativeStandard.VectorAllocator2* _Alval, UpnpNatPortMapAction** _Pdest, UpnpNatPortMapAction** _Src)
    {
        ConstructElement(_Alval, _Pdest, ForwardPointerMove(_Src));
    }

    /// <summary>
    /// Gets a tag from SelectCopyTag and copies [_First, _Last) to _Dest with memmove through
    /// CopyRangeToTagged, returning the destination end.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** CopyRangeTo(UpnpNatPortMapAction** _First, UpnpNatPortMapAction** _Last, UpnpNatPortMapAction** _Dest)
    {
        UpnpNatPortMapAction** result;
        NativeStandard._Scalar_ptr_iterator_tag tag = SelectCopyTag(_First, _Dest);
        result = CopyRangeToTagged(_First, _Last, _Dest, tag);
        return result;
    }

    /// <summary>
    /// Chooses a tag and passes the range to DestroyElementRangeTagged, whose body is empty for
    /// these pointer elements.
    /// </summary>
    internal static unsafe void DestroyElementRange(UpnpNatPortMapAction** _First, UpnpNatPortMapAction** _Last, NativeStandard.VectorAllocator2* _Al)
    {
        NativeStandard._Scalar_ptr_iterator_tag tag = SelectCopyTag(_First, _Last);
        DestroyElementRangeTagged(_First, _Last, _Al, tag);
    }

    /// <summary>
    /// Copies into raw storage at _Ptr using the vector's allocator at offset 12, and returns one
    /// past the last slot filled.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** UninitCopyRange(NativeStandard.PointerVector2* vector, UpnpNatPortMapAction** _First, UpnpNatPortMapAction** _Last, UpnpNatPortMapAction** _Ptr)
    {
        UpnpNatPortMapAction** result = UninitCopyRangeWith(_First, _Last, _Ptr, (NativeStandard.VectorAllocator2*)((nint)vector + 12));
        return result;
    }

    /// <summary>
    /// Builds the element at _Ptr from _Val through ConstructPointerAt; the allocator is not used.
    /// </summary>
    internal static unsafe void ConstructElement(NativeStandard.VectorAllocator2* allocator, UpnpNatPortMapAction** _Ptr, UpnpNatPortMapAction** _Val)
    {
        ConstructPointerAt(_Ptr, _Val);
    }

    /// <summary>
    /// Returns its argument as it is.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** ForwardPointer(UpnpNatPortMapAction** _Arg)
    {
        UpnpNatPortMapAction** result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** ForwardPointerMove(UpnpNatPortMapAction** _Arg)
    {
        UpnpNatPortMapAction** result = _Arg;
        return result;
    }

    /// <summary>
    /// Always returns a default tag; the tag only selects which copy or destroy overload runs.
    /// </summary>
    internal static unsafe NativeStandard._Scalar_ptr_iterator_tag SelectCopyTag(UpnpNatPortMapAction** first, UpnpNatPortMapAction** dest)
    {
        NativeStandard._Scalar_ptr_iterator_tag tag = default(NativeStandard._Scalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Works out count as a signed element count, copies count*4 bytes with memmove, and returns
    /// _Dest + count elements. For example, 5 elements return _Dest+5.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** CopyRangeToTagged(UpnpNatPortMapAction** _First, UpnpNatPortMapAction** _Last, UpnpNatPortMapAction** _Dest, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        int count = (int)((nint)_Last - (nint)_First >> 2);
        memmove(_Dest, _First, (uint)(count * 4));
        UpnpNatPortMapAction** result = (UpnpNatPortMapAction**)((nint)_Dest + count * 4);
        return result;
    }

    /// <summary>
    /// Empty because pointer elements need no destruction.
    /// </summary>
    internal static unsafe void DestroyElementRangeTagged(UpnpNatPortMapAction** _First, UpnpNatPortMapAction** _Last, NativeStandard.VectorAllocator2* _Al, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Builds a tag and a null iterator and hands the copy to CopyPointerRange.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** UninitCopyRangeWith(UpnpNatPortMapAction** _First, UpnpNatPortMapAction** _Last, UpnpNatPortMapAction** _Dest, NativeStandard.VectorAllocator2* _Al)
    {
        UpnpNatPortMapAction** result;
        NativeStandard._Scalar_ptr_iterator_tag tag = SelectCopyTag(_First, _Dest);
        result = CopyPointerRange(_First, _Last, _Dest, _Al, NullPortMapIterator(_First), tag);
        return result;
    }

    /// <summary>
    /// Returns null regardless of iterator.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** NullPortMapIterator(UpnpNatPortMapAction** iterator)
    {
        UpnpNatPortMapAction** result = null;
        return result;
    }

    /// <summary>
    /// Uses the same memmove copy as the other Copy*Range helpers: count*4 bytes are moved and
    /// _Dest + count is returned.
    /// </summary>
    internal static unsafe UpnpNatPortMapAction** CopyPointerRange(UpnpNatPortMapAction** _First, UpnpNatPortMapAction** _Last, UpnpNatPortMapAction** _Dest, NativeStandard.VectorAllocator2* allocator, UpnpNatPortMapAction** nullIterator, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        UpnpNatPortMapAction** result = (UpnpNatPortMapAction**)((nint)memmove(_Dest, _First, count * 4u) + (int)(count * 4u));
        return result;
    }

    /// <summary>
    /// Blocks until the first event of the last message, held in the sub-object at offset 8, is
    /// signalled, and then passes on any stored error report. The same sub-object at offset 8 is
    /// read both as a keep-last message holder and as a ThreadSingle.
    /// </summary>
    internal static unsafe void WaitForCommunication(UpnpNatCommunication* communication)
    {
        // The wait comes first, so an error set while waiting is still seen by the check below.
        WaitFirstEvent(GetLastMessage((ThreadSingleMessageKeepLast*)((nint)communication + 8)));
        if (GetErrorReport((ThreadSingle*)((nint)communication + 8)) != null)
        {
            ReportError(GetErrorReport((ThreadSingle*)((nint)communication + 8)));
        }
    }

    /// <summary>
    /// Checks without blocking: it returns true while the last message's first event is still
    /// clear, meaning not yet signalled. Any stored error is reported either way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PollCommunication(UpnpNatCommunication* communication)
    {
        bool result;
        // The state is captured before the error check, so the value returned reflects the moment
        // before ReportError runs.
        bool unset = IsFirstEventUnset(GetLastMessage((ThreadSingleMessageKeepLast*)((nint)communication + 8)));
        if (GetErrorReport((ThreadSingle*)((nint)communication + 8)) != null)
        {
            ReportError(GetErrorReport((ThreadSingle*)((nint)communication + 8)));
        }
        result = unset;
        return result;
    }

    /// <summary>
    /// Takes the last message from the holder at offset 8 and returns it.
    /// </summary>
    internal static unsafe ThreadMessageItem* TakeCommunicationMessage(UpnpNatCommunication* communication)
    {
        ThreadMessageItem* message = TakeLastMessage((ThreadSingleMessageKeepLast*)((nint)communication + 8));
        return message;
    }

    /// <summary>
    /// Returns the error report held at offset 8, which may be null.
    /// </summary>
    internal static unsafe ErrorReport* GetCommunicationError(UpnpNatCommunication* communication)
    {
        ErrorReport* report = GetErrorReport((ThreadSingle*)((nint)communication + 8));
        return report;
    }

    /// <summary>
    /// Asks the ThreadSingle part at offset 8 whether an error report exists.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCommunicationError(UpnpNatCommunication* communication)
    {
        bool result = HasErrorReport((ThreadSingle*)((nint)communication + 8));
        return result;
    }

    /// <summary>
    /// Clears the error report of the ThreadSingle at offset 8.
    /// </summary>
    internal static unsafe void ResetCommunicationError(UpnpNatCommunication* communication)
    {
        ClearErrorReport((ThreadSingle*)((nint)communication + 8));
    }

    /// <summary>
    /// Returns the packet at offset 8, the one CopyPortMapAction copies there; the result does not
    /// depend on portMapID.
    /// </summary>
    internal static unsafe Packet* GetActionExternalIP(UpnpNatPortMapAction* action, uint portMapID)
    {
        Packet* packet = (Packet*)((nint)action + 8);
        return packet;
    }

    /// <summary>
    /// Reads the int at offset 156 of the action.
    /// </summary>
    internal static unsafe int GetActionExternalPort(UpnpNatPortMapAction* action, uint portMapID)
    {
        int value = *(int*)((nint)action + 156);
        return value;
    }

    /// <summary>
    /// Reads the int at offset 160.
    /// </summary>
    internal static unsafe int GetActionInternalPort(UpnpNatPortMapAction* action, uint portMapID)
    {
        int value = *(int*)((nint)action + 160);
        return value;
    }

    /// <summary>
    /// Returns the packet stored at offset 164.
    /// </summary>
    internal static unsafe Packet* GetActionProtocol(UpnpNatPortMapAction* action, uint portMapID)
    {
        Packet* packet = (Packet*)((nint)action + 164);
        return packet;
    }

    /// <summary>
    /// Returns the packet at offset 312.
    /// </summary>
    internal static unsafe Packet* GetActionInternalIP(UpnpNatPortMapAction* action, uint portMapID)
    {
        Packet* packet = (Packet*)((nint)action + 312);
        return packet;
    }

    /// <summary>
    /// True when the byte at offset 460 is non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPortMapEnabled(UpnpNatPortMapAction* action, uint portMapID)
    {
        bool enabled = *(byte*)((nint)action + 460) != 0;
        return enabled;
    }

    /// <summary>
    /// Returns the packet at offset 464, the last field copied by CopyPortMapAction.
    /// </summary>
    internal static unsafe Packet* GetActionDescription(UpnpNatPortMapAction* action, uint portMapID)
    {
        Packet* packet = (Packet*)((nint)action + 464);
        return packet;
    }

    /// <summary>
    /// Copies only the set or clear state of obj into ev; ev keeps its own handle at offset 4.
    /// </summary>
    internal static unsafe ConcurrencyEvent* AssignEvent(ConcurrencyEvent* ev, ConcurrencyEvent* obj)
    {
        SetEventState(ev, IsEventSet(obj));
        ConcurrencyEvent* result = ev;
        return result;
    }

    /// <summary>
    /// Compares only whether the two events are set, so two different events that are both clear
    /// count as equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EventsEqual(ConcurrencyEvent* ev, ConcurrencyEvent* obj)
    {
        int equal;
        if (IsEventSet(ev) == IsEventSet(obj))
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        bool result = equal != 0;
        return result;
    }

    /// <summary>
    /// The negation of EventsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EventsNotEqual(ConcurrencyEvent* ev, ConcurrencyEvent* obj)
    {
        int different;
        if (!EventsEqual(ev, obj))
        {
            different = 1;
        }
        else
        {
            different = 0;
        }
        bool result = different != 0;
        return result;
    }

    /// <summary>
    /// Reads the byte at offset 8 of the event; non-zero means signalled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEventSignaled(ConcurrencyEvent* ev)
    {
        bool signaled = *(byte*)((nint)ev + 8) != 0;
        return signaled;
    }

    /// <summary>
    /// Returns the pointer-sized handle stored at offset 4.
    /// </summary>
    internal static unsafe void* GetEventHandle(ConcurrencyEvent* ev)
    {
        void* handle = *(void**)((nint)ev + 4);
        return handle;
    }

    /// <summary>
    /// Shuts down the part at offset 20 before destroying it as a NetInstance, so teardown works on
    /// a part that has already stopped.
    /// </summary>
    internal static unsafe void CloseTcpInstance(NetInstanceImplementedTCP* instance)
    {
        ShutdownTcpInstance((NetInstanceImplementedTCP*)((nint)instance + 20));
        DestroyNetInstance((NetInstance*)((nint)instance + 20));
    }

    /// <summary>
    /// The socket pointer sits at offset 12 of the TCP instance; every TCP accessor below reads it
    /// and forwards the call, so clientID takes no part in any of them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasTcpPendingBuffer(NetInstanceImplementedTCP* instance)
    {
        bool result = HasPendingBuffer((NetSocket*)*(NetSocketTCP**)((nint)instance + 12));
        return result;
    }

    /// <summary>
    /// Returns whether the socket has a connect handle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTcpListening(NetInstanceImplementedTCP* instance)
    {
        bool result = HasConnectHandle(*(NetSocketTCP**)((nint)instance + 12));
        return result;
    }

    /// <summary>
    /// Reads the outgoing count from the socket's TCP mode.
    /// </summary>
    internal static unsafe uint GetTcpOutgoingCount(NetInstanceImplementedTCP* instance, uint clientID)
    {
        uint result = GetModeOutgoingCount(ReadTcpMode(*(NetSocketTCP**)((nint)instance + 12)));
        return result;
    }

    /// <summary>
    /// Forwards to the socket's receive buffer length.
    /// </summary>
    internal static unsafe uint GetTcpRecvBufferSize(NetInstanceImplementedTCP* instance, uint clientID)
    {
        uint result = GetRecvBufferLength((NetSocket*)*(NetSocketTCP**)((nint)instance + 12));
        return result;
    }

    /// <summary>
    /// Reads the incoming count from the socket's TCP mode.
    /// </summary>
    internal static unsafe uint GetTcpIncomingCount(NetInstanceImplementedTCP* instance, uint clientID)
    {
        uint result = GetModeIncomingCount(ReadTcpMode(*(NetSocketTCP**)((nint)instance + 12)));
        return result;
    }

    /// <summary>
    /// Asks the socket's TCP mode whether the client is active.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTcpClientActive(NetInstanceImplementedTCP* instance, uint clientID)
    {
        bool result = IsModeClientActive(ReadTcpMode(*(NetSocketTCP**)((nint)instance + 12)));
        return result;
    }

    /// <summary>
    /// Passes the new auto-resize setting to the socket's TCP mode.
    /// </summary>
    internal static unsafe void SetTcpAutoResize(NetInstanceImplementedTCP* instance, [MarshalAs(UnmanagedType.U1)] bool newAutoResizeTCP, uint clientID)
    {
        SetModeAutoResize(ReadTcpMode(*(NetSocketTCP**)((nint)instance + 12)), newAutoResizeTCP);
    }

    /// <summary>
    /// Returns the socket's local address pointer.
    /// </summary>
    internal static unsafe NetAddress* GetTcpLocalAddress(NetInstanceImplementedTCP* instance)
    {
        NetAddress* address = GetSocketLocalAddress(*(NetSocketTCP**)((nint)instance + 12));
        return address;
    }

    /// <summary>
    /// Returns the address recorded on the socket, read through its NetSocketSimple view.
    /// </summary>
    internal static unsafe NetAddress* GetTcpRemoteAddress(NetInstanceImplementedTCP* instance, uint clientID)
    {
        NetAddress* address = GetAddress((NetSocketSimple*)*(NetSocketTCP**)((nint)instance + 12));
        return address;
    }

    /// <summary>
    /// Disconnects through the socket's TCP mode, not through the socket directly as ResetTcpClient
    /// does.
    /// </summary>
    internal static unsafe void DisconnectTcpClient(NetInstanceImplementedTCP* instance, uint clientID)
    {
        DisconnectMode(ReadTcpMode(*(NetSocketTCP**)((nint)instance + 12)));
    }

    /// <summary>
    /// Closes the socket itself with CloseTcp.
    /// </summary>
    internal static unsafe void ResetTcpClient(NetInstanceImplementedTCP* instance, uint clientID)
    {
        CloseTcp(*(NetSocketTCP**)((nint)instance + 12));
    }

    /// <summary>
    /// Checks the closed state through the NetSocketSimple view of the socket.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTcpClosed(NetInstanceImplementedTCP* instance)
    {
        bool result = IsClosed((NetSocketSimple*)*(NetSocketTCP**)((nint)instance + 12));
        return result;
    }

    /// <summary>
    /// Returns the socket's connection status.
    /// </summary>
    internal static unsafe NetUtility.ConnectionStatus GetTcpConnectionStatus(NetInstanceImplementedTCP* instance, uint clientID)
    {
        NetUtility.ConnectionStatus status = GetSocketConnectionStatus(*(NetSocketTCP**)((nint)instance + 12));
        return status;
    }

    /// <summary>
    /// The send limit is set through the generic NetSocket memory limit, while the receive limit
    /// below uses the TCP-specific one; these are two separate settings.
    /// </summary>
    internal static unsafe void SetTcpSendLimit(NetInstanceImplementedTCP* instance, uint newLimit, uint clientID)
    {
        SetMemoryLimit((NetSocket*)*(NetSocketTCP**)((nint)instance + 12), newLimit);
    }

    /// <summary>
    /// Sets the TCP-specific memory limit used as the receive limit.
    /// </summary>
    internal static unsafe void SetTcpReceiveLimit(NetInstanceImplementedTCP* instance, uint newLimit, uint clientID)
    {
        SetTcpMemoryLimit(*(NetSocketTCP**)((nint)instance + 12), newLimit);
    }

    /// <summary>
    /// Reads the generic NetSocket memory limit, the counterpart of SetTcpSendLimit.
    /// </summary>
    internal static unsafe uint GetTcpSendLimit(NetInstanceImplementedTCP* instance, uint clientID)
    {
        uint result = GetMemoryLimit((NetSocket*)*(NetSocketTCP**)((nint)instance + 12));
        return result;
    }

    /// <summary>
    /// Reads the TCP-specific memory limit, the counterpart of SetTcpReceiveLimit.
    /// </summary>
    internal static unsafe uint GetTcpReceiveLimit(NetInstanceImplementedTCP* instance, uint clientID)
    {
        uint result = GetTcpMemoryLimit(*(NetSocketTCP**)((nint)instance + 12));
        return result;
    }

    /// <summary>
    /// Returns the socket's queued byte count.
    /// </summary>
    internal static unsafe uint GetTcpQueuedBytes(NetInstanceImplementedTCP* instance, uint clientID)
    {
        uint result = GetSocketQueuedBytes(*(NetSocketTCP**)((nint)instance + 12));
        return result;
    }

    /// <summary>
    /// Returns the socket's latency value.
    /// </summary>
    internal static unsafe uint GetTcpLatency(NetInstanceImplementedTCP* instance, uint clientID)
    {
        uint result = GetSocketLatency(*(NetSocketTCP**)((nint)instance + 12));
        return result;
    }

    /// <summary>
    /// Accepts mode values 1 to 3 inclusive. For example, 3 gives true while 0 and 4 give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBasicProtocolMode(NetMode.ProtocolMode mode)
    {
        bool result;
        NetMode.ProtocolMode value = mode;
        if ((int)value > 0 && (int)value <= 3)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Accepts 1 to 4, one wider than IsBasicProtocolMode; mode 4 is therefore extended but not
    /// basic.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsExtendedProtocolMode(NetMode.ProtocolMode mode)
    {
        bool result;
        NetMode.ProtocolMode value = mode;
        if ((int)value > 0 && (int)value <= 4)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Treats the address's first bytes as a CriticalSection and releases it.
    /// </summary>
    internal static unsafe void ReleaseAddressLock(NetAddress* address)
    {
        ReleaseSection((CriticalSection*)address);
    }

    /// <summary>
    /// Returns the static versionText buffer itself; the caller must not free it.
    /// </summary>
    internal static unsafe sbyte* GetVersion()
    {
        sbyte* buffer = versionText;
        return buffer;
    }

    internal static uint GetThreads()
    {
        uint result = GetWorkerThreadCount();
        return result;
    }

    internal static uint GetNumInstances()
    {
        uint result = GetRuntimeInstanceCount();
        return result;
    }

    internal static uint GetLocalInterfaceAmount()
    {
        uint result = GetLocalInterfaceCount();
        return result;
    }

    /// <summary>
    /// Returns whatever buffer GetHostNameString produces.
    /// </summary>
    internal static unsafe sbyte* GetHostName()
    {
        sbyte* buffer = GetHostNameString();
        return buffer;
    }

    /// <summary>
    /// Only one stored buffer lives at a time: the previous one is freed before the new one is
    /// created. A pointer returned earlier therefore becomes invalid on the next call, and the
    /// caller should not free the returned buffer itself.
    /// </summary>
    internal static unsafe sbyte* ReplaceStoredBuffer(int packet, uint length, [MarshalAs(UnmanagedType.U1)] bool nullTerminated)
    {
        if (storedBuffer != null)
        {
            FreeMemory(storedBuffer);
        }
        storedBuffer = CreateStoredBuffer(packet, length, nullTerminated);
        sbyte* buffer = storedBuffer;
        return buffer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetErrorFlag()
    {
        bool result = IsErrorFlagSet();
        return result;
    }

    /// <summary>
    /// Destroys the key's members first, then frees the key's memory only when bit 0 of flags is
    /// set. For example, flags 1 destroys and frees, flags 0 destroys in place. The key pointer is
    /// returned in both cases.
    /// </summary>
    internal static unsafe void* DestroyEncryptKey(EncryptKey* key, uint flags)
    {
        DestroyEncryptKeyMembers(key);
        if ((flags & 1u) != 0u)
        {
            delete(key);
        }
        void* result = key;
        return result;
    }

    internal static void SetErrorFlag()
    {
        WriteErrorFlag(true);
    }

    internal static void ClearErrorFlag()
    {
        WriteErrorFlag(false);
    }

    internal static unsafe void FreeStringBuffer(sbyte* freeMe)
    {
        FreeMemory(freeMe);
    }

    /// <summary>
    /// Keeps only the low 32 bits of intPtr before casting, matching the 4-byte pointers used
    /// throughout.
    /// </summary>
    internal static unsafe NetInstanceProfile* ToNetInstanceProfile(long intPtr)
    {
        NetInstanceProfile* profile = (NetInstanceProfile*)(int)intPtr;
        return profile;
    }

    /// <summary>
    /// Narrows intPtr to int and casts it to a profile pointer, in the same way as
    /// ToNetInstanceProfile.
    /// </summary>
    internal static unsafe NetInstanceProfile* ToNetInstanceProfileHandle(long intPtr)
    {
        NetInstanceProfile* profile = (NetInstanceProfile*)(int)intPtr;
        return profile;
    }

    /// <summary>
    /// Narrows the long to 32 bits and reads it as an EncryptKey pointer.
    /// </summary>
    internal static unsafe EncryptKey* ToEncryptKey(long intPtr)
    {
        EncryptKey* key = (EncryptKey*)(int)intPtr;
        return key;
    }

    /// <summary>
    /// Converts intPtr the same way as the other profile conversions.
    /// </summary>
    internal static unsafe NetInstanceProfile* ToNetInstanceProfileRef(long intPtr)
    {
        NetInstanceProfile* profile = (NetInstanceProfile*)(int)intPtr;
        return profile;
    }

    /// <summary>
    /// Converts intPtr to a key pointer in the same way as ToEncryptKey.
    /// </summary>
    internal static unsafe EncryptKey* ToEncryptKeyRef(long intPtr)
    {
        EncryptKey* key = (EncryptKey*)(int)intPtr;
        return key;
    }

    /// <summary>
    /// Sets the first event (offset 4) to the inverse of option: true clears it, false sets it.
    /// </summary>
    internal static unsafe void SetFirstEventState(ThreadMessageItem* item, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        byte state;
        if (!option)
        {
            state = 1;
        }
        else
        {
            state = 0;
        }
        SetEventState((ConcurrencyEvent*)((nint)item + 4), state != 0);
    }

    /// <summary>
    /// True while the event at offset 4 is not set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFirstEventUnset(ThreadMessageItem* item)
    {
        int unset;
        if (!IsEventSet((ConcurrencyEvent*)((nint)item + 4)))
        {
            unset = 1;
        }
        else
        {
            unset = 0;
        }
        bool result = unset != 0;
        return result;
    }

    /// <summary>
    /// Waits on the event at offset 4 for at most timeout.
    /// </summary>
    internal static unsafe void WaitFirstEventTimed(ThreadMessageItem* item, uint timeout)
    {
        WaitForEvent((ConcurrencyEvent*)((nint)item + 4), timeout);
    }

    /// <summary>
    /// Waits on the event at offset 4 with no time limit.
    /// </summary>
    internal static unsafe void WaitFirstEvent(ThreadMessageItem* item)
    {
        WaitForEvent((ConcurrencyEvent*)((nint)item + 4));
    }

    /// <summary>
    /// Inverted like SetFirstEventState, but acts on the second event at offset 16: option false
    /// sets it, true clears it.
    /// </summary>
    internal static unsafe void SetSecondEventState(ThreadMessageItem* item, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        byte state;
        if (!option)
        {
            state = 1;
        }
        else
        {
            state = 0;
        }
        SetEventState((ConcurrencyEvent*)((nint)item + 16), state != 0);
    }

    /// <summary>
    /// True while the event at offset 16 is not set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSecondEventUnset(ThreadMessageItem* item)
    {
        int unset;
        if (!IsEventSet((ConcurrencyEvent*)((nint)item + 16)))
        {
            unset = 1;
        }
        else
        {
            unset = 0;
        }
        bool result = unset != 0;
        return result;
    }

    /// <summary>
    /// Timed wait on the event at offset 16.
    /// </summary>
    internal static unsafe void WaitSecondEventTimed(ThreadMessageItem* item, uint timeout)
    {
        WaitForEvent((ConcurrencyEvent*)((nint)item + 16), timeout);
    }

    /// <summary>
    /// Waits without a limit on the second event.
    /// </summary>
    internal static unsafe void WaitSecondEvent(ThreadMessageItem* item)
    {
        WaitForEvent((ConcurrencyEvent*)((nint)item + 16));
    }

    /// <summary>
    /// Under the lock at offset 28, records whether the second event is set and then sets the
    /// first. Because CheckFirstAndSignalSecond does the mirror step under the same lock, the two
    /// cannot interleave. If both events start clear and nothing else sets them in between, only
    /// the later of the two calls returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckSecondAndSignalFirst(ThreadMessageItem* item)
    {
        bool expected = true;
        bool wasSet = false;
        LockSection((CriticalSection*)((nint)item + 28));
        if (IsEventSet((ConcurrencyEvent*)((nint)item + 16)) == expected)
        {
            wasSet = true;
        }
        SetEventState((ConcurrencyEvent*)((nint)item + 4), true);
        UnlockSection((CriticalSection*)((nint)item + 28));
        bool result = wasSet;
        return result;
    }

    /// <summary>
    /// Mirror of CheckSecondAndSignalFirst: under the lock at offset 28 it tests the first event
    /// and then sets the second, reporting whether the first was already set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckFirstAndSignalSecond(ThreadMessageItem* item)
    {
        bool expected = true;
        bool wasSet = false;
        LockSection((CriticalSection*)((nint)item + 28));
        if (IsEventSet((ConcurrencyEvent*)((nint)item + 4)) == expected)
        {
            wasSet = true;
        }
        SetEventState((ConcurrencyEvent*)((nint)item + 16), true);
        UnlockSection((CriticalSection*)((nint)item + 28));
        bool result = wasSet;
        return result;
    }

    /// <summary>
    /// Returns null without touching item.
    /// </summary>
    internal static unsafe void* RunBaseMessageItem(ThreadMessageItem* item)
    {
        void* handle = null;
        return handle;
    }
}
