/*
 * Each vector is three pointers (begin, end, capacity end), and its size and capacity are the
 * distance between two of them in 4-byte slots. Growing computes a new capacity (1.5 times, or the
 * requested count when larger), gets a zeroed block from calloc, and hands it to MoveToBlock,
 * which copies the slots, frees the old block and rebases all three pointers. Resizing first
 * reserves through that path and then nulls the new slots or moves the end back. The stores guard
 * their vector with the critical section at +4 around every erase and lookup. The event queue is a
 * singly linked FIFO that pushes at the back, pops at the front and keeps a count beside the two
 * node pointers.
 */
using System;
using System.Runtime.InteropServices;
using NativeStandard;

// The containers' members: the release form of the standard library's vector (begin at
// +0, end at +4, capacity end at +8, an empty allocator at +12; 4-byte pointer elements, blocks
// from calloc, released with delete, growth 1.5 times as in the Grow*To code), its iterators
// (one pointer at +0), the event queue's node list, and the store vectors (lock at +4, vector at
// +28, flag at +44) whose Remove* erase one slot. Erasing removes the pointer only: the object it
// points to is not released here.
internal partial class Module1
{
    // The standard library's length_error: nothing catches it.
    private static void ThrowVectorTooLong()
    {
        // Every Throw*Length and *TooLong wrapper below ends here, so each length error surfaces
        // as this managed exception.
        throw new InvalidOperationException("vector<T> too long");
    }

    // The tail behind the slot moves down one slot (memmove) and the end pointer at +4 steps back.
    private static unsafe void EraseSlot(void* vector, uint index)
    {
        // Pointer arithmetic on int* steps in 4-byte slots, so where is begin plus index slots.
        int* where = *(int**)vector + index;
        int* last = *(int**)((nint)vector + 4);
        // For size 5 and index 1 the three slots after where move down (12 bytes) and end becomes
        // begin + 4. The index has to be below the size; the last slot moves zero bytes.
        memmove(where, where + 1, (uint)((last - where - 1) * 4));
        *(int**)((nint)vector + 4) = last - 1;
    }

    // The reallocation step: the elements move to the new block of count slots, the old block is
    // freed, and begin, end and capacity end point into the new block.
    private static unsafe void MoveToBlock(void* vector, void* block, uint count)
    {
        // The size is read before begin is replaced, because the new end is rebuilt from it.
        int* first = *(int**)vector;
        int size = (int)(*(int**)((nint)vector + 4) - first);
        // The copy has to happen before the old block is deleted. Count must be at least the size,
        // or the copy runs past the new block.
        memmove(block, first, (uint)(size * 4));
        // A vector that never held a block has a null begin, and there is nothing to delete.
        if (first != null)
        {
            delete(first);
        }
        *(int**)vector = (int*)block;
        *(int**)((nint)vector + 4) = (int*)block + size;
        *(int**)((nint)vector + 8) = (int*)block + count;
    }

    // The slots that growing adds hold null.
    private static unsafe void ZeroSlots(void* vector, uint oldSize, uint newSize)
    {
        // With size 3 and capacity 6 grown by MoveToBlock, end lands at block + 3 and capacity end
        // at block + 6. Here, when newSize is not above oldSize the loop does nothing and only the
        // end moves back, so the capacity has to cover newSize before this is called.
        for (uint index = oldSize; index < newSize; index++)
        {
            *(*(int**)vector + index) = 0;
        }
        *(int**)((nint)vector + 4) = *(int**)vector + newSize;
    }

    /// <summary>
    /// The same lock guards GetSendAtLocked, so a reader under that lock sees the tail either
    /// before or after it moves, never halfway.
    /// </summary>
    private static unsafe void RemoveLocked(void* store, uint index)
    {
        LockSection((CriticalSection*)((nint)store + 4));
        EraseSlot((void*)((nint)store + 28), index);
        UnlockSection((CriticalSection*)((nint)store + 4));
    }

