/*
 * Implements growable-array plumbing for three pointer vectors (DxVector, KeepLastVector,
 * MessageItemVector) and a uint vector, working on raw memory rather than fields. Every vector is
 * read with one layout: first-element pointer at offset 0, one-past-last pointer at offset 4,
 * end-of-storage pointer at offset 8 and allocator at offset 12, with 4-byte pointers, so counts
 * are byte differences shifted right by 2. Reserve checks the size cap and then grows through the
 * GrowXTo helpers. Tidy destroys the elements, frees the block and zeroes the three pointers.
 * Iterators are one pointer at offset 0 plus a container link set by AdoptContainer, and they
 * compare equal by that first word.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NativeStandard;

internal partial class Module1
{
    #region Methods

    /// <summary>
    /// Builds an iterator on the one-past-last pointer at offset 4, linked to the vector, in
    /// caller-supplied storage, and returns that same storage so the call can be chained.
    /// </summary>
    internal static unsafe DxIterator* GetHandlesEnd(DxVector* vector, DxIterator* iterator)
    {
        InitDxIterator(iterator, *((DxElement***)((byte*)vector + 4)), (_Container_base0*)vector);
        DxIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Pure pointer arithmetic on the first pointer with no bounds check, so _Pos 0 yields the
    /// first slot and the caller must keep _Pos below the count.
    /// </summary>
    internal static unsafe DxElement** GetDxAt(DxVector* vector, uint _Pos)
    {
        DxElement** result = *((DxElement***)vector) + _Pos;
        return result;
    }

    /// <summary>
    /// Tests _Ptr only against live slots; the spare capacity between last and end counts as
    /// outside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInsideDx(DxVector* vector, DxElement** _Ptr)
    {
        bool result;
        // Half-open range [first, last): an empty vector, where first equals last, answers false
        // for every pointer.
        if (_Ptr < *((DxElement***)((byte*)vector + 4)) && *((DxElement***)vector) <= _Ptr)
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
    /// Makes room for _Count more elements beyond the current count, reallocating only when the
    /// total passes capacity.
    /// </summary>
    internal static unsafe void ReserveDxExtra(DxVector* vector, uint _Count)
    {
        uint count = GetCount(vector);
        // The check is written as max minus _Count against count, so count plus _Count is only
        // formed after it is known to fit; otherwise ThrowDxTooLong runs and nothing grows.
        if (GetDxMaxSize(vector) - _Count >= count)
        {
            count += _Count;
            // Example: count 5, _Count 3, capacity 6 gives a need of 8, which exceeds 6, so
            // GrowDxTo returns 9 (6 plus 6/2) and ReserveDx is asked for 9.
            if (count > GetDxCapacity(vector))
            {
                ReserveDx(vector, GrowDxTo(vector, count));
            }
        }
        else
        {
            ThrowDxTooLong(vector);
        }
    }

    /// <summary>
    /// Same half-open [first, last) test as IsInsideDx, read from the KeepLast vector's offsets 0
    /// and 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInsideKeepLast(KeepLastVector* vector, ThreadSingleMessageKeepLast** _Ptr)
    {
        bool result;
        // Spare capacity past offset 4 is excluded, so a pointer into reserved but unused slots
        // gives false.
        if (_Ptr < *((ThreadSingleMessageKeepLast***)((byte*)vector + 4)) && *((ThreadSingleMessageKeepLast***)vector) <= _Ptr)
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
    /// Mirrors ReserveDxExtra for the KeepLast vector: checks the cap against GetKeepLastMaxSize,
    /// then grows by GrowKeepLastTo when needed.
    /// </summary>
    internal static unsafe void ReserveKeepLastExtra(KeepLastVector* vector, uint _Count)
    {
        uint count = GetKeepLastCount(vector);
        // If the extra count cannot fit under the max size, ThrowKeepLastTooLong is called and
        // capacity is left as it was.
        if (GetKeepLastMaxSize(vector) - _Count >= count)
        {
            count += _Count;
            // Reserving within spare capacity, for example count 2, _Count 1, capacity 4, needs 3
            // and triggers no reallocation.
            if (count > GetKeepLastCapacity(vector))
            {
                // The request may be larger than count because GrowKeepLastTo applies 1.5x growth,
                // never less than the needed count.
                ReserveKeepLast(vector, GrowKeepLastTo(vector, count));
            }
        }
        else
        {
            ThrowKeepLastTooLong(vector);
        }
    }

    /// <summary>
    /// Releases everything the vector holds and leaves first, last and end all zero, ready for
    /// reuse or disposal.
    /// </summary>
    internal static unsafe void TidyKeepLast(KeepLastVector* vector)
    {
        // A zero first pointer means no block is held, so the orphan, destroy and deallocate steps
        // are skipped and only the zeroing runs.
        if (*((int*)vector) != 0)
        {
            // Runs while storage is still valid, before the elements are destroyed and the block
            // is freed.
            OrphanAllIterators((_Container_base0*)vector);
            DestroyKeepLastRange(vector, *((ThreadSingleMessageKeepLast***)vector), *((ThreadSingleMessageKeepLast***)((byte*)vector + 4)));
            // The capacity passed is (end minus first) bytes shifted by 2, for example 40 bytes
            // gives 10, though DeallocateKeepLast ignores it and calls delete.
            DeallocateKeepLast((KeepLastAllocator*)((byte*)vector + 12), *((ThreadSingleMessageKeepLast***)vector), (uint)(*((int*)((byte*)vector + 8)) - *((int*)vector) >> 2));
        }
        *((int*)vector) = 0;
        *((int*)((byte*)vector + 4)) = 0;
        *((int*)((byte*)vector + 8)) = 0;
    }

    /// <summary>
    /// Has an empty body, so calling it has no effect on the vector or on its iterators.
    /// </summary>
    internal static unsafe void OrphanKeepLastRange(KeepLastVector* vector, ThreadSingleMessageKeepLast** first, ThreadSingleMessageKeepLast** last)
    {
    }

    /// <summary>
    /// Has an empty body; the container is left unchanged.
    /// </summary>
    internal static unsafe void ReleaseKeepLastContainer(KeepLastContainer* container)
    {
    }

    /// <summary>
    /// Same teardown order as TidyKeepLast, applied to the Dx vector and its allocator at offset
    /// 12.
    /// </summary>
    internal static unsafe void TidyDx(DxVector* vector)
    {
        // A vector that never allocated has a zero first pointer, so only the three stores that
        // follow take effect.
        if (*((int*)vector) != 0)
        {
            OrphanAllIterators((_Container_base0*)vector);
            DestroyDxRange(vector, *((DxElement***)vector), *((DxElement***)((byte*)vector + 4)));
            // Frees the whole block starting at first; elements between last and end were never
            // constructed, and they are included only in the capacity figure.
            DeallocateDx((DxAllocator*)((byte*)vector + 12), *((DxElement***)vector), (uint)(*((int*)((byte*)vector + 8)) - *((int*)vector) >> 2));
        }
        *((int*)vector) = 0;
        *((int*)((byte*)vector + 4)) = 0;
        *((int*)((byte*)vector + 8)) = 0;
    }

    /// <summary>
    /// Has an empty body, so calls to it leave the range and its iterators untouched.
    /// </summary>
    internal static unsafe void OrphanDxRange(DxVector* vector, DxElement** first, DxElement** last)
    {
    }

    /// <summary>
    /// Sets up the allocator at offset 12 from _Al, then zeroes first, last and end so the vector
    /// starts empty; returns container for chaining.
    /// </summary>
    internal static unsafe DxContainer* InitDxContainer(DxContainer* container, DxAllocator* _Al)
    {
        InitDxAllocator((DxAllocator*)((byte*)container + 12), _Al);
        *((int*)container) = 0;
        *((int*)((byte*)container + 4)) = 0;
        *((int*)((byte*)container + 8)) = 0;
        return container;
    }

    /// <summary>
    /// Has an empty body; nothing the container holds is released here.
    /// </summary>
    internal static unsafe void ReleaseDxContainer(DxContainer* container)
    {
    }

    /// <summary>
    /// The allocator holds no state, so construction just returns the same pointer.
    /// </summary>
    internal static unsafe DxAllocator* InitDxAllocator(DxAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The copy form ignores other, since there is no state to copy.
    /// </summary>
    [SpecialName]
    internal static unsafe DxAllocator* InitDxAllocator(DxAllocator* allocator, DxAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Writes 0 into the byte at offset 44 of the element; IsActiveFlagClear reads that same byte.
    /// </summary>
    internal static unsafe void ClearActiveFlag(DxElement* element)
    {
        *((sbyte*)((byte*)element + 44)) = 0;
    }

    /// <summary>
    /// Reads the byte at offset 44 that ClearActiveFlag writes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsActiveFlagClear(DxElement* element)
    {
        bool result;
        // Only a zero byte counts as clear; any nonzero value gives false.
        if (*((byte*)element + 44) == 0)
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
    /// Resizes the KeepLast vector embedded at offset 28 of the element and zeroes the first 4
    /// bytes of each newly added slot, all under the critical section at offset 4.
    /// </summary>
    internal static unsafe void ResizeKeepLast(DxElement* element, uint newSize)
    {
        // The lock is taken before the count is read, so the old count and the resize form one
        // step for others using the same section.
        LockSection((CriticalSection*)((byte*)element + 4));
        // The count before resizing marks where the new slots begin; example old count 2, newSize
        // 5 zeroes slots 2, 3 and 4.
        uint index = GetKeepLastCount((KeepLastVector*)((byte*)element + 28));
        ResizeKeepLastVector((KeepLastVector*)((byte*)element + 28), newSize);
        // When newSize is not above the old count, as in a shrink, the loop body never runs and
        // nothing is written.
        while (index < newSize)
        {
            *((int*)GetKeepLastAt((KeepLastVector*)((byte*)element + 28), index)) = 0;
            // The checked add cannot throw here, because index is below newSize before each
            // increment.
            checked
            {
                index += 1u;
            }
        }
        // Released on the normal path once every new slot holds zero.
        UnlockSection((CriticalSection*)((byte*)element + 4));
    }

    /// <summary>
    /// Const variant built through InitKeepLastIterator, because both iterator types keep one
    /// pointer at offset 0.
    /// </summary>
    internal static unsafe KeepLastConstIterator* GetKeepLastBegin(KeepLastVector* vector, KeepLastConstIterator* iterator)
    {
        InitKeepLastConstIterator(iterator, *((ThreadSingleMessageKeepLast***)vector), (_Container_base0*)vector);
        KeepLastConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Begin iterator over the first pointer at offset 0, linked back to the vector.
    /// </summary>
    internal static unsafe KeepLastIterator* GetKeepLastBegin(KeepLastVector* vector, KeepLastIterator* iterator)
    {
        InitKeepLastIterator(iterator, *((ThreadSingleMessageKeepLast***)vector), (_Container_base0*)vector);
        KeepLastIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// End iterator over the one-past-last pointer at offset 4; equal to begin when the vector is
    /// empty.
    /// </summary>
    internal static unsafe KeepLastIterator* GetKeepLastEnd(KeepLastVector* vector, KeepLastIterator* iterator)
    {
        InitKeepLastIterator(iterator, *((ThreadSingleMessageKeepLast***)((byte*)vector + 4)), (_Container_base0*)vector);
        KeepLastIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Unchecked indexing from the first pointer; the caller must keep _Pos below the count.
    /// </summary>
    internal static unsafe ThreadSingleMessageKeepLast** GetKeepLastItemAt(KeepLastVector* vector, uint _Pos)
    {
        ThreadSingleMessageKeepLast** result = *((ThreadSingleMessageKeepLast***)vector) + _Pos;
        return result;
    }

    /// <summary>
    /// The wrapper shares the UintIterator layout, so initialisation is delegated through a cast.
    /// </summary>
    internal static unsafe UintIteratorWrapper* InitUintIteratorWrapper(UintIteratorWrapper* iterator, uint* _Parg, _Container_base0* _Pvector)
    {
        InitUintIterator((UintIterator*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Moves by _Off elements, where a negative value steps back, then returns the same wrapper.
    /// </summary>
    internal static unsafe UintIteratorWrapper* AdvanceUintIteratorWrapper(UintIteratorWrapper* iterator, int _Off)
    {
        AdvanceUintIterator((UintIterator*)iterator, _Off);
        UintIteratorWrapper* result = iterator;
        return result;
    }

    /// <summary>
    /// Defined as the negation of UintIteratorsEqual, so both always agree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UintIteratorsDiffer(UintIterator* iterator, UintIterator* _Right)
    {
        bool result;
        if (!UintIteratorsEqual(iterator, _Right))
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
    /// Returns the raw element pointer stored at offset 0 of the cursor.
    /// </summary>
    internal static unsafe ThreadMessageItem** GetMessageItemCursorPointer(MessageItemCursor* iterator)
    {
        ThreadMessageItem** result = *((ThreadMessageItem***)iterator);
        return result;
    }

    /// <summary>
    /// Reads the DxElement** held in the first word of the iterator.
    /// </summary>
    internal static unsafe DxElement** GetDxIteratorPointer(DxIterator* iterator)
    {
        DxElement** result = *((DxElement***)iterator);
        return result;
    }

    /// <summary>
    /// Reads the stored KeepLast slot pointer from offset 0.
    /// </summary>
    internal static unsafe ThreadSingleMessageKeepLast** GetKeepLastIteratorPointer(KeepLastIterator* iterator)
    {
        ThreadSingleMessageKeepLast** result = *((ThreadSingleMessageKeepLast***)iterator);
        return result;
    }

    /// <summary>
    /// The allocator argument is never read; the constant is positive, so the branch always returns
    /// it and the value 1 is never chosen.
    /// </summary>
    internal static unsafe uint GetUintMaxSize(UintAllocator* allocator)
    {
        uint maxSize = 1073741823u;
        uint result;
        if (0u < maxSize)
        {
            result = maxSize;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    /// <summary>
    /// Subtraction binds tighter than the shift, so this is (end minus first) in bytes divided by
    /// 4; example 24 bytes gives 6.
    /// </summary>
    internal static unsafe uint GetMessageItemCapacity(MessageItemVector* vector)
    {
        uint result = (uint)(*((int*)((byte*)vector + 8)) - *((int*)vector) >> 2);
        return result;
    }

    /// <summary>
    /// The cap comes from the allocator at offset 12, which returns a fixed constant.
    /// </summary>
    internal static unsafe uint GetMessageItemMaxSize(MessageItemVector* vector)
    {
        uint result = GetItemPointerMaxSize((ItemPointerAllocator*)((byte*)vector + 12));
        return result;
    }

    /// <summary>
    /// Element destruction is delegated with the vector's own allocator at offset 12.
    /// </summary>
    internal static unsafe void DestroyMessageItemRange(MessageItemVector* vector, ThreadMessageItem** _First, ThreadMessageItem** _Last)
    {
        DestroyItemPointerRange(_First, _Last, (ItemPointerAllocator*)((byte*)vector + 12));
    }

    /// <summary>
    /// Proposes capacity times 1.5, falling back to exactly _Count when the growth would pass the
    /// max size or stay below the request.
    /// </summary>
    internal static unsafe uint GrowMessageItemTo(MessageItemVector* vector, uint _Count)
    {
        uint capacity = GetMessageItemCapacity(vector);
        int grown;
        // Checks whether adding half the capacity stays within the max size without overflow; if
        // not, grown becomes 0 and the request wins below.
        if (GetMessageItemMaxSize(vector) - capacity / 2u >= capacity)
        {
            grown = (int)(capacity + capacity / 2u);
        }
        else
        {
            grown = 0;
        }
        capacity = (uint)grown;
        // The result is never below _Count; example capacity 4, request 5: 4 plus 2 gives 6.
        if (capacity < _Count)
        {
            capacity = _Count;
        }
        return capacity;
    }

    /// <summary>
    /// The count is ignored; the whole block is released with delete.
    /// </summary>
    internal static unsafe void DeallocateItemPointers(ItemPointerAllocator* allocator, ThreadMessageItem** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Example: first and end 16 bytes apart give capacity 4.
    /// </summary>
    internal static unsafe uint GetDxCapacity(DxVector* vector)
    {
        uint result = (uint)(*((int*)((byte*)vector + 8)) - *((int*)vector) >> 2);
        return result;
    }

    /// <summary>
    /// Forwarded to the allocator at offset 12, whose cap is a fixed constant.
    /// </summary>
    internal static unsafe uint GetDxMaxSize(DxVector* vector)
    {
        uint result = GetDxAllocatorMaxSize((DxAllocator*)((byte*)vector + 12));
        return result;
    }

    /// <summary>
    /// Uses the allocator at offset 12 and forwards to the pointer-range overload.
    /// </summary>
    internal static unsafe void DestroyDxRange(DxVector* vector, DxElement** _First, DxElement** _Last)
    {
        DestroyDxPointerRange(_First, _Last, (DxAllocator*)((byte*)vector + 12));
    }

    /// <summary>
    /// Same growth rule as GrowMessageItemTo; example capacity 0, request 1: 0 plus 0 is 0, so 1 is
    /// returned.
    /// </summary>
    internal static unsafe uint GrowDxTo(DxVector* vector, uint _Count)
    {
        uint capacity = GetDxCapacity(vector);
        int grown;
        // Dividing with capacity / 2 rounds down, so capacity 3 grows to 4, not 4.5.
        if (GetDxMaxSize(vector) - capacity / 2u >= capacity)
        {
            grown = (int)(capacity + capacity / 2u);
        }
        else
        {
            grown = 0;
        }
        capacity = (uint)grown;
        if (capacity < _Count)
        {
            capacity = _Count;
        }
        return capacity;
    }

    /// <summary>
    /// The count is unused; delete frees the block that AllocateDxPointers returned.
    /// </summary>
    internal static unsafe void DeallocateDx(DxAllocator* allocator, DxElement** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Byte span of the allocated block divided by 4, counting slots both used and spare.
    /// </summary>
    internal static unsafe uint GetKeepLastCapacity(KeepLastVector* vector)
    {
        uint result = (uint)(*((int*)((byte*)vector + 8)) - *((int*)vector) >> 2);
        return result;
    }

    /// <summary>
    /// Cap taken from the KeepLast allocator at offset 12.
    /// </summary>
    internal static unsafe uint GetKeepLastMaxSize(KeepLastVector* vector)
    {
        uint result = GetKeepLastAllocatorMaxSize((KeepLastAllocator*)((byte*)vector + 12));
        return result;
    }

    /// <summary>
    /// Forwards to DestroyKeepLastPointerRange with the vector's allocator.
    /// </summary>
    internal static unsafe void DestroyKeepLastRange(KeepLastVector* vector, ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last)
    {
        DestroyKeepLastPointerRange(_First, _Last, (KeepLastAllocator*)((byte*)vector + 12));
    }

    /// <summary>
    /// Same 1.5x rule; example capacity 10, request 11: 10 plus 5 gives 15, enough for 11.
    /// </summary>
    internal static unsafe uint GrowKeepLastTo(KeepLastVector* vector, uint _Count)
    {
        uint capacity = GetKeepLastCapacity(vector);
        int grown;
        if (GetKeepLastMaxSize(vector) - capacity / 2u >= capacity)
        {
            grown = (int)(capacity + capacity / 2u);
        }
        else
        {
            grown = 0;
        }
        capacity = (uint)grown;
        if (capacity < _Count)
        {
            capacity = _Count;
        }
        return capacity;
    }

    /// <summary>
    /// The count argument is ignored; delete releases the block.
    /// </summary>
    internal static unsafe void DeallocateKeepLast(KeepLastAllocator* allocator, ThreadSingleMessageKeepLast** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Stores the target pointer at offset 0, then links the iterator to its container through
    /// AdoptContainer.
    /// </summary>
    internal static unsafe UintIterator* InitUintIterator(UintIterator* iterator, uint* _Parg, _Container_base0* _Pvector)
    {
        *((uint**)iterator) = _Parg;
        AdoptContainer((_Iterator_base0*)iterator, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Pointer arithmetic scales by element size, so _Off 2 moves 8 bytes.
    /// </summary>
    internal static unsafe UintIterator* AdvanceUintIterator(UintIterator* iterator, int _Off)
    {
        *((uint**)iterator) = *((uint**)iterator) + _Off;
        UintIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Compares only the first 4 bytes as int, which is the stored pointer in this 4-byte layout;
    /// the compat check does nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UintIteratorsEqual(UintIterator* iterator, UintIterator* _Right)
    {
        CheckUintIteratorCompat(iterator, _Right);
        bool result;
        if (*((int*)iterator) == *((int*)_Right))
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
    /// The MessageItem iterator shares the cursor layout, so it initialises through a cast.
    /// </summary>
    internal static unsafe MessageItemIterator* InitMessageItemIterator(MessageItemIterator* iterator, ThreadMessageItem** _Parg, _Container_base0* _Pvector)
    {
        InitMessageItemCursor((MessageItemCursor*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Moves by _Off elements through the cursor and returns the same iterator.
    /// </summary>
    internal static unsafe MessageItemIterator* AdvanceMessageItemIterator(MessageItemIterator* iterator, int _Off)
    {
        AdvanceMessageItemCursor((MessageItemCursor*)iterator, _Off);
        MessageItemIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Puts the element pointer at offset 0 and attaches the cursor to _Pvector.
    /// </summary>
    internal static unsafe MessageItemCursor* InitMessageItemCursor(MessageItemCursor* iterator, ThreadMessageItem** _Parg, _Container_base0* _Pvector)
    {
        *((ThreadMessageItem***)iterator) = _Parg;
        AdoptContainer((_Iterator_base0*)iterator, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Retreat is advance with a negated offset, so retreating by 2 moves back two slots.
    /// </summary>
    internal static unsafe MessageItemCursor* RetreatMessageItemCursor(MessageItemCursor* iterator, int _Off)
    {
        MessageItemCursor* result = AdvanceMessageItemCursor(iterator, -_Off);
        return result;
    }

    /// <summary>
    /// True exactly when MessageItemCursorsEqual is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MessageItemCursorsDiffer(MessageItemCursor* iterator, MessageItemCursor* _Right)
    {
        bool result;
        if (!MessageItemCursorsEqual(iterator, _Right))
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
    /// Delegates to InitDxIterator through a cast, because the layouts match.
    /// </summary>
    internal static unsafe DxIteratorWrapper* InitDxIteratorWrapper(DxIteratorWrapper* iterator, DxElement** _Parg, _Container_base0* _Pvector)
    {
        InitDxIterator((DxIterator*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Delegates the move to AdvanceDxIterator and returns the wrapper for chaining.
    /// </summary>
    internal static unsafe DxIteratorWrapper* AdvanceDxIteratorWrapper(DxIteratorWrapper* iterator, int _Off)
    {
        AdvanceDxIterator((DxIterator*)iterator, _Off);
        DxIteratorWrapper* result = iterator;
        return result;
    }

    /// <summary>
    /// Stores _Parg at offset 0, then adopts the container.
    /// </summary>
    internal static unsafe DxIterator* InitDxIterator(DxIterator* iterator, DxElement** _Parg, _Container_base0* _Pvector)
    {
        *((DxElement***)iterator) = _Parg;
        AdoptContainer((_Iterator_base0*)iterator, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Negates _Off and forwards to AdvanceDxIterator.
    /// </summary>
    internal static unsafe DxIterator* RetreatDxIterator(DxIterator* iterator, int _Off)
    {
        DxIterator* result = AdvanceDxIterator(iterator, -_Off);
        return result;
    }

    /// <summary>
    /// Inverse of DxIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DxIteratorsDiffer(DxIterator* iterator, DxIterator* _Right)
    {
        bool result;
        if (!DxIteratorsEqual(iterator, _Right))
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
    /// The const iterator is initialised as a plain KeepLast iterator over the same bytes.
    /// </summary>
    internal static unsafe KeepLastConstIterator* InitKeepLastConstIterator(KeepLastConstIterator* iterator, ThreadSingleMessageKeepLast** _Parg, _Container_base0* _Pvector)
    {
        InitKeepLastIterator((KeepLastIterator*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Moves the shared pointer by _Off elements.
    /// </summary>
    internal static unsafe KeepLastConstIterator* AdvanceKeepLastConstIterator(KeepLastConstIterator* iterator, int _Off)
    {
        AdvanceKeepLastIterator((KeepLastIterator*)iterator, _Off);
        KeepLastConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Writes the slot pointer at offset 0, then links the iterator to _Pvector.
    /// </summary>
    internal static unsafe KeepLastIterator* InitKeepLastIterator(KeepLastIterator* iterator, ThreadSingleMessageKeepLast** _Parg, _Container_base0* _Pvector)
    {
        *((ThreadSingleMessageKeepLast***)iterator) = _Parg;
        AdoptContainer((_Iterator_base0*)iterator, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Backward step expressed as an advance by minus _Off.
    /// </summary>
    internal static unsafe KeepLastIterator* RetreatKeepLastIterator(KeepLastIterator* iterator, int _Off)
    {
        KeepLastIterator* result = AdvanceKeepLastIterator(iterator, -_Off);
        return result;
    }

    /// <summary>
    /// Allocates _Count pointer slots with a null hint; the allocator argument is not read.
    /// </summary>
    internal static unsafe ThreadMessageItem** AllocateItemPointers(ItemPointerAllocator* allocator, uint _Count)
    {
        ThreadMessageItem** result = AllocateItemPointerBlock(_Count, null);
        return result;
    }

    /// <summary>
    /// Ignores its argument and always returns the fixed constant, since the else branch cannot be
    /// reached.
    /// </summary>
    internal static unsafe uint GetItemPointerMaxSize(ItemPointerAllocator* allocator)
    {
        uint maxSize = 1073741823u;
        uint result;
        if (0u < maxSize)
        {
            result = maxSize;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    /// <summary>
    /// Requests _Count DxElement pointer slots with a null hint; the allocator is not consulted.
    /// </summary>
    internal static unsafe DxElement** AllocateDxPointers(DxAllocator* allocator, uint _Count)
    {
        DxElement** result = AllocateDxPointerBlock(_Count, null);
        return result;
    }

    /// <summary>
    /// Same fixed cap as the other allocators; the argument is unused.
    /// </summary>
    internal static unsafe uint GetDxAllocatorMaxSize(DxAllocator* allocator)
    {
        uint maxSize = 1073741823u;
        uint result;
        if (0u < maxSize)
        {
            result = maxSize;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    /// <summary>
    /// Const end iterator taken from the one-past-last pointer at offset 4.
    /// </summary>
    internal static unsafe KeepLastConstIterator* GetKeepLastEnd(KeepLastVector* vector, KeepLastConstIterator* iterator)
    {
        InitKeepLastConstIterator(iterator, *((ThreadSingleMessageKeepLast***)((byte*)vector + 4)), (_Container_base0*)vector);
        KeepLastConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Initialises the allocator at offset 12 from _Al before the pointers are zeroed, leaving an
    /// empty vector.
    /// </summary>
    internal static unsafe KeepLastContainer* InitKeepLastContainer(KeepLastContainer* container, KeepLastAllocator* _Al)
    {
        InitKeepLastAllocator((KeepLastAllocator*)((byte*)container + 12), _Al);
        *((int*)container) = 0;
        *((int*)((byte*)container + 4)) = 0;
        *((int*)((byte*)container + 8)) = 0;
        return container;
    }

    /// <summary>
    /// A stateless allocator, so the same pointer is returned unchanged.
    /// </summary>
    internal static unsafe KeepLastAllocator* InitKeepLastAllocator(KeepLastAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Nothing is copied from other, because the allocator carries no data.
    /// </summary>
    [SpecialName]
    internal static unsafe KeepLastAllocator* InitKeepLastAllocator(KeepLastAllocator* allocator, KeepLastAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Returns a block of _Count KeepLast pointer slots, passing a null hint.
    /// </summary>
    internal static unsafe ThreadSingleMessageKeepLast** AllocateKeepLastPointers(KeepLastAllocator* allocator, uint _Count)
    {
        ThreadSingleMessageKeepLast** result = AllocateKeepLastPointerBlock(_Count, null);
        return result;
    }

    /// <summary>
    /// The argument is unused and the positive constant is always the result.
    /// </summary>
    internal static unsafe uint GetKeepLastAllocatorMaxSize(KeepLastAllocator* allocator)
    {
        uint maxSize = 1073741823u;
        uint result;
        if (0u < maxSize)
        {
            result = maxSize;
        }
        else
        {
            result = 1u;
        }
        return result;
    }

    /// <summary>
    /// Has an empty body, so equality compares the pointers with no extra validation.
    /// </summary>
    internal static unsafe void CheckUintIteratorCompat(UintIterator* iterator, UintIterator* other)
    {
    }

    /// <summary>
    /// Adds _Off elements, each 4 bytes, to the pointer stored at offset 0.
    /// </summary>
    internal static unsafe MessageItemCursor* AdvanceMessageItemCursor(MessageItemCursor* iterator, int _Off)
    {
        *((ThreadMessageItem***)iterator) = *((ThreadMessageItem***)iterator) + _Off;
        MessageItemCursor* result = iterator;
        return result;
    }

    /// <summary>
    /// Cursors are equal when their first 4-byte words match, which means the same slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MessageItemCursorsEqual(MessageItemCursor* iterator, MessageItemCursor* _Right)
    {
        CheckMessageItemCursorCompat(iterator, _Right);
        bool result;
        if (*((int*)iterator) == *((int*)_Right))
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
    /// Moves the stored DxElement** by _Off elements.
    /// </summary>
    internal static unsafe DxIterator* AdvanceDxIterator(DxIterator* iterator, int _Off)
    {
        *((DxElement***)iterator) = *((DxElement***)iterator) + _Off;
        DxIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Equality compares only the stored pointer words.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DxIteratorsEqual(DxIterator* iterator, DxIterator* _Right)
    {
        CheckDxIteratorCompat(iterator, _Right);
        bool result;
        if (*((int*)iterator) == *((int*)_Right))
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
    /// Shifts the stored slot pointer by _Off elements; used by retreat with a negated offset.
    /// </summary>
    internal static unsafe KeepLastIterator* AdvanceKeepLastIterator(KeepLastIterator* iterator, int _Off)
    {
        *((ThreadSingleMessageKeepLast***)iterator) = *((ThreadSingleMessageKeepLast***)iterator) + _Off;
        KeepLastIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Has an empty body; any two cursors may be compared.
    /// </summary>
    internal static unsafe void CheckMessageItemCursorCompat(MessageItemCursor* iterator, MessageItemCursor* other)
    {
    }

    /// <summary>
    /// Has an empty body, adding no work to DxIteratorsEqual.
    /// </summary>
    internal static unsafe void CheckDxIteratorCompat(DxIterator* iterator, DxIterator* other)
    {
    }

    /// <summary>
    /// Returns the opposite of KeepLastIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeepLastIteratorsDiffer(KeepLastIterator* iterator, KeepLastIterator* _Right)
    {
        bool result;
        if (!KeepLastIteratorsEqual(iterator, _Right))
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
    /// Compares the pointer word at offset 0 after a compat check that does nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeepLastIteratorsEqual(KeepLastIterator* iterator, KeepLastIterator* _Right)
    {
        CheckKeepLastIteratorCompat(iterator, _Right);
        bool result;
        if (*((int*)iterator) == *((int*)_Right))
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
    /// Has an empty body.
    /// </summary>
    internal static unsafe void CheckKeepLastIteratorCompat(KeepLastIterator* iterator, KeepLastIterator* other)
    {
    }

    /// <summary>
    /// The tag from GetUIntPointerTag selects the memmove-based overload.
    /// </summary>
    internal static unsafe uint* CopyUInts(uint* _First, uint* _Last, uint* _Dest)
    {
        uint* result = CopyUInts(_First, _Last, _Dest, GetUIntPointerTag(_First, _Dest));
        return result;
    }

    /// <summary>
    /// Identity: the raw pointer is already the plain form.
    /// </summary>
    internal static unsafe uint* UnwrapUIntPointer(uint* _Val)
    {
        uint* result = _Val;
        return result;
    }

    /// <summary>
    /// Copies [_First, _Last) into uninitialised storage at _Ptr with the container's allocator at
    /// offset 12, returning the end of the copied run.
    /// </summary>
    internal static unsafe uint* MoveUIntRange(UintContainer* container, uint* _First, uint* _Last, uint* _Ptr)
    {
        uint* result = UninitializedCopyUInts(_First, _Last, _Ptr, (UintAllocator*)((byte*)container + 12));
        return result;
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal static unsafe uint* CheckUIntPointer(uint* _Val)
    {
        uint* result = _Val;
        return result;
    }

    /// <summary>
    /// Every slot in [_First, _Last) receives *_Val; an empty range writes nothing.
    /// </summary>
    internal static unsafe void FillUIntRange(uint* _First, uint* _Last, uint* _Val)
    {
        AssignUIntRange(UnwrapUIntSource(_First), UnwrapUIntSource(_Last), _Val);
    }

    /// <summary>
    /// _Dest is the end of the destination; the copy fills the count slots just before it.
    /// </summary>
    internal static unsafe uint* CopyUIntsBackward(uint* _First, uint* _Last, uint* _Dest)
    {
        uint* result = CopyUIntsBackward(_First, _Last, _Dest, GetUIntPointerTag(_First, _Dest));
        return result;
    }

    /// <summary>
    /// Passes a null iterator and a tag so the matching FillItemPointersCore overload is selected.
    /// </summary>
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
        // The forward step returns _Src unchanged, so the pointer is constructed from its own
        // value.
        ConstructItemPointer(_Alval, _Pdest, ForwardItemPointer(_Src));
    }

    internal static unsafe void ConstructItemPointerCopy(ItemPointerAllocator* _Alval, ThreadMessageItem** _Pdest, ThreadMessageItem** _Src)
    {
        // MoveItemPointer is an identity, so this stores the same pointer that
        // ConstructItemPointerFrom would.
        ConstructItemPointerValue(_Alval, _Pdest, MoveItemPointer(_Src));
    }

    internal static unsafe void FillDxPointers(DxElement** _First, uint _Count, DxElement** _Pval, DxAllocator* _Al)
    {
        // Selects the core fill overload with a null iterator and the scalar tag.
        FillDxPointersCore(_First, _Count, _Pval, _Al, MakeNullDxIterator(_First), GetDxPointerTag(_First, _First));
    }

    internal static unsafe DxElement** UnwrapDxPointer(DxElement** _Val)
    {
        DxElement** result = _Val;
        return result;
    }

    internal static unsafe void ConstructDxPointerFrom(DxAllocator* _Alval, DxElement** _Pdest, DxElement** _Src)
    {
        // Forwards _Src unchanged into ConstructDxPointer.
        ConstructDxPointer(_Alval, _Pdest, ForwardDxPointer(_Src));
    }

    internal static unsafe void ConstructDxPointerCopy(DxAllocator* _Alval, DxElement** _Pdest, DxElement** _Src)
    {
        // Stores the value via ConstructDxPointerValue after an identity move.
        ConstructDxPointerValue(_Alval, _Pdest, MoveDxPointer(_Src));
    }

    internal static unsafe ThreadSingleMessageKeepLast** UnwrapKeepLastPointer(ThreadSingleMessageKeepLast** _Val)
    {
        ThreadSingleMessageKeepLast** result = _Val;
        return result;
    }

    internal static unsafe void ConstructKeepLastPointerFrom(KeepLastAllocator* _Alval, ThreadSingleMessageKeepLast** _Pdest, ThreadSingleMessageKeepLast** _Src)
    {
        // _Src passes through ForwardKeepLastPointer unchanged before construction.
        ConstructKeepLastPointer(_Alval, _Pdest, ForwardKeepLastPointer(_Src));
    }

    internal static unsafe void ConstructKeepLastPointerCopy(KeepLastAllocator* _Alval, ThreadSingleMessageKeepLast** _Pdest, ThreadSingleMessageKeepLast** _Src)
    {
        // Ends in StoreKeepLastPointer through ConstructKeepLastPointerValue.
        ConstructKeepLastPointerValue(_Alval, _Pdest, MoveKeepLastPointer(_Src));
    }

    internal static unsafe void DestroyUIntRange(uint* _First, uint* _Last, UintAllocator* _Al)
    {
        // The tagged overload has an empty body, so destroying uint elements does no per-element
        // work.
        DestroyUIntRange(_First, _Last, _Al, GetUIntPointerTag(_First, _Last));
    }

    internal static unsafe void UninitializedFillUInts(uint* _First, uint _Count, uint* _Pval, UintAllocator* _Al)
    {
        // Forwards to the core, which ignores the allocator, iterator and tag and calls FillUInts.
        UninitializedFillUIntsCore(_First, _Count, _Pval, _Al, MakeNullUIntIterator(_First), GetUIntPointerTag(_First, _First));
    }

    internal static unsafe ThreadMessageItem** CopyItemPointers(ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Dest)
    {
        // The tag routes to the memmove overload, which returns the end of the destination.
        ThreadMessageItem** result = CopyItemPointers(_First, _Last, _Dest, GetItemPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe DxElement** CopyDxPointers(DxElement** _First, DxElement** _Last, DxElement** _Dest)
    {
        // Returns _Dest advanced by the number of pointers copied.
        DxElement** result = CopyDxPointers(_First, _Last, _Dest, GetDxPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe ThreadSingleMessageKeepLast** CopyKeepLastPointers(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, ThreadSingleMessageKeepLast** _Dest)
    {
        // Result points one past the last pointer written.
        ThreadSingleMessageKeepLast** result = CopyKeepLastPointers(_First, _Last, _Dest, GetKeepLastPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe ThreadMessageItem** MoveMessageItemRange(MessageItemVector* vector, ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Ptr)
    {
        // Copies into raw storage at _Ptr using the allocator at offset 12; returns the end of the
        // new run.
        ThreadMessageItem** result = UninitializedCopyItemPointers(_First, _Last, _Ptr, (ItemPointerAllocator*)((byte*)vector + 12));
        return result;
    }

    internal static unsafe void DestroyItemPointerRange(ThreadMessageItem** _First, ThreadMessageItem** _Last, ItemPointerAllocator* _Al)
    {
        // Ends in an overload with an empty body, so pointer elements need no cleanup.
        DestroyItemPointerRange(_First, _Last, _Al, GetItemPointerTag(_First, _Last));
    }

    internal static unsafe DxElement** MoveDxRange(DxVector* vector, DxElement** _First, DxElement** _Last, DxElement** _Ptr)
    {
        // Note that the copy goes through CopyItemHandleRange with the Dx allocator and tag.
        DxElement** result = UninitializedCopyDxPointers(_First, _Last, _Ptr, (DxAllocator*)((byte*)vector + 12));
        return result;
    }

    internal static unsafe void DestroyDxPointerRange(DxElement** _First, DxElement** _Last, DxAllocator* _Al)
    {
        // Resolves to the empty tagged overload below.
        DestroyDxPointerRange(_First, _Last, _Al, GetDxPointerTag(_First, _Last));
    }

    internal static unsafe ThreadSingleMessageKeepLast** MoveKeepLastRange(KeepLastVector* vector, ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, ThreadSingleMessageKeepLast** _Ptr)
    {
        // Copies the slot pointers into uninitialised storage using the KeepLast allocator.
        ThreadSingleMessageKeepLast** result = UninitializedCopyKeepLastPointers(_First, _Last, _Ptr, (KeepLastAllocator*)((byte*)vector + 12));
        return result;
    }

    internal static unsafe void FillKeepLastPointers(ThreadSingleMessageKeepLast** _First, uint _Count, ThreadSingleMessageKeepLast** _Pval, KeepLastAllocator* _Al)
    {
        // Hands off to FillKeepLastPointersCore with a null iterator and the scalar tag.
        FillKeepLastPointersCore(_First, _Count, _Pval, _Al, MakeNullMessageIterator(_First), GetKeepLastPointerTag(_First, _First));
    }

    internal static unsafe void DestroyKeepLastPointerRange(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, KeepLastAllocator* _Al)
    {
        // Chooses the tagged overload by GetKeepLastPointerTag.
        DestroyKeepLastPointerRange(_First, _Last, _Al, GetKeepLastPointerTag(_First, _Last));
    }

    internal static unsafe void ConstructItemPointerValue(ItemPointerAllocator* allocator, ThreadMessageItem** _Ptr, ThreadMessageItem** _Val)
    {
        // The allocator is not read; StoreItemPointer writes _Val into _Ptr.
        StoreItemPointer(_Ptr, _Val);
    }

    internal static unsafe void ConstructDxPointerValue(DxAllocator* allocator, DxElement** _Ptr, DxElement** _Val)
    {
        // Writes the value through StoreDxPointer without touching the allocator.
        StoreDxPointer(_Ptr, _Val);
    }

    internal static unsafe void ConstructKeepLastPointerValue(KeepLastAllocator* allocator, ThreadSingleMessageKeepLast** _Ptr, ThreadSingleMessageKeepLast** _Val)
    {
        // Allocator unused; the store is delegated.
        StoreKeepLastPointer(_Ptr, _Val);
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetUIntPointerTag(uint* first, uint* second)
    {
        // Returns an empty tag value that serves only to pick overloads.
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe uint* CopyUInts(uint* _First, uint* _Last, uint* _Dest, _Scalar_ptr_iterator_tag tag)
    {
        // count is in elements; example 3 elements give memmove 12 bytes and a result of _Dest
        // plus 3.
        int count = (int)(_Last - _First);
        // memmove tolerates overlapping ranges, so shifting elements within one vector keeps their
        // values.
        memmove(_Dest, _First, (uint)(count * 4));
        uint* result = (uint*)((byte*)_Dest + count * 4);
        return result;
    }

    internal static unsafe uint* UninitializedCopyUInts(uint* _First, uint* _Last, uint* _Dest, UintAllocator* _Al)
    {
        // Builds the copy through CopyUIntRange with a null iterator and the scalar tag.
        uint* result = CopyUIntRange(_First, _Last, _Dest, _Al, MakeNullUIntIterator(_First), GetUIntPointerTag(_First, _Dest));
        return result;
    }

    internal static unsafe uint* UnwrapUIntSource(uint* _Src)
    {
        // Identity conversion of the source pointer.
        uint* result = _Src;
        return result;
    }

    internal static unsafe void AssignUIntRange(uint* _First, uint* _Last, uint* _Val)
    {
        // Steps 4 bytes at a time, so _Last must be reachable from _First in whole elements or the
        // loop never stops.
        while (_First != _Last)
        {
            *((int*)_First) = *((int*)_Val);
            _First = (uint*)((byte*)_First + 4);
        }
    }

    internal static unsafe uint* CopyUIntsBackward(uint* _First, uint* _Last, uint* _Dest, _Scalar_ptr_iterator_tag tag)
    {
        int count = (int)(_Last - _First);
        // Example: 3 elements with _Dest at the end of the destination copy into the 12 bytes just
        // before it, and that start is returned.
        memmove((byte*)_Dest - count * 4, _First, (uint)(count * 4));
        uint* result = (uint*)((byte*)_Dest - count * 4);
        return result;
    }

    internal static unsafe ThreadMessageItem** MakeNullItemIterator(ThreadMessageItem** iterator)
    {
        // Ignores its argument and returns null; only its type matters for overload selection.
        ThreadMessageItem** result = null;
        return result;
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetItemPointerTag(ThreadMessageItem** first, ThreadMessageItem** second)
    {
        // Tag only; it carries no data.
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe ThreadMessageItem** ForwardItemPointer(ThreadMessageItem** _Arg)
    {
        // Returns the argument as is.
        ThreadMessageItem** result = _Arg;
        return result;
    }

    internal static unsafe ThreadMessageItem** MoveItemPointer(ThreadMessageItem** _Arg)
    {
        // Identity; pointers have nothing to move.
        ThreadMessageItem** result = _Arg;
        return result;
    }

    internal static unsafe DxElement** MakeNullDxIterator(DxElement** iterator)
    {
        // Null value whose type selects the Dx overload.
        DxElement** result = null;
        return result;
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetDxPointerTag(DxElement** first, DxElement** second)
    {
        // Default tag for Dx pointer ranges.
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe DxElement** ForwardDxPointer(DxElement** _Arg)
    {
        // Identity forward.
        DxElement** result = _Arg;
        return result;
    }

    internal static unsafe DxElement** MoveDxPointer(DxElement** _Arg)
    {
        // Identity move.
        DxElement** result = _Arg;
        return result;
    }

    internal static unsafe ThreadSingleMessageKeepLast** ForwardKeepLastPointer(ThreadSingleMessageKeepLast** _Arg)
    {
        // Hands back the same pointer.
        ThreadSingleMessageKeepLast** result = _Arg;
        return result;
    }

    internal static unsafe ThreadSingleMessageKeepLast** MoveKeepLastPointer(ThreadSingleMessageKeepLast** _Arg)
    {
        // Identity; nothing is transferred.
        ThreadSingleMessageKeepLast** result = _Arg;
        return result;
    }

    /// <summary>
    /// Empty body: uint elements need no destruction.
    /// </summary>
    internal static unsafe void DestroyUIntRange(uint* _First, uint* _Last, UintAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe uint* MakeNullUIntIterator(uint* iterator)
    {
        // Always null; used only for overload selection.
        uint* result = null;
        return result;
    }

    internal static unsafe void UninitializedFillUIntsCore(uint* _First, uint _Count, uint* _Pval, UintAllocator* _Al, uint* nullIterator, _Scalar_ptr_iterator_tag tag)
    {
        // Allocator, null iterator and tag are ignored; FillUInts writes _Count copies of *_Pval
        // starting at _First.
        FillUInts(_First, _Count, _Pval);
    }

    /// <summary>
    /// Returns _Dest advanced past the copied pointers, so calls can be chained.
    /// </summary>
    internal static unsafe ThreadMessageItem** CopyItemPointers(ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Dest, _Scalar_ptr_iterator_tag tag)
    {
        int count = (int)(_Last - _First);
        // Pointers are 4 bytes in this layout, which is why the byte count uses count * 4.
        memmove(_Dest, _First, (uint)(count * 4));
        ThreadMessageItem** result = (ThreadMessageItem**)((byte*)_Dest + count * 4);
        return result;
    }

    internal static unsafe DxElement** CopyDxPointers(DxElement** _First, DxElement** _Last, DxElement** _Dest, _Scalar_ptr_iterator_tag tag)
    {
        // Element count from pointer subtraction, so 2 pointers give 8 bytes moved.
        int count = (int)(_Last - _First);
        memmove(_Dest, _First, (uint)(count * 4));
        DxElement** result = (DxElement**)((byte*)_Dest + count * 4);
        return result;
    }

    internal static unsafe _Scalar_ptr_iterator_tag GetKeepLastPointerTag(ThreadSingleMessageKeepLast** first, ThreadSingleMessageKeepLast** second)
    {
        // Tag for KeepLast ranges; carries no data.
        return default(_Scalar_ptr_iterator_tag);
    }

    internal static unsafe ThreadSingleMessageKeepLast** CopyKeepLastPointers(ThreadSingleMessageKeepLast** _First, ThreadSingleMessageKeepLast** _Last, ThreadSingleMessageKeepLast** _Dest, _Scalar_ptr_iterator_tag tag)
    {
        // Computes elements, then moves count times 4 bytes with overlap allowed.
        int count = (int)(_Last - _First);
        memmove(_Dest, _First, (uint)(count * 4));
        ThreadSingleMessageKeepLast** result = (ThreadSingleMessageKeepLast**)((byte*)_Dest + count * 4);
        return result;
    }

    internal static unsafe ThreadMessageItem** UninitializedCopyItemPointers(ThreadMessageItem** _First, ThreadMessageItem** _Last, ThreadMessageItem** _Dest, ItemPointerAllocator* _Al)
    {
        // Copy into raw storage through CopyItemPointerRange with a null iterator and tag.
        ThreadMessageItem** result = CopyItemPointerRange(_First, _Last, _Dest, _Al, MakeNullItemIterator(_First), GetItemPointerTag(_First, _Dest));
        return result;
    }

    /// <summary>
    /// Empty body, so destroying pointer elements needs no work.
    /// </summary>
    internal static unsafe void DestroyItemPointerRange(ThreadMessageItem** _First, ThreadMessageItem** _Last, ItemPointerAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe DxElement** UninitializedCopyDxPointers(DxElement** _First, DxElement** _Last, DxElement** _Dest, DxAllocator* _Al)
    {
        // Returns the end of the written destination range.
        DxElement** result = CopyItemHandleRange(_First, _Last, _Dest, _Al, MakeNullDxIterator(_First), GetDxPointerTag(_First, _Dest));
        return result;
    }

    /// <summary>
    /// Empty body: DxElement pointers are left as they are and only their storage is freed later.
    /// </summary>
    internal static unsafe void DestroyDxPointerRange(DxElement** _First, DxElement** _Last, DxAllocator* _Al, _Scalar_ptr_iterator_tag tag)
    {
    }

    #endregion
}
