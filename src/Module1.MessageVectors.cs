using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NativeStandard;

internal partial class Module1
{
    #region Methods

    internal static unsafe DxIterator* GetHandlesEnd(DxVector* a, DxIterator* b)
    {
        // The iterator is built from the last pointer at +4, so it sits one past the final
        // element.
        InitDxIterator(b, *((DxElement***)((byte*)a + 4)), (_Container_base0*)a);
        DxIterator* result = b;
        return result;
    }

    internal static unsafe DxElement** GetDxAt(DxVector* a, uint _Pos)
    {
        // No bounds check is done. _Pos must be below the count, or the result points past the
        // stored elements.
        DxElement** result = *((DxElement***)a) + _Pos;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInsideDx(DxVector* a, DxElement** _Ptr)
    {
        bool result;
        // Half-open range test: true only for first <= _Ptr < last. The last pointer itself counts
        // as outside.
        if (_Ptr < *((DxElement***)((byte*)a + 4)) && *((DxElement***)a) <= _Ptr)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe void ReserveDxExtra(DxVector* a, uint _Count)
    {
        uint num = GetCount(a);
        // The overflow-safe form of count + _Count <= max. It subtracts from the max instead of
        // adding to the count, so a large _Count cannot wrap the sum.
        if (GetDxMaxSize(a) - _Count >= num)
        {
            num += _Count;
            if (num > GetDxCapacity(a))
            {
                // Storage is reallocated only when the new count exceeds the capacity. A request
                // that still fits within the current capacity leaves the storage and existing
                // pointers in place.
                ReserveDx(a, GrowDxTo(a, num));
            }
        }
        else
        {
            // Reached when the requested extra elements would push the count past the allocator's
            // max size.
            ThrowDxTooLong(a);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInsideKeepLast(KeepLastVector* a, ThreadSingleMessageKeepLast** _Ptr)
    {
        bool result;
        // Half-open test against first and last. A pointer equal to last is outside.
        if (_Ptr < *((ThreadSingleMessageKeepLast***)((byte*)a + 4)) && *((ThreadSingleMessageKeepLast***)a) <= _Ptr)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe void ReserveKeepLastExtra(KeepLastVector* a, uint _Count)
    {
        uint num = GetKeepLastCount(a);
        // Same overflow-safe check as for the Dx vector: count + _Count must not exceed the max
        // size.
        if (GetKeepLastMaxSize(a) - _Count >= num)
        {
            num += _Count;
            if (num > GetKeepLastCapacity(a))
            {
                // Reallocates only when the required count is larger than the capacity, so
                // existing storage and pointers stay unchanged while there is room.
                ReserveKeepLast(a, GrowKeepLastTo(a, num));
            }
        }
        else
        {
            ThrowKeepLastTooLong(a);
        }
    }

    internal static unsafe void TidyKeepLast(KeepLastVector* a)
    {
        // The layout is first at +0, last at +4, end-of-storage at +8 and the allocator at +12. A
        // zero first pointer means nothing was ever allocated, so the destroy and free steps are
        // skipped and only the three pointers are reset.
        if (*((int*)a) != 0)
        {
            OrphanAllIterators((_Container_base0*)a);
            DestroyKeepLastRange(a, *((ThreadSingleMessageKeepLast***)a), *((ThreadSingleMessageKeepLast***)((byte*)a + 4)));
            // Elements are pointers, so capacity in elements is (end-of-storage at +8 minus first
            // at +0) >> 2, the byte span divided by 4. For example, a span of 40 bytes frees a
            // block that holds 10 slots.
            DeallocateKeepLast((KeepLastAllocator*)((byte*)a + 12), *((ThreadSingleMessageKeepLast***)a), (uint)(*((int*)((byte*)a + 8)) - *((int*)a) >> 2));
        }
        *((int*)a) = 0;
        *((int*)((byte*)a + 4)) = 0;
        *((int*)((byte*)a + 8)) = 0;
    }

    internal static unsafe void OrphanKeepLastRange(KeepLastVector* a, ThreadSingleMessageKeepLast** b, ThreadSingleMessageKeepLast** g)
    {
    }

    internal static unsafe void ReleaseKeepLastContainer(KeepLastContainer* a)
    {
    }

    internal static unsafe void TidyDx(DxVector* a)
    {
        if (*((int*)a) != 0)
        {
            OrphanAllIterators((_Container_base0*)a);
            DestroyDxRange(a, *((DxElement***)a), *((DxElement***)((byte*)a + 4)));
            // Frees the whole reserved block, based on capacity rather than count, after the
            // element range has been destroyed.
            DeallocateDx((DxAllocator*)((byte*)a + 12), *((DxElement***)a), (uint)(*((int*)((byte*)a + 8)) - *((int*)a) >> 2));
        }
        *((int*)a) = 0;
        *((int*)((byte*)a + 4)) = 0;
        *((int*)((byte*)a + 8)) = 0;
    }

    internal static unsafe void OrphanDxRange(DxVector* a, DxElement** b, DxElement** g)
    {
    }

    /// <summary>
    /// The allocator at +12 is set up first, and then the first, last and end pointers are cleared,
    /// giving an empty vector with nothing allocated.
    /// </summary>
    internal static unsafe DxContainer* InitDxContainer(DxContainer* a, DxAllocator* _Al)
    {
        InitDxAllocator((DxAllocator*)((byte*)a + 12), _Al);
        *((int*)a) = 0;
        *((int*)((byte*)a + 4)) = 0;
        *((int*)((byte*)a + 8)) = 0;
        return a;
    }

    internal static unsafe void ReleaseDxContainer(DxContainer* a)
    {
    }

    internal static unsafe DxAllocator* InitDxAllocator(DxAllocator* a)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe DxAllocator* InitDxAllocator(DxAllocator* a, DxAllocator* b)
    {
        return a;
    }

    /// <summary>
    /// Byte 44 of the record is the active flag. Zero means not active.
    /// </summary>
    internal static unsafe void ClearActiveFlag(DxElement* a)
    {
        *((sbyte*)((byte*)a + 44)) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsActiveFlagClear(DxElement* a)
    {
        bool result;
        if (*((byte*)a + 44) == 0)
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
    /// Resizes the keep-last table at +28 under the critical section at +4, so no other thread sees
    /// the vector while it may be reallocating or while its new slots are still unset.
    /// </summary>
    internal static unsafe void ResizeKeepLast(DxElement* a, uint newSize)
    {
        LockSection((CriticalSection*)((byte*)a + 4));
        // The old count is read before the resize so that only the slots added by growth are
        // zeroed afterwards. When newSize is less than or equal to the old count, the loop does
        // not run and shrinking leaves the remaining entries as they are.
        uint num = GetKeepLastCount((KeepLastVector*)((byte*)a + 28));
        ResizeKeepLastVector((KeepLastVector*)((byte*)a + 28), newSize);
        while (num < newSize)
        {
            *((int*)GetKeepLastAt((KeepLastVector*)((byte*)a + 28), num)) = 0;
            // Checked arithmetic makes an overflow of the counter throw instead of wrapping.
            // Because the counter stays below newSize, which is itself a uint, it never wraps
            // here.
            checked
            {
                num += 1u;
            }
        }
        // If the resize or the zeroing throws, this line is skipped and the section stays held. No
        // finally block guards it.
        UnlockSection((CriticalSection*)((byte*)a + 4));
    }

    internal static unsafe KeepLastConstIterator* GetKeepLastBegin(KeepLastVector* a, KeepLastConstIterator* b)
    {
        InitKeepLastConstIterator(b, *((ThreadSingleMessageKeepLast***)a), (_Container_base0*)a);
        KeepLastConstIterator* result = b;
        return result;
    }

    internal static unsafe KeepLastIterator* GetKeepLastBegin(KeepLastVector* a, KeepLastIterator* b)
    {
        InitKeepLastIterator(b, *((ThreadSingleMessageKeepLast***)a), (_Container_base0*)a);
        KeepLastIterator* result = b;
        return result;
    }

    internal static unsafe KeepLastIterator* GetKeepLastEnd(KeepLastVector* a, KeepLastIterator* b)
    {
        InitKeepLastIterator(b, *((ThreadSingleMessageKeepLast***)((byte*)a + 4)), (_Container_base0*)a);
        KeepLastIterator* result = b;
        return result;
    }

    internal static unsafe ThreadSingleMessageKeepLast** GetKeepLastItemAt(KeepLastVector* a, uint _Pos)
    {
        // No bounds check is done. The caller must keep _Pos below the count.
        ThreadSingleMessageKeepLast** result = *((ThreadSingleMessageKeepLast***)a) + _Pos;
        return result;
    }

    internal static unsafe UintIteratorWrapper* InitUintIteratorWrapper(UintIteratorWrapper* a, uint* _Parg, _Container_base0* _Pvector)
    {
        InitUintIterator((UintIterator*)a, _Parg, _Pvector);
        return a;
    }

    internal static unsafe UintIteratorWrapper* AdvanceUintIteratorWrapper(UintIteratorWrapper* a, int _Off)
    {
        AdvanceUintIterator((UintIterator*)a, _Off);
        UintIteratorWrapper* result = a;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UintIteratorsDiffer(UintIterator* a, UintIterator* _Right)
    {
        bool result;
        if (!UintIteratorsEqual(a, _Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe ThreadMessageItem** GetMessageItemCursorPointer(MessageItemCursor* a)
    {
        ThreadMessageItem** result = *((ThreadMessageItem***)a);
        return result;
    }

    internal static unsafe DxElement** GetDxIteratorPointer(DxIterator* a)
    {
        DxElement** result = *((DxElement***)a);
        return result;
    }

    internal static unsafe ThreadSingleMessageKeepLast** GetKeepLastIteratorPointer(KeepLastIterator* a)
    {
        ThreadSingleMessageKeepLast** result = *((ThreadSingleMessageKeepLast***)a);
        return result;
    }

    internal static unsafe uint GetUintMaxSize(UintAllocator* a)
    {
        // The max size is 0x3FFFFFFF elements. With 4-byte elements that is just under 4 GB, so a
        // byte count computed from it still fits in a uint.
        uint num = 1073741823u;
        uint result;
        if (0u < num)
        {
            result = num;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    internal static unsafe uint GetMessageItemCapacity(MessageItemVector* a)
    {
        uint result = (uint)(*((int*)((byte*)a + 8)) - *((int*)a) >> 2);
        return result;
    }

    internal static unsafe uint GetMessageItemMaxSize(MessageItemVector* a)
    {
        uint result = GetItemPointerMaxSize((ItemPointerAllocator*)((byte*)a + 12));
        return result;
    }

    internal static unsafe void DestroyMessageItemRange(MessageItemVector* a, ThreadMessageItem** _First, ThreadMessageItem** _Last)
    {
        DestroyItemPointerRange(_First, _Last, (ItemPointerAllocator*)((byte*)a + 12));
    }

    /// <summary>
    /// Same growth rule as the Dx vector: 1.5 times the capacity, or _Count when that is larger or
    /// when 1.5 times would pass the max size.
    /// </summary>
    internal static unsafe uint GrowMessageItemTo(MessageItemVector* a, uint _Count)
    {
        uint num = GetMessageItemCapacity(a);
        int num2;
        if (GetMessageItemMaxSize(a) - num / 2u >= num)
        {
            num2 = (int)(num + num / 2u);
        }
        else
        {
            num2 = 0;
        }
        num = (uint)num2;
        if (num < _Count)
        {
            num = _Count;
        }
        return num;
    }

    internal static unsafe void DeallocateItemPointers(ItemPointerAllocator* a, ThreadMessageItem** _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe uint GetDxCapacity(DxVector* a)
    {
        uint result = (uint)(*((int*)((byte*)a + 8)) - *((int*)a) >> 2);
        return result;
    }

    internal static unsafe uint GetDxMaxSize(DxVector* a)
    {
        uint result = GetDxAllocatorMaxSize((DxAllocator*)((byte*)a + 12));
        return result;
    }

    internal static unsafe void DestroyDxRange(DxVector* a, DxElement** _First, DxElement** _Last)
    {
        DestroyDxPointerRange(_First, _Last, (DxAllocator*)((byte*)a + 12));
    }

    /// <summary>
    /// Returns the capacity to reserve when at least _Count elements are needed. Growth is 1.5
    /// times the current capacity, but never less than _Count. For example, capacity 10 with _Count
    /// 11 gives 15, and capacity 0 with _Count 1 gives 1.
    /// </summary>
    internal static unsafe uint GrowDxTo(DxVector* a, uint _Count)
    {
        uint num = GetDxCapacity(a);
        int num2;
        // Checks that capacity + capacity/2 stays within the max size before computing it. If it
        // would exceed the max, 0 is used, so the result falls back to exactly _Count.
        if (GetDxMaxSize(a) - num / 2u >= num)
        {
            num2 = (int)(num + num / 2u);
        }
        else
        {
            num2 = 0;
        }
        num = (uint)num2;
        if (num < _Count)
        {
            num = _Count;
        }
        return num;
    }

    internal static unsafe void DeallocateDx(DxAllocator* a, DxElement** _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe uint GetKeepLastCapacity(KeepLastVector* a)
    {
        uint result = (uint)(*((int*)((byte*)a + 8)) - *((int*)a) >> 2);
        return result;
    }

    internal static unsafe uint GetKeepLastMaxSize(KeepLastVector* a)
    {
        uint result = GetKeepLastAllocatorMaxSize((KeepLastAllocator*)((byte*)a + 12));
        return result;
    }

    internal static unsafe void DestroyKeepLastRange(KeepLastVector* a, ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last)
    {
        DestroyKeepLastPointerRange(_First, _Last, (KeepLastAllocator*)((byte*)a + 12));
    }

    /// <summary>
    /// Same 1.5 times growth rule, with _Count as the lower bound.
    /// </summary>
    internal static unsafe uint GrowKeepLastTo(KeepLastVector* a, uint _Count)
    {
        uint num = GetKeepLastCapacity(a);
        int num2;
        if (GetKeepLastMaxSize(a) - num / 2u >= num)
        {
            num2 = (int)(num + num / 2u);
        }
        else
        {
            num2 = 0;
        }
        num = (uint)num2;
        if (num < _Count)
        {
            num = _Count;
        }
        return num;
    }

    internal static unsafe void DeallocateKeepLast(KeepLastAllocator* a, ThreadSingleMessageKeepLast** _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe UintIterator* InitUintIterator(UintIterator* a, uint* _Parg, _Container_base0* _Pvector)
    {
        *((uint**)a) = _Parg;
        AdoptContainer((_Iterator_base0*)a, _Pvector);
        return a;
    }

    internal static unsafe UintIterator* AdvanceUintIterator(UintIterator* a, int _Off)
    {
        *((uint**)a) = *((uint**)a) + _Off;
        UintIterator* result = a;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UintIteratorsEqual(UintIterator* a, UintIterator* _Right)
    {
        CheckUintIteratorCompat(a, _Right);
        bool result;
        // Only the stored position pointers are compared. The container check before this line
        // does nothing.
        if (*((int*)a) == *((int*)_Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe MessageItemIterator* InitMessageItemIterator(MessageItemIterator* a, ThreadMessageItem** _Parg, _Container_base0* _Pvector)
    {
        InitMessageItemCursor((MessageItemCursor*)a, _Parg, _Pvector);
        return a;
    }

    internal static unsafe MessageItemIterator* AdvanceMessageItemIterator(MessageItemIterator* a, int _Off)
    {
        AdvanceMessageItemCursor((MessageItemCursor*)a, _Off);
        MessageItemIterator* result = a;
        return result;
    }

    internal static unsafe MessageItemCursor* InitMessageItemCursor(MessageItemCursor* a, ThreadMessageItem** _Parg, _Container_base0* _Pvector)
    {
        *((ThreadMessageItem***)a) = _Parg;
        AdoptContainer((_Iterator_base0*)a, _Pvector);
        return a;
    }

    internal static unsafe MessageItemCursor* RetreatMessageItemCursor(MessageItemCursor* a, int _Off)
    {
        // Retreating is advancing by the negated offset. An offset of int.MinValue cannot be
        // negated and stays negative.
        MessageItemCursor* result = AdvanceMessageItemCursor(a, -_Off);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MessageItemCursorsDiffer(MessageItemCursor* a, MessageItemCursor* _Right)
    {
        bool result;
        if (!MessageItemCursorsEqual(a, _Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe DxIteratorWrapper* InitDxIteratorWrapper(DxIteratorWrapper* a, DxElement** _Parg, _Container_base0* _Pvector)
    {
        InitDxIterator((DxIterator*)a, _Parg, _Pvector);
        return a;
    }

    internal static unsafe DxIteratorWrapper* AdvanceDxIteratorWrapper(DxIteratorWrapper* a, int _Off)
    {
        AdvanceDxIterator((DxIterator*)a, _Off);
        DxIteratorWrapper* result = a;
        return result;
    }

    internal static unsafe DxIterator* InitDxIterator(DxIterator* a, DxElement** _Parg, _Container_base0* _Pvector)
    {
        *((DxElement***)a) = _Parg;
        AdoptContainer((_Iterator_base0*)a, _Pvector);
        return a;
    }

    internal static unsafe DxIterator* RetreatDxIterator(DxIterator* a, int _Off)
    {
        DxIterator* result = AdvanceDxIterator(a, -_Off);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DxIteratorsDiffer(DxIterator* a, DxIterator* _Right)
    {
        bool result;
        if (!DxIteratorsEqual(a, _Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe KeepLastConstIterator* InitKeepLastConstIterator(KeepLastConstIterator* a, ThreadSingleMessageKeepLast** _Parg, _Container_base0* _Pvector)
    {
        InitKeepLastIterator((KeepLastIterator*)a, _Parg, _Pvector);
        return a;
    }

    internal static unsafe KeepLastConstIterator* AdvanceKeepLastConstIterator(KeepLastConstIterator* a, int _Off)
    {
        AdvanceKeepLastIterator((KeepLastIterator*)a, _Off);
        KeepLastConstIterator* result = a;
        return result;
    }

    internal static unsafe KeepLastIterator* InitKeepLastIterator(KeepLastIterator* a, ThreadSingleMessageKeepLast** _Parg, _Container_base0* _Pvector)
    {
        *((ThreadSingleMessageKeepLast***)a) = _Parg;
        AdoptContainer((_Iterator_base0*)a, _Pvector);
        return a;
    }

    internal static unsafe KeepLastIterator* RetreatKeepLastIterator(KeepLastIterator* a, int _Off)
    {
        KeepLastIterator* result = AdvanceKeepLastIterator(a, -_Off);
        return result;
    }

    internal static unsafe ThreadMessageItem** AllocateItemPointers(ItemPointerAllocator* a, uint _Count)
    {
        ThreadMessageItem** result = AllocateItemPointerBlock(_Count, null);
        return result;
    }

    internal static unsafe uint GetItemPointerMaxSize(ItemPointerAllocator* a)
    {
        uint num = 1073741823u;
        uint result;
        if (0u < num)
        {
            result = num;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    internal static unsafe DxElement** AllocateDxPointers(DxAllocator* a, uint _Count)
    {
        DxElement** result = AllocateDxPointerBlock(_Count, null);
        return result;
    }

    internal static unsafe uint GetDxAllocatorMaxSize(DxAllocator* a)
    {
        uint num = 1073741823u;
        uint result;
        if (0u < num)
        {
            result = num;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    internal static unsafe KeepLastConstIterator* GetKeepLastEnd(KeepLastVector* a, KeepLastConstIterator* b)
    {
        InitKeepLastConstIterator(b, *((ThreadSingleMessageKeepLast***)((byte*)a + 4)), (_Container_base0*)a);
        KeepLastConstIterator* result = b;
        return result;
    }

    /// <summary>
    /// Produces an empty keep-last container. All three storage pointers are zero, so cleanup will
    /// skip freeing.
    /// </summary>
    internal static unsafe KeepLastContainer* InitKeepLastContainer(KeepLastContainer* a, KeepLastAllocator* _Al)
    {
        InitKeepLastAllocator((KeepLastAllocator*)((byte*)a + 12), _Al);
        *((int*)a) = 0;
        *((int*)((byte*)a + 4)) = 0;
        *((int*)((byte*)a + 8)) = 0;
        return a;
    }

    internal static unsafe KeepLastAllocator* InitKeepLastAllocator(KeepLastAllocator* a)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe KeepLastAllocator* InitKeepLastAllocator(KeepLastAllocator* a, KeepLastAllocator* b)
    {
        return a;
    }

    internal static unsafe ThreadSingleMessageKeepLast** AllocateKeepLastPointers(KeepLastAllocator* a, uint _Count)
    {
        ThreadSingleMessageKeepLast** result = AllocateKeepLastPointerBlock(_Count, null);
        return result;
    }

    internal static unsafe uint GetKeepLastAllocatorMaxSize(KeepLastAllocator* a)
    {
        uint num = 1073741823u;
        uint result;
        if (0u < num)
        {
            result = num;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    internal static unsafe void CheckUintIteratorCompat(UintIterator* a, UintIterator* b)
    {
    }

    internal static unsafe MessageItemCursor* AdvanceMessageItemCursor(MessageItemCursor* a, int _Off)
    {
        *((ThreadMessageItem***)a) = *((ThreadMessageItem***)a) + _Off;
        MessageItemCursor* result = a;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MessageItemCursorsEqual(MessageItemCursor* a, MessageItemCursor* _Right)
    {
        CheckMessageItemCursorCompat(a, _Right);
        bool result;
        // Equality depends only on the position pointer, not on which container the cursor belongs
        // to.
        if (*((int*)a) == *((int*)_Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe DxIterator* AdvanceDxIterator(DxIterator* a, int _Off)
    {
        *((DxElement***)a) = *((DxElement***)a) + _Off;
        DxIterator* result = a;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DxIteratorsEqual(DxIterator* a, DxIterator* _Right)
    {
        CheckDxIteratorCompat(a, _Right);
        bool result;
        if (*((int*)a) == *((int*)_Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe KeepLastIterator* AdvanceKeepLastIterator(KeepLastIterator* a, int _Off)
    {
        *((ThreadSingleMessageKeepLast***)a) = *((ThreadSingleMessageKeepLast***)a) + _Off;
        KeepLastIterator* result = a;
        return result;
    }

    internal static unsafe void CheckMessageItemCursorCompat(MessageItemCursor* a, MessageItemCursor* b)
    {
    }

    internal static unsafe void CheckDxIteratorCompat(DxIterator* a, DxIterator* b)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeepLastIteratorsDiffer(KeepLastIterator* a, KeepLastIterator* _Right)
    {
        bool result;
        if (!KeepLastIteratorsEqual(a, _Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeepLastIteratorsEqual(KeepLastIterator* a, KeepLastIterator* _Right)
    {
        CheckKeepLastIteratorCompat(a, _Right);
        bool result;
        if (*((int*)a) == *((int*)_Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe void CheckKeepLastIteratorCompat(KeepLastIterator* a, KeepLastIterator* b)
    {
    }

    internal static unsafe uint* CopyUInts(uint* _First, uint* _Last, uint* _Dest)
    {
        uint* result = CopyUInts(_First, _Last, _Dest, GetUIntPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe uint* UnwrapUIntPointer(uint* _Val)
    {
        uint* result = _Val;
        return result;
    }

    internal static unsafe uint* MoveUIntRange(UintContainer* a, uint* _First, uint* _Last, uint* _Ptr)
    {
        uint* result = UninitializedCopyUInts(_First, _Last, _Ptr, (UintAllocator*)((byte*)a + 12));
        return result;
    }

    internal static unsafe uint* CheckUIntPointer(uint* _Val)
    {
        uint* result = _Val;
        return result;
    }

    internal static unsafe void FillUIntRange(uint* _First, uint* _Last, uint* _Val)
    {
        AssignUIntRange(UnwrapUIntSource(_First), UnwrapUIntSource(_Last), _Val);
    }

    internal static unsafe uint* CopyUIntsBackward(uint* _First, uint* _Last, uint* _Dest)
    {
        uint* result = CopyUIntsBackward(_First, _Last, _Dest, GetUIntPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe void FillItemPointers(ThreadMessageItem** _First, uint _Count, ThreadMessageItem** _Pval, ItemPointerAllocator* _Al)
    {
        FillItemPointersCore(_First, _Count, _Pval, _Al, MakeNullItemIterator(_First), GetItemPointerTag(_First, _First));
    }

    internal static unsafe ThreadMessageItem** UnwrapItemPointer(ThreadMessageItem** _Val)
    {
        ThreadMessageItem** result = _Val;
        return result;
    }

    internal static unsafe void ConstructItemPointerFrom(ItemPointerAllocator* _Alval, ThreadMessageItem** _Pdest, ThreadMessageItem** _Src)
    {
        ConstructItemPointer(_Alval, _Pdest, ForwardItemPointer(_Src));
    }

    internal static unsafe void ConstructItemPointerCopy(ItemPointerAllocator* _Alval, ThreadMessageItem** _Pdest, ThreadMessageItem** _Src)
    {
        ConstructItemPointerValue(_Alval, _Pdest, MoveItemPointer(_Src));
    }

    internal static unsafe void FillDxPointers(DxElement** _First, uint _Count, DxElement** _Pval, DxAllocator* _Al)
    {
        FillDxPointersCore(_First, _Count, _Pval, _Al, MakeNullDxIterator(_First), GetDxPointerTag(_First, _First));
    }

    internal static unsafe DxElement** UnwrapDxPointer(DxElement** _Val)
    {
        DxElement** result = _Val;
        return result;
    }

    internal static unsafe void ConstructDxPointerFrom(DxAllocator* _Alval, DxElement** _Pdest, DxElement** _Src)
    {
        ConstructDxPointer(_Alval, _Pdest, ForwardDxPointer(_Src));
    }

    internal static unsafe void ConstructDxPointerCopy(DxAllocator* _Alval, DxElement** _Pdest, DxElement** _Src)
    {
        ConstructDxPointerValue(_Alval, _Pdest, MoveDxPointer(_Src));
    }

    internal static unsafe ThreadSingleMessageKeepLast** UnwrapKeepLastPointer(ThreadSingleMessageKeepLast** _Val)
    {
        ThreadSingleMessageKeepLast** result = _Val;
        return result;
    }

    internal static unsafe void ConstructKeepLastPointerFrom(KeepLastAllocator* _Alval, ThreadSingleMessageKeepLast** _Pdest, ThreadSingleMessageKeepLast** _Src)
    {
        ConstructKeepLastPointer(_Alval, _Pdest, ForwardKeepLastPointer(_Src));
    }

    internal static unsafe void ConstructKeepLastPointerCopy(KeepLastAllocator* _Alval, ThreadSingleMessageKeepLast** _Pdest, ThreadSingleMessageKeepLast** _Src)
    {
        ConstructKeepLastPointerValue(_Alval, _Pdest, MoveKeepLastPointer(_Src));
    }

    internal static unsafe void DestroyUIntRange(uint* _First, uint* _Last, UintAllocator* _Al)
    {
        DestroyUIntRange(_First, _Last, _Al, GetUIntPointerTag(_First, _Last));
    }

    internal static unsafe void UninitializedFillUInts(uint* _First, uint _Count, uint* _Pval, UintAllocator* _Al)
    {
        UninitializedFillUIntsCore(_First, _Count, _Pval, _Al, MakeNullUIntIterator(_First), GetUIntPointerTag(_First, _First));
    }

    internal static unsafe ThreadMessageItem** CopyItemPointers(ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Dest)
    {
        ThreadMessageItem** result = CopyItemPointers(_First, _Last, _Dest, GetItemPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe DxElement** CopyDxPointers(DxElement** _First, DxElement** _Last, DxElement** _Dest)
    {
        DxElement** result = CopyDxPointers(_First, _Last, _Dest, GetDxPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe ThreadSingleMessageKeepLast** CopyKeepLastPointers(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, ThreadSingleMessageKeepLast** _Dest)
    {
        ThreadSingleMessageKeepLast** result = CopyKeepLastPointers(_First, _Last, _Dest, GetKeepLastPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe ThreadMessageItem** MoveMessageItemRange(MessageItemVector* a, ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Ptr)
    {
        ThreadMessageItem** result = UninitializedCopyItemPointers(_First, _Last, _Ptr, (ItemPointerAllocator*)((byte*)a + 12));
        return result;
    }

    internal static unsafe void DestroyItemPointerRange(ThreadMessageItem** _First, ThreadMessageItem** _Last, ItemPointerAllocator* _Al)
    {
        DestroyItemPointerRange(_First, _Last, _Al, GetItemPointerTag(_First, _Last));
    }

    internal static unsafe DxElement** MoveDxRange(DxVector* a, DxElement** _First, DxElement** _Last, DxElement** _Ptr)
    {
        DxElement** result = UninitializedCopyDxPointers(_First, _Last, _Ptr, (DxAllocator*)((byte*)a + 12));
        return result;
    }

    internal static unsafe void DestroyDxPointerRange(DxElement** _First, DxElement** _Last, DxAllocator* _Al)
    {
        DestroyDxPointerRange(_First, _Last, _Al, GetDxPointerTag(_First, _Last));
    }

    internal static unsafe ThreadSingleMessageKeepLast** MoveKeepLastRange(KeepLastVector* a, ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, ThreadSingleMessageKeepLast** _Ptr)
    {
        ThreadSingleMessageKeepLast** result = UninitializedCopyKeepLastPointers(_First, _Last, _Ptr, (KeepLastAllocator*)((byte*)a + 12));
        return result;
    }

    internal static unsafe void FillKeepLastPointers(ThreadSingleMessageKeepLast** _First, uint _Count, ThreadSingleMessageKeepLast** _Pval, KeepLastAllocator* _Al)
    {
        FillKeepLastPointersCore(_First, _Count, _Pval, _Al, MakeNullMessageIterator(_First), GetKeepLastPointerTag(_First, _First));
    }

    internal static unsafe void DestroyKeepLastPointerRange(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, KeepLastAllocator* _Al)
    {
        DestroyKeepLastPointerRange(_First, _Last, _Al, GetKeepLastPointerTag(_First, _Last));
    }

    internal static unsafe void ConstructItemPointerValue(ItemPointerAllocator* a, ThreadMessageItem** _Ptr, ThreadMessageItem** _Val)
    {
        StoreItemPointer(_Ptr, _Val);
    }

    internal static unsafe void ConstructDxPointerValue(DxAllocator* a, DxElement** _Ptr, DxElement** _Val)
    {
        StoreDxPointer(_Ptr, _Val);
    }

    internal static unsafe void ConstructKeepLastPointerValue(KeepLastAllocator* a, ThreadSingleMessageKeepLast** _Ptr, ThreadSingleMessageKeepLast** _Val)
    {
        StoreKeepLastPointer(_Ptr, _Val);
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetUIntPointerTag(uint* a, uint* b)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe uint* CopyUInts(uint* _First, uint* _Last, uint* _Dest, _Scalar_ptr_iterator_tag __unnamed003)
    {
        // The element count times 4 gives the byte length. memmove is used, so the source and
        // destination ranges may overlap.
        int num = (int)(_Last - _First);
        memmove(_Dest, _First, (uint)(num * 4));
        uint* result = (uint*)((byte*)_Dest + num * 4);
        return result;
    }

    internal static unsafe uint* UninitializedCopyUInts(uint* _First, uint* _Last, uint* _Dest, UintAllocator* _Al)
    {
        // Copies into raw storage that has not been initialised. The result is the end of the
        // written range.
        uint* result = CopyUIntRange(_First, _Last, _Dest, _Al, MakeNullUIntIterator(_First), GetUIntPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe uint* UnwrapUIntSource(uint* _Src)
    {
        uint* result = _Src;
        return result;
    }

    /// <summary>
    /// Writes the same value into every slot of [_First, _Last). An empty range, where _First
    /// equals _Last, writes nothing.
    /// </summary>
    internal static unsafe void AssignUIntRange(uint* _First, uint* _Last, uint* _Val)
    {
        while (_First != _Last)
        {
            *((int*)_First) = *((int*)_Val);
            _First = (uint*)((byte*)_First + 4);
        }
    }

    /// <summary>
    /// Copies the range so that it ends just before _Dest and returns the new start. Because
    /// memmove is used, an overlapping shift toward higher addresses keeps the values intact.
    /// </summary>
    internal static unsafe uint* CopyUIntsBackward(uint* _First, uint* _Last, uint* _Dest, _Scalar_ptr_iterator_tag __unnamed003)
    {
        int num = (int)(_Last - _First);
        // For example, 3 elements with _Dest at address D are written to D-12 through D-1.
        memmove((byte*)_Dest - num * 4, _First, (uint)(num * 4));
        uint* result = (uint*)((byte*)_Dest - num * 4);
        return result;
    }

    internal static unsafe ThreadMessageItem** MakeNullItemIterator(ThreadMessageItem** a)
    {
        ThreadMessageItem** result = null;
        return result;
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetItemPointerTag(ThreadMessageItem** a, ThreadMessageItem** b)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe ThreadMessageItem** ForwardItemPointer(ThreadMessageItem** _Arg)
    {
        ThreadMessageItem** result = _Arg;
        return result;
    }

    internal static unsafe ThreadMessageItem** MoveItemPointer(ThreadMessageItem** _Arg)
    {
        ThreadMessageItem** result = _Arg;
        return result;
    }

    internal static unsafe DxElement** MakeNullDxIterator(DxElement** a)
    {
        DxElement** result = null;
        return result;
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetDxPointerTag(DxElement** a, DxElement** b)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe DxElement** ForwardDxPointer(DxElement** _Arg)
    {
        DxElement** result = _Arg;
        return result;
    }

    internal static unsafe DxElement** MoveDxPointer(DxElement** _Arg)
    {
        DxElement** result = _Arg;
        return result;
    }

    internal static unsafe ThreadSingleMessageKeepLast** ForwardKeepLastPointer(ThreadSingleMessageKeepLast** _Arg)
    {
        ThreadSingleMessageKeepLast** result = _Arg;
        return result;
    }

    internal static unsafe ThreadSingleMessageKeepLast** MoveKeepLastPointer(ThreadSingleMessageKeepLast** _Arg)
    {
        ThreadSingleMessageKeepLast** result = _Arg;
        return result;
    }

    internal static unsafe void DestroyUIntRange(uint* _First, uint* _Last, UintAllocator* _Al, _Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe uint* MakeNullUIntIterator(uint* a)
    {
        uint* result = null;
        return result;
    }

    internal static unsafe void UninitializedFillUIntsCore(uint* _First, uint _Count, uint* _Pval, UintAllocator* __unnamed003, uint* __unnamed004, _Scalar_ptr_iterator_tag __unnamed005)
    {
        FillUInts(_First, _Count, _Pval);
    }

    internal static unsafe ThreadMessageItem** CopyItemPointers(ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Dest, _Scalar_ptr_iterator_tag __unnamed003)
    {
        int num = (int)(_Last - _First);
        // Pointers are 4 bytes in this layout, which is why the byte count uses num * 4.
        memmove(_Dest, _First, (uint)(num * 4));
        ThreadMessageItem** result = (ThreadMessageItem**)((byte*)_Dest + num * 4);
        return result;
    }

    internal static unsafe DxElement** CopyDxPointers(DxElement** _First, DxElement** _Last, DxElement** _Dest, _Scalar_ptr_iterator_tag __unnamed003)
    {
        int num = (int)(_Last - _First);
        memmove(_Dest, _First, (uint)(num * 4));
        DxElement** result = (DxElement**)((byte*)_Dest + num * 4);
        return result;
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetKeepLastPointerTag(ThreadSingleMessageKeepLast** a, ThreadSingleMessageKeepLast** b)
    {
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe ThreadSingleMessageKeepLast** CopyKeepLastPointers(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, ThreadSingleMessageKeepLast** _Dest, _Scalar_ptr_iterator_tag __unnamed003)
    {
        int num = (int)(_Last - _First);
        memmove(_Dest, _First, (uint)(num * 4));
        ThreadSingleMessageKeepLast** result = (ThreadSingleMessageKeepLast**)((byte*)_Dest + num * 4);
        return result;
    }

    internal static unsafe ThreadMessageItem** UninitializedCopyItemPointers(ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Dest, ItemPointerAllocator* _Al)
    {
        ThreadMessageItem** result = CopyItemPointerRange(_First, _Last, _Dest, _Al, MakeNullItemIterator(_First), GetItemPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe void DestroyItemPointerRange(ThreadMessageItem** _First, ThreadMessageItem** _Last, ItemPointerAllocator* _Al, _Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe DxElement** UninitializedCopyDxPointers(DxElement** _First, DxElement** _Last, DxElement** _Dest, DxAllocator* _Al)
    {
        DxElement** result = CopyItemHandleRange(_First, _Last, _Dest, _Al, MakeNullDxIterator(_First), GetDxPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe void DestroyDxPointerRange(DxElement** _First, DxElement** _Last, DxAllocator* _Al, _Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    #endregion
}