    // Allocation of pointer and int blocks.
    internal static unsafe uint* AllocateUints(uint count, void* hint) => (uint*)calloc(count, 4u);
    /// <summary>
    /// Every allocator returns calloc's zeroed block of count 4-byte slots, and none of them uses
    /// the hint.
    /// </summary>
    internal static unsafe ThreadMessageItem** AllocateItemPointerBlock(uint count, void* hint) => (ThreadMessageItem**)calloc(count, 4u);
    internal static unsafe DxElement** AllocateDxPointerBlock(uint count, void* hint) => (DxElement**)calloc(count, 4u);
    internal static unsafe ThreadSingleMessageKeepLast** AllocateKeepLastPointerBlock(uint count, void* hint) => (ThreadSingleMessageKeepLast**)calloc(count, 4u);
    internal static unsafe UpnpNatPortMapAction** AllocatePointerArray(uint count, int hint) => (UpnpNatPortMapAction**)calloc(count, 4u);
    internal static unsafe int* AllocateIntArray(uint count, int hint) => (int*)calloc(count, 4u);
    internal static unsafe NetServerClient** AllocateClientArray(uint count, int hint) => (NetServerClient**)calloc(count, 4u);
    internal static unsafe NetAddress** AllocateAddressPointerBlock(uint count, void* hint) => (NetAddress**)calloc(count, 4u);
    internal static unsafe NetInstanceContainer** AllocateContainerPointerBlock(uint count, void* hint) => (NetInstanceContainer**)calloc(count, 4u);
    internal static unsafe NetSend** AllocateSendArray(uint count, int hint) => (NetSend**)calloc(count, 4u);

    internal static unsafe void DeallocateItems(ItemPointerAllocator* allocator, ThreadMessageItem** _Ptr, uint count) => DeallocateItemPointers(allocator, _Ptr, count);
    /// <summary>
    /// Both of these free the block with delete and ignore the count.
    /// </summary>
    internal static unsafe void DeallocateHandleBlock(HandleAllocator* allocator, NetInstanceClient** _Ptr, uint count) => delete(_Ptr);
    internal static unsafe void FreeThreadBuffer(ThreadAllocator* allocator, ThreadSingle** _Ptr, uint count) => delete(_Ptr);

    // Maximum sizes, capacities and growth.
    internal static unsafe uint GetAllocatorMaxSize(PointerAllocator* allocator) => 1073741823u;
    internal static unsafe uint GetAllocatorMaxSize(UintAllocator* allocator) => GetUintMaxSize(allocator);
    internal static unsafe uint GetClientAllocatorMaxSize(ClientAllocator* allocator) => 1073741823u;
    internal static unsafe uint GetHandleAllocatorCapacity(HandleVector* vector) => 1073741823u;
    /// <summary>
    /// Subtraction binds tighter than the shift, so this is (capacity end − begin) &gt;&gt; 2. For
    /// example, begin 0x1000 and capacity end 0x1018 give 24 bytes, which is 6 slots.
    /// </summary>
    internal static unsafe uint GetHandleVectorCapacity(HandleVector* vector) => (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
    internal static unsafe uint GetItemsCapacity(MessageItemVector* items) => GetMessageItemCapacity(items);
    internal static unsafe uint GetItemsMaxSize(MessageItemVector* items) => GetMessageItemMaxSize(items);
    internal static unsafe uint GetItemsGrowth(MessageItemVector* items, uint _Count) => GrowMessageItemTo(items, _Count);
    /// <summary>
    /// The same formula with the end pointer at +4 gives the element count instead of the capacity.
    /// </summary>
    internal static unsafe uint GetThreadVectorCount(ThreadVector* container) => (uint)(*(int*)((nint)container + 4) - *(int*)container >> 2);

    internal static unsafe uint CalculateHandleGrowCapacity(HandleVector* vector, uint _Count)
    {
        uint capacity = GetHandleVectorCapacity(vector);
        // Capacity 4 gives 6. When half the capacity would push past the maximum, grown is 0, and
        // the requested count wins below.
        uint grown = GetHandleAllocatorCapacity(vector) - capacity / 2u < capacity ? 0u : capacity + capacity / 2u;
        // Growth never returns less than asked: capacity 4 with _Count 5 gives 6, with _Count 9
        // gives 9. An empty vector gives grown 0, so _Count is returned.
        return grown < _Count ? _Count : grown;
    }

    // Length errors.
    internal static unsafe void ThrowItemsLength(MessageItemVector* items) => ThrowVectorTooLong();
    internal static unsafe void ThrowDxTooLong(DxVector* vector) => ThrowVectorTooLong();
    internal static unsafe void ThrowKeepLastTooLong(KeepLastVector* vector) => ThrowVectorTooLong();
    internal static unsafe void ReportLengthError(PointerVector2* vector) => ThrowVectorTooLong();
    internal static unsafe void ThrowVectorLength(PointerVector* vector) => ThrowVectorTooLong();
    internal static unsafe void ThrowClientVectorLength(ClientVector* vector) => ThrowVectorTooLong();
    internal static unsafe void ThrowHandleVectorLength(HandleVector* vector) => ThrowVectorTooLong();
    internal static unsafe void ThrowAddressVectorLength(AddressVector* vector) => ThrowVectorTooLong();
    internal static unsafe void ThrowContainerVectorLength(InstanceContainerVector* vector) => ThrowVectorTooLong();
    internal static unsafe void ThrowSendVectorLength(NetSendVector* vector) => ThrowVectorTooLong();

    // Reallocation to a given capacity.
    internal static unsafe void ReallocateItems(MessageItemVector* items, uint _Count) => MoveToBlock(items, AllocateItemPointers((ItemPointerAllocator*)((nint)items + 12), _Count), _Count);
    internal static unsafe void ReserveDx(DxVector* vector, uint _Count) => MoveToBlock(vector, AllocateDxPointers((DxAllocator*)((nint)vector + 12), _Count), _Count);
    internal static unsafe void ReserveKeepLast(KeepLastVector* vector, uint _Count) => MoveToBlock(vector, AllocateKeepLastPointers((KeepLastAllocator*)((nint)vector + 12), _Count), _Count);
    internal static unsafe void ReallocateVector(PointerVector2* vector, uint _Count) => MoveToBlock(vector, AllocateBuffer((VectorAllocator2*)((nint)vector + 12), _Count), _Count);
    internal static unsafe void ReallocateVector(PointerVector* vector, uint _Count) => MoveToBlock(vector, AllocateBlock((PointerAllocator*)((nint)vector + 12), _Count), _Count);
    internal static unsafe void ReallocateClientVector(ClientVector* vector, uint _Count) => MoveToBlock(vector, AllocateClientBlock((ClientAllocator*)((nint)vector + 12), _Count), _Count);
    internal static unsafe void ReallocateHandleVector(HandleVector* vector, uint _Count) => MoveToBlock(vector, calloc(_Count, 4u), _Count);
    internal static unsafe void ReallocateAddressVector(AddressVector* vector, uint _Count) => MoveToBlock(vector, AllocateAddresses((AddressAllocator*)((nint)vector + 12), _Count), _Count);
    internal static unsafe void ReallocateContainerVector(InstanceContainerVector* vector, uint _Count) => MoveToBlock(vector, AllocateContainers((InstanceContainerAllocator*)((nint)vector + 12), _Count), _Count);
    internal static unsafe void ReallocateSendVector(NetSendVector* vector, uint _Count) => MoveToBlock(vector, AllocateStorage((VectorAllocator*)((nint)vector + 12), _Count), _Count);

    // Reserve room for more elements.
    internal static unsafe void ReserveHandleCapacity(DxVector* vector, uint _Count) => ReserveDxExtra(vector, _Count);
    internal static unsafe void ReserveKeepLastCapacity(KeepLastVector* vector, uint _Count) => ReserveKeepLastExtra(vector, _Count);

    // Resize: growing adds null slots (through the vector's reserve, so the growth rule holds);
    // shrinking drops the tail.
    internal static unsafe void ResizeItems(MessageItemVector* items, uint _Newsize)
    {
        // With size 3 and _Newsize 5, two extra slots are reserved, slots 3 and 4 become null and
        // end is begin + 5. With _Newsize 2 nothing is reserved and end becomes begin + 2.
        uint size = GetCountOfItems(items);
        if (size < _Newsize)
        {
            ReserveCapacity(items, _Newsize - size);
        }
        ZeroSlots(items, size, _Newsize);
    }

    /// <summary>
    /// Same steps as ResizeItems, through the keep-last vector's count and reserve.
    /// </summary>
    internal static unsafe void ResizeKeepLastVector(KeepLastVector* vector, uint _Newsize)
    {
        uint size = GetKeepLastCount(vector);
        if (size < _Newsize)
        {
            ReserveKeepLastExtra(vector, _Newsize - size);
        }
        ZeroSlots(vector, size, _Newsize);
    }

    /// <summary>
    /// Same steps as ResizeItems, through the client vector's size and reserve.
    /// </summary>
    internal static unsafe void ResizeClientVector(ClientVector* vector, uint _Newsize)
    {
        uint size = GetClientVectorSize(vector);
        if (size < _Newsize)
        {
            ReserveClientAdditional(vector, _Newsize - size);
        }
        ZeroSlots(vector, size, _Newsize);
    }

    internal static unsafe void EraseClientVector(ClientVector* vector)
    {
        // Only the end moves back to begin; the block and its capacity stay for later pushes.
        DestroyClientVectorRange(vector, *(NetServerClient***)vector, *(NetServerClient***)((nint)vector + 4));
        *(int*)((nint)vector + 4) = *(int*)vector;
    }

    // Element construction: a pointer copied into a slot (placement new of a pointer).
    internal static unsafe void StoreItemPointer(ThreadMessageItem** _Ptr, ThreadMessageItem** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    /// <summary>
    /// A null slot address stores nothing, as placement new does with a null pointer.
    /// </summary>
    internal static unsafe void StoreDxPointer(DxElement** _Ptr, DxElement** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    internal static unsafe void StoreKeepLastPointer(ThreadSingleMessageKeepLast** _Ptr, ThreadSingleMessageKeepLast** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    internal static unsafe void ConstructPointerAt(UpnpNatPortMapAction** _Ptr, UpnpNatPortMapAction** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    internal static unsafe void StoreSendPointer(NetSend** _Ptr, NetSend** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    internal static unsafe void ConstructClient(ClientAllocator* allocator, NetServerClient** _Ptr, NetServerClient** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    /// <summary>
    /// The *At forms only forward to the plain construct of the same element type.
    /// </summary>
    internal static unsafe void ConstructClientAt(ClientAllocator* allocator, NetServerClient** _Ptr, NetServerClient** _Val) => ConstructClient(allocator, _Ptr, _Val);
    internal static unsafe void ConstructHandle(HandleAllocator* allocator, NetInstanceClient** _Ptr, NetInstanceClient** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    internal static unsafe void ConstructHandleAt(HandleAllocator* allocator, NetInstanceClient** _Ptr, NetInstanceClient** _Val) => ConstructHandle(allocator, _Ptr, _Val);
    internal static unsafe void ConstructAddressPointer(AddressAllocator* allocator, NetAddress** _Ptr, NetAddress** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    internal static unsafe void ConstructAddressPointerAt(AddressAllocator* allocator, NetAddress** _Ptr, NetAddress** _Val) => ConstructAddressPointer(allocator, _Ptr, _Val);
    internal static unsafe void ConstructContainerPointer(InstanceContainerAllocator* allocator, NetInstanceContainer** _Ptr, NetInstanceContainer** _Val) { if (_Ptr != null) *_Ptr = *_Val; }
    internal static unsafe void ConstructContainerPointerAt(InstanceContainerAllocator* allocator, NetInstanceContainer** _Ptr, NetInstanceContainer** _Val) => ConstructContainerPointer(allocator, _Ptr, _Val);
    internal static unsafe void ConstructItemPointer(ItemPointerAllocator* allocator, ThreadMessageItem** _Ptr, ThreadMessageItem** _Val) => StoreItemPointer(_Ptr, _Val);
    internal static unsafe void ConstructItem(ItemPointerAllocator* allocator, ThreadMessageItem** _Ptr, ThreadMessageItem** _Val) => ConstructItemPointerCopy(allocator, _Ptr, _Val);
    internal static unsafe void ConstructItemFromElement(ItemPointerAllocator* allocator, ThreadMessageItem** _Ptr, ThreadMessageItem** _Val) => ConstructItemPointerFrom(allocator, _Ptr, _Val);
    internal static unsafe void ConstructDxPointer(DxAllocator* allocator, DxElement** _Ptr, DxElement** _Val) => StoreDxPointer(_Ptr, _Val);
    internal static unsafe void ConstructHandle(DxAllocator* allocator, DxElement** _Ptr, DxElement** _Val) => ConstructDxPointerCopy(allocator, _Ptr, _Val);
    internal static unsafe void ConstructHandleFromElement(DxAllocator* allocator, DxElement** _Ptr, DxElement** _Val) => ConstructDxPointerFrom(allocator, _Ptr, _Val);
    internal static unsafe void ConstructKeepLastPointer(KeepLastAllocator* allocator, ThreadSingleMessageKeepLast** _Ptr, ThreadSingleMessageKeepLast** _Val) => StoreKeepLastPointer(_Ptr, _Val);
    internal static unsafe void ConstructKeepLast(KeepLastAllocator* allocator, ThreadSingleMessageKeepLast** _Ptr, ThreadSingleMessageKeepLast** _Val) => ConstructKeepLastPointerCopy(allocator, _Ptr, _Val);
    internal static unsafe void ConstructKeepLastFromElement(KeepLastAllocator* allocator, ThreadSingleMessageKeepLast** _Ptr, ThreadSingleMessageKeepLast** _Val) => ConstructKeepLastPointerFrom(allocator, _Ptr, _Val);
    internal static unsafe void ConstructCopyElement(VectorAllocator2* allocator, UpnpNatPortMapAction** _Ptr, UpnpNatPortMapAction** _Val) => ConstructElement(allocator, _Ptr, _Val);
    internal static unsafe void ConstructSendForwarded(VectorAllocator* allocator, NetSend** _Ptr, NetSend** _Val) => AssignValue(allocator, _Ptr, _Val);

    // Filling and copying ranges of pointers.
    internal static unsafe void FillItemPointersCore(ThreadMessageItem** _First, uint _Count, ThreadMessageItem** _Pval, ItemPointerAllocator* allocator, ThreadMessageItem** nullIterator, _Scalar_ptr_iterator_tag tag) => FillItemPointers(_First, _Count, _Pval);
    /// <summary>
    /// The allocator, null iterator and tag are accepted but not used; only the first slot, count
    /// and value reach the fill.
    /// </summary>
    internal static unsafe void FillDxPointersCore(DxElement** _First, uint _Count, DxElement** _Pval, DxAllocator* allocator, DxElement** nullIterator, _Scalar_ptr_iterator_tag tag) => FillItemHandles(_First, _Count, _Pval);
    internal static unsafe void FillKeepLastPointersCore(ThreadSingleMessageKeepLast** _First, uint _Count, ThreadSingleMessageKeepLast** _Pval, KeepLastAllocator* allocator, ThreadSingleMessageKeepLast** nullIterator, _Scalar_ptr_iterator_tag tag) => FillMessagePointers(_First, _Count, _Pval);
    internal static unsafe void UninitializedFillUints(uint* _First, uint _Count, uint* _Pval, UintAllocator* allocator) => UninitializedFillUInts(_First, _Count, _Pval, allocator);

    internal static unsafe NetServerClient** CopyClientRange(NetServerClient** _First, NetServerClient** _Last, NetServerClient** _Dest)
    {
        // memmove allows the source and destination ranges to overlap. Three pointers copy 12
        // bytes and return _Dest + 3; an empty range copies nothing and returns _Dest.
        memmove(_Dest, _First, (uint)((_Last - _First) * 4));
        return _Dest + (_Last - _First);
    }

    internal static unsafe NetServerClient** UninitializedCopyClients(ClientVector* vector, NetServerClient** _First, NetServerClient** _Last, NetServerClient** _Dest) => CopyClientRange(_First, _Last, _Dest);

    // Destroying pointer elements releases nothing.
    internal static unsafe void DestroyUintRange(uint* _First, uint* _Last, UintAllocator* allocator) => DestroyUIntRange(_First, _Last, allocator);
    internal static unsafe void DestroyItemRange(MessageItemVector* items, ThreadMessageItem** _First, ThreadMessageItem** _Last) => DestroyMessageItemRange(items, _First, _Last);
    internal static unsafe void DestroyClientRange(NetServerClient** _First, NetServerClient** _Last, ClientAllocator* allocator) { }
    internal static unsafe void DeallocateHandleRange(HandleVector* vector, NetInstanceClient** _First, NetInstanceClient** _Last) { }
    internal static unsafe void DestroyThreadRange(ThreadVector* vector, ThreadSingle** _First, ThreadSingle** _Last) { }
    internal static unsafe void DestroyAddressPointers(NetAddress** _First, NetAddress** _Last, AddressAllocator* allocator) { }
    internal static unsafe void DestroyContainerPointers(NetInstanceContainer** _First, NetInstanceContainer** _Last, InstanceContainerAllocator* allocator) { }
    internal static unsafe void NoOpHandles(DxVector* vector, DxElement** first, DxElement** last) { }
    internal static unsafe void NoOpKeepLast(KeepLastVector* vector, ThreadSingleMessageKeepLast** first, ThreadSingleMessageKeepLast** last) { }

    // Identity, tags and range tests.
    internal static unsafe NetServerClient** AddressOfClient(NetServerClient** value) => value;
    internal static unsafe DxElement** AddressOfHandle(DxElement** value) => value;
    internal static unsafe NetInstanceClient** AddressOfHandle(NetInstanceClient** value) => value;
    internal static unsafe ThreadMessageItem** AddressOfItem(ThreadMessageItem** value) => value;
    internal static unsafe ThreadSingleMessageKeepLast** AddressOfKeepLast(ThreadSingleMessageKeepLast** value) => value;
    internal static unsafe NetAddress** AddressOfNetAddress(NetAddress** value) => value;
    internal static unsafe NetInstanceContainer** AddressOfContainer(NetInstanceContainer** value) => value;
    /// <summary>
    /// The tag carries no data; only its type chooses the scalar-pointer copy path.
    /// </summary>
    internal static unsafe _Scalar_ptr_iterator_tag SelectThreadCopyTag(ThreadSingle** first, ThreadSingle** dest) => default;
    internal static unsafe _Scalar_ptr_iterator_tag SelectMessageCopyTag(ThreadSingleMessageKeepLast** first, ThreadSingleMessageKeepLast** dest) => default;

    /// <summary>
    /// U1 marshals the bool as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHandleInRange(DxVector* vector, DxElement** _Ptr) => IsInsideDx(vector, _Ptr);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeepLastInRange(KeepLastVector* vector, ThreadSingleMessageKeepLast** _Ptr) => IsInsideKeepLast(vector, _Ptr);

    // Iterators: one pointer at +0.
    internal static unsafe void ConstructUintIterator(UintIteratorWrapper* iterator, uint* _Parg, _Container_base0* _Pvector) => InitUintIteratorWrapper(iterator, _Parg, _Pvector);
    internal static unsafe void ConstructMessageItemIterator(MessageItemIterator* iterator, ThreadMessageItem** _Parg, _Container_base0* _Pvector) => InitMessageItemIterator(iterator, _Parg, _Pvector);
    internal static unsafe void ConstructMessageItemCursor(MessageItemCursor* iterator, ThreadMessageItem** _Parg, _Container_base0* _Pvector) => InitMessageItemCursor(iterator, _Parg, _Pvector);
    internal static unsafe void ConstructDxIterator(DxIterator* iterator, DxElement** _Parg, _Container_base0* _Pvector) => InitDxIterator(iterator, _Parg, _Pvector);
    internal static unsafe void ConstructDxIteratorWrapper(DxIteratorWrapper* iterator, DxElement** _Parg, _Container_base0* _Pvector) => InitDxIteratorWrapper(iterator, _Parg, _Pvector);
    /// <summary>
    /// Every one of these four iterator types holds a single pointer at +0, so each casts to
    /// HandleIterator and shares one initializer.
    /// </summary>
    internal static unsafe void InitClientIterator(ClientIterator* iterator, NetServerClient** _Parg, _Container_base0* _Pvector) => InitIteratorFromContainer((HandleIterator*)iterator, (int*)_Parg, _Pvector);
    internal static unsafe void InitClientConstIterator(ClientConstIterator* iterator, NetServerClient** _Parg, _Container_base0* _Pvector) => InitIteratorFromContainer((HandleIterator*)iterator, (int*)_Parg, _Pvector);
    internal static unsafe void InitHandleIterator(HandleVectorIterator* iterator, NetInstanceClient** _Parg, _Container_base0* _Pvector) => InitIteratorFromContainer((HandleIterator*)iterator, (int*)_Parg, _Pvector);
    internal static unsafe void InitHandleConstIterator(HandleVectorConstIterator* iterator, NetInstanceClient** _Parg, _Container_base0* _Pvector) => InitIteratorFromContainer((HandleIterator*)iterator, (int*)_Parg, _Pvector);

    /// <summary>
    /// Only the pointer word at +0 is compared, so two iterators are equal exactly when they point
    /// at the same slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsEqual(HandleIterator* iterator, HandleIterator* _Right) => *(int*)iterator == *(int*)_Right;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreAddressCursorsEqual(AddressConstIterator* iterator, AddressConstIterator* _Right) => *(int*)iterator == *(int*)_Right;

    /// <summary>
    /// The offset counts slots and is scaled by 4, so 3 moves 12 bytes forward and a negative value
    /// moves back. There is no bounds check.
    /// </summary>
    internal static unsafe InstanceContainerConstIterator* AdvanceContainerCursor(InstanceContainerConstIterator* iterator, int offset)
    {
        *(int*)iterator += offset * 4;
        return iterator;
    }

    // The store vectors: removal at an index, under the store's lock (re-entrant, so the drains
    // that hold it may call these).
    internal static unsafe void RemoveQueueItem(PendingQueue* queue, uint index) => RemoveLocked(queue, index);
    internal static unsafe void RemoveBufferItem(PendingBuffer* buffer, uint index) => RemoveLocked(buffer, index);
    internal static unsafe void RemoveHandleItem(DxElement* element, uint index) => RemoveLocked(element, index);
    internal static unsafe void RemoveQueueMessage(SyncMessageQueue* queue, uint index) => RemoveLocked(queue, index);
    internal static unsafe void RemoveEntry(ServerClientEntry* entry, int index) => RemoveLocked(entry, (uint)index);
    internal static unsafe void RemoveHandle(HandleEntry* entry, int index) => RemoveLocked(entry, (uint)index);
    internal static unsafe void RemoveQueuedThread(WorkQueue* queue, uint index) => RemoveLocked(queue, index);
    internal static unsafe void RemoveQueuedAddress(AddressQueue* queue, uint index) => RemoveLocked(queue, index);
    internal static unsafe void RemoveQueuedSend(SendQueue* queue, uint index) => RemoveLocked(queue, index);

    // The send at the index, or null past the end.
    internal static unsafe NetSend* GetSendAtLocked(SendQueue* queue, uint index)
    {
        LockSection((CriticalSection*)((nint)queue + 4));
        NativeStandard.NetSendVector* vector = (NativeStandard.NetSendVector*)((nint)queue + 28);
        // The size check and the read happen under one lock, so an erase cannot shift the slot in
        // between. Because erasing frees nothing, the returned pointer still points at the same
        // object after the unlock.
        NetSend* send = index < GetSize(vector) ? *GetElementAt(vector, index) : null;
        UnlockSection((CriticalSection*)((nint)queue + 4));
        return send;
    }

    // The event queue (20 bytes): +8 front node, +12 back node, +16 count (GetEventNodeCount).
    // A node is 8 bytes from calloc: +0 the element (a pointer), +4 the next node.
    internal static unsafe void InitEventNodes(EventNodeBase* queue)
    {
        *(int*)((nint)queue + 8) = 0;
        *(int*)((nint)queue + 12) = 0;
        *(int*)((nint)queue + 16) = 0;
    }

    internal static unsafe void ReleaseEventNodes(EventNodeBase* queue)
    {
        // Pops until the count reaches 0, freeing nodes only; the elements they held are not
        // released here.
        while (GetEventNodeCount(queue) > 0u)
        {
            PopEventNode(queue);
        }
    }

    /// <summary>
    /// Returns the node, not the element; the element pointer is the node's first word.
    /// </summary>
    internal static unsafe uint** GetEventNodeFront(EventNodeBase* queue) => *(uint***)((nint)queue + 8);
    internal static unsafe uint** GetEventNodeFrontAlt(EventNodeBase* queue) => *(uint***)((nint)queue + 8);
    /// <summary>
    /// Null when the queue is empty.
    /// </summary>
    internal static unsafe uint** GetEventNodeBack(EventNodeBase* queue) => *(uint***)((nint)queue + 12);

    internal static unsafe void PushEventNode(EventNodeBase* queue, uint** _Val)
    {
        // calloc zeroes the node, so its next pointer starts null and the new node is the end of
        // the chain.
        int* node = (int*)calloc(8u, 1u);
        *(uint**)node = *_Val;
        // A null back marks an empty queue, so the node becomes the front as well; otherwise the
        // old back links to it.
        if (*(int*)((nint)queue + 12) != 0)
        {
            *(int**)(*(int*)((nint)queue + 12) + 4) = node;
        }
        else
        {
            *(int**)((nint)queue + 8) = node;
        }
        *(int**)((nint)queue + 12) = node;
        *(int*)((nint)queue + 16) += 1;
    }

    internal static unsafe void PopEventNode(EventNodeBase* queue)
    {
        // The queue must not be empty: the front node is read without a check.
        int* node = *(int**)((nint)queue + 8);
        *(int*)((nint)queue + 8) = node[1];
        // Popping the last node also clears the back, which keeps the empty-queue test in
        // PushEventNode true.
        if (node[1] == 0)
        {
            *(int*)((nint)queue + 12) = 0;
        }
        // Only the 8-byte node is freed; the element it held stays with the caller.
        delete(node);
        *(int*)((nint)queue + 16) -= 1;
    }
}
