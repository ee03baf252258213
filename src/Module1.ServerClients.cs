/*
 * Reads and writes fields of a networking layer's server, client, TCP and UDP instance structures
 * at fixed byte offsets, and manages the pointer vectors and event queues those structures hold.
 * Pointers inside these structures are stored as 32-bit ints and cast back, so every offset here
 * depends on the same structure layout the rest of the program uses. Client status is guarded by a
 * critical section at offset 56, which is also where the client's LockedStatus begins. The entry,
 * event and handle lists each lock their own section at offset 4 before touching the container at
 * offset 28. The vector helpers share one layout: first, last and end pointers in int slots 0 to
 * 2, with an allocator at offset 12. They grow capacity by half, and when the pushed value lives
 * inside the vector's own buffer they save its index before reallocating.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Treats the byte at offset 8 as a flag; any nonzero value counts as active.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTcpActive(NetInstanceTCP* self)
    {
        var result = *((byte*)self + unchecked(8)) != 0;
        return result;
    }

    internal static unsafe void ResetUdpInstance(NetInstanceUDP* self)
    {
        // The UDP-specific release runs before the base instance release on the same sub-object 16
        // bytes in, so the specific state is torn down before the shared base it sits on.
        ReleaseUdpInstance((NetInstanceUDP*)((nint)self + unchecked(16)));
        ReleaseInstance((NetInstance*)((nint)self + unchecked(16)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUdpEnabled(NetInstanceUDP* self)
    {
        int flag;
        // Any nonzero 32-bit value at offset 8 counts as enabled, not just 1.
        if (*(int*)((nint)self + unchecked(8)) != 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        var result = flag != 0;
        return result;
    }

    internal static unsafe uint NextUdpCounter(NetInstanceUDP* self)
    {
        uint result = IncrementUdpCounter(self);
        return result;
    }

    internal static unsafe void ResetServerClient(NetServerClient* self)
    {
        // Same two-step release as ResetUdpInstance, applied to the instance embedded 112 bytes
        // into the client.
        ReleaseServerClientInstance((NetServerClient*)((nint)self + unchecked(112)));
        ReleaseInstance((NetInstance*)((nint)self + unchecked(112)));
    }

    /// <summary>
    /// The critical section at offset 56 is also the start of the client's LockedStatus, so this
    /// lock and the status accessors share one section.
    /// </summary>
    internal static unsafe void LockServerClient(NetServerClient* self)
    {
        LockSection((CriticalSection*)((nint)self + unchecked(56)));
    }

    /// <summary>
    /// Pairs with an earlier LockServerClient on the same client and leaves the same section at
    /// offset 56.
    /// </summary>
    internal static unsafe void UnlockServerClient(NetServerClient* self)
    {
        UnlockSection((CriticalSection*)((nint)self + unchecked(56)));
    }

    internal static unsafe NetUtility.ConnectionStatus GetClientStatus(NetServerClient* self)
    {
        NetUtility.ConnectionStatus result = GetLockedStatusValue((LockedStatus*)((nint)self + unchecked(56)));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsClientConnected(NetServerClient* self)
    {
        // Reads the connected byte at offset 104. SetClientStatus keeps this byte in step with the
        // locked status only for the CONNECTED and NOT_CONNECTED states.
        var result = *((byte*)self + unchecked(104)) != 0;
        return result;
    }

    /// <summary>
    /// Updates both the quick connected byte and the locked status value. Moving to DISCONNECTING
    /// or ADDRESS_RECEIVED leaves the byte as it was, so a client that was connected and is now
    /// disconnecting still reads true from IsClientConnected.
    /// </summary>
    internal static unsafe void SetClientStatus(NetServerClient* self, NetUtility.ConnectionStatus state)
    {
        if (state == NetUtility.ConnectionStatus.CONNECTED)
        {
            *((sbyte*)self + unchecked(104)) = 1;
        }
        else if (state == NetUtility.ConnectionStatus.NOT_CONNECTED)
        {
            *((sbyte*)self + unchecked(104)) = 0;
        }

        // The status goes through the LockedStatus at offset 56 after the byte has been set,
        // whatever the state.
        SetLockedStatusValue((LockedStatus*)((nint)self + unchecked(56)), state);
    }

    internal static unsafe int GetClientTimestamp(NetServerClient* self)
    {
        // Returns the last clock() reading that UpdateClientTimestamp stored at offset 84. The
        // value is in clock ticks, so subtracting it from a later clock() result gives elapsed
        // ticks.
        var result = *(int*)((nint)self + unchecked(84));
        return result;
    }

    internal static unsafe void UpdateClientTimestamp(NetServerClient* self)
    {
        *(int*)((nint)self + unchecked(84)) = clock();
    }

    internal static unsafe NetSocketTCP* GetClientSocket(NetServerClient* self)
    {
        // The socket pointer is kept as a 32-bit int at offset 12 and cast back, so this read
        // matches the layout only where pointers are 4 bytes.
        NetSocketTCP* result = (NetSocketTCP*)*(int*)((nint)self + unchecked(12));
        return result;
    }

    internal static unsafe NetSocketTCP* ReadClientSocket(NetServerClient* self)
    {
        // Reads the same slot at offset 12 as GetClientSocket and returns the same pointer.
        NetSocketTCP* result = (NetSocketTCP*)*(int*)((nint)self + unchecked(12));
        return result;
    }

    internal static unsafe void SetClientAddress(NetServerClient* self, NetAddress* addr)
    {
        // The address is copied into the client's own NetAddress at offset 16 before the status
        // changes, so any reader that sees ADDRESS_RECEIVED finds the address already in place.
        CopyAddress((NetAddress*)((nint)self + unchecked(16)), addr);
        SetClientStatus(self, NetUtility.ConnectionStatus.ADDRESS_RECEIVED);
    }

    internal static unsafe NetAddress* GetClientAddress(NetServerClient* self)
    {
        // Returns a pointer into the client itself rather than a copy, valid only as long as the
        // client is.
        NetAddress* result = (NetAddress*)((nint)self + unchecked(16));
        return result;
    }

    internal static unsafe uint GetZeroId(NetServerClient* self)
    {
        // Ignores self and returns 0.
        var result = unchecked((uint)(0));
        return result;
    }

    internal static unsafe void MarkClientDisconnecting(NetServerClient* self, uint clientID)
    {
        // Here self points at the instance embedded 112 bytes into a NetServerClient, the same
        // offset ResetServerClient releases. Each step therefore subtracts 112 to reach the owning
        // client and its section at 56.
        LockSection((CriticalSection*)((nint)self - unchecked(112) + unchecked(56)));
        // Under that section, a client already NOT_CONNECTED stays so; any other state, such as
        // CONNECTED or ADDRESS_RECEIVED, becomes DISCONNECTING.
        if (GetClientStatus((NetServerClient*)((nint)self - unchecked(112))) != NetUtility.ConnectionStatus.NOT_CONNECTED)
        {
            SetClientStatus((NetServerClient*)((nint)self - unchecked(112)), NetUtility.ConnectionStatus.DISCONNECTING);
        }

        UnlockSection((CriticalSection*)((nint)self - unchecked(112) + unchecked(56)));
    }

    internal static unsafe LockedStatus* InitLockedStatus(LockedStatus* self)
    {
        // A LockedStatus begins with its critical section, so initializing the section at its
        // start is what makes later SetLockedStatus and CopyLockedStatus calls usable; self is
        // returned for chaining.
        InitializeSection((CriticalSection*)self);
        return self;
    }

    internal static unsafe uint GetVectorSize(NativeStandard.PointerVector* self)
    {
        // These vectors hold 4-byte elements, so size is (last minus first) shifted right by 2.
        // For example, first at 4096 and last at 4108 give 12 bytes, which is 3 elements.
        var result = unchecked((uint)((*((int*)self + unchecked(1)) - *((int*)self + unchecked(0)) >> 2)));
        return result;
    }

    internal static unsafe int* GetVectorItem(NativeStandard.PointerVector* self, uint _Pos)
    {
        // No bounds check is made: position 3 yields first plus 12 bytes even if the vector holds
        // fewer than four elements.
        int* result = (int*)(*((int*)self + unchecked(0)) + unchecked((int)(_Pos * 4)));
        return result;
    }

    internal static unsafe void ClearVector(NativeStandard.PointerVector* self)
    {
        // The order matters. Iterators are orphaned, then the element range is destroyed, then the
        // block is freed with a count taken from end minus first (capacity, not size). Only after
        // that are all three slots zeroed. A vector whose first is already 0 skips straight to
        // zeroing, so a second call only rezeroes the slots.
        if (*((int*)self + unchecked(0)) != 0)
        {
            OrphanAllIterators((NativeStandard._Container_base0*)self);
            DestroyPointerVectorRange(self, (int*)*((int*)self + unchecked(0)), (int*)*((int*)self + unchecked(1)));
            DeallocateBlock((NativeStandard.PointerAllocator*)((nint)self + unchecked(12)), (int*)*((int*)self + unchecked(0)), unchecked((uint)((*((int*)self + unchecked(2)) - *((int*)self + unchecked(0)) >> 2))));
        }

        *((int*)self + unchecked(0)) = 0;
        *((int*)self + unchecked(1)) = 0;
        *((int*)self + unchecked(2)) = 0;
    }

    internal static unsafe void ReleaseEmptyAllocator(NativeStandard.PointerVectorBase* self)
    {
    }

    internal static unsafe void DestroyPointerVectorRange(NativeStandard.PointerVector* self, int* _First, int* _Last)
    {
        // Passes the allocator stored 12 bytes into the vector.
        DestroyPointerRange(_First, _Last, (NativeStandard.PointerAllocator*)((nint)self + unchecked(12)));
    }

    internal static unsafe void DeallocateBlock(NativeStandard.PointerAllocator* self, int* _Ptr, uint count)
    {
        // The count is not used; the whole block is released with delete.
        delete(_Ptr);
    }

    internal static unsafe void DestroyPointerRange(int* _First, int* _Last, NativeStandard.PointerAllocator* _Al)
    {
        // The tag picks the plain-pointer overload. DestroyPointerRangeTagged has an empty body,
        // so destroying a range frees nothing the stored pointers refer to.
        NativeStandard._Scalar_ptr_iterator_tag tag = CreateIteratorTag(_First, _Last);
        DestroyPointerRangeTagged(_First, _Last, _Al, tag);
    }

    internal static unsafe NativeStandard._Scalar_ptr_iterator_tag CreateIteratorTag(int* first, int* last)
    {
        NativeStandard._Scalar_ptr_iterator_tag result = default(NativeStandard._Scalar_ptr_iterator_tag);
        return result;
    }

    internal static unsafe void DestroyPointerRangeTagged(int* _First, int* _Last, NativeStandard.PointerAllocator* _Al, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsClientUnmatched(ComparatorServerClientFindByAddressUDP* self)
    {
        int flag;
        // Returns true when the byte at offset 4 is zero.
        if (*((byte*)self + unchecked(4)) == 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        var result = flag != 0;
        return result;
    }

    internal static unsafe void ReleaseFindByAddressComparator(ComparatorServerClientFindByAddressUDP* self)
    {
        // The comparator begins with a ComparatorNetAddress, so releasing at the same address
        // tears down that base part.
        ReleaseAddressComparator((ComparatorNetAddress*)self);
    }

    internal static unsafe void ResetServerInstance(NetInstanceServer* self)
    {
        // Same two-step release as the UDP and client variants, on the sub-object at offset 420.
        ReleaseServerInstance((NetInstanceServer*)((nint)self + unchecked(420)));
        ReleaseInstance((NetInstance*)((nint)self + unchecked(420)));
    }

    internal static unsafe uint GetMaxPendingCount(NetInstanceServer* self)
    {
        // A fixed limit of 20 that does not depend on self.
        var result = unchecked((uint)(20));
        return result;
    }

    internal static unsafe uint GetZeroCount(NetInstanceServer* self)
    {
        var result = unchecked((uint)(0));
        return result;
    }

    internal static unsafe Packet* GetPacketQueue(NetInstanceServer* self)
    {
        // Returns the address of the packet storage at offset 268 inside the server, not a copy.
        Packet* result = (Packet*)((nint)self + unchecked(268));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasServerPendingBuffer(NetInstanceServer* self)
    {
        // The expression self minus 12 plus 24 reaches offset 24 of an enclosing object that
        // starts 12 bytes before self; that slot holds the listening socket pointer as a 32-bit
        // int. IsSocketReady, GetServerAddress and IsServerSocketClosed reach the TCP socket the
        // same way.
        var result = HasPendingBuffer((NetSocket*)GetTcpSocket((NetSocketListening*)*(int*)((nint)self - unchecked(12) + unchecked(24))));
        return result;
    }

    internal static unsafe void SetPollTimeout(NetInstanceServer* self, uint milliseconds)
    {
        // The timeout is kept as the count of the CountedLock at offset 240, so setting and
        // reading it go through that lock's SetCount and GetCount.
        SetCount((CountedLock*)((nint)self + unchecked(240)), milliseconds);
    }

    internal static unsafe uint GetPollTimeout(NetInstanceServer* self)
    {
        var result = GetCount((CountedLock*)((nint)self + unchecked(240)));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSocketReady(NetInstanceServer* self)
    {
        var result = HasConnectHandle(GetTcpSocket((NetSocketListening*)*(int*)((nint)self - unchecked(12) + unchecked(24))));
        return result;
    }

    internal static unsafe uint GetServerCounter(NetInstanceServer* self)
    {
        // Int slot 46 is byte offset 184. Its signed value is reinterpreted as unsigned, so -1
        // would read as 4294967295.
        var result = unchecked((uint)(*((int*)self + unchecked(46))));
        return result;
    }

    internal static unsafe NetAddress* GetServerAddress(NetInstanceServer* self)
    {
        NetAddress* result = GetListeningAddress((NetSocketListening*)*(int*)((nint)self - unchecked(12) + unchecked(24)));
        return result;
    }

    /// <summary>
    /// Sets the byte at offset 164 to 1; nothing in these helpers clears it again.
    /// </summary>
    internal static unsafe void MarkServerShutdown(NetInstanceServer* self)
    {
        *((sbyte*)self + unchecked(164)) = 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsServerUdpEnabled(NetInstanceServer* self)
    {
        int flag;
        // Same test as IsUdpEnabled: any nonzero int at offset 8 means enabled.
        if (*(int*)((nint)self + unchecked(8)) != 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        var result = flag != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsServerSocketClosed(NetInstanceServer* self)
    {
        var result = IsClosed((NetSocketSimple*)GetTcpSocket((NetSocketListening*)*(int*)((nint)self - unchecked(12) + unchecked(24))));
        return result;
    }

    internal static unsafe void CopyEntryFrom(ServerClientEntry* self, ServerClientEntry* loadMe)
    {
        // Both entries' sections at offset 4 are held while the client vector at offset 28 is
        // assigned, so neither list changes mid-copy. Self is locked first and released last.
        LockSection((CriticalSection*)((nint)self + unchecked(4)));
        LockSection((CriticalSection*)((nint)loadMe + unchecked(4)));
        // After the copy, the byte at offset 44 is set to 1. IsEntryFlagClear reads this byte and
        // ClearEntryFlag resets it.
        AssignClientVector((NativeStandard.ClientVector*)((nint)self + unchecked(28)), (NativeStandard.ClientVector*)((nint)loadMe + unchecked(28)));
        *((sbyte*)self + unchecked(44)) = 1;
        UnlockSection((CriticalSection*)((nint)loadMe + unchecked(4)));
        UnlockSection((CriticalSection*)((nint)self + unchecked(4)));
    }

    internal static unsafe void ClearEntries(ServerClientEntry* self)
    {
        LockSection((CriticalSection*)((nint)self + unchecked(4)));
        // The loop ends only once the size reaches zero, so each RemoveEntry call must shrink the
        // vector. Removing index 0 each time works through the list from the front while the
        // section stays held.
        while (GetClientVectorSize((NativeStandard.ClientVector*)((nint)self + unchecked(28))) > 0)
        {
            RemoveEntry(self, 0);
        }

        UnlockSection((CriticalSection*)((nint)self + unchecked(4)));
    }

    internal static unsafe uint GetEntryCount(ServerClientEntry* self)
    {
        uint result;
        // The size is read under the section, but it can change as soon as the section is left, so
        // the returned count is a snapshot.
        LockSection((CriticalSection*)((nint)self + unchecked(4)));
        result = GetClientVectorSize((NativeStandard.ClientVector*)((nint)self + unchecked(28)));
        UnlockSection((CriticalSection*)((nint)self + unchecked(4)));
        return result;
    }

    internal static unsafe void ResizeEntries(ServerClientEntry* self, uint newSize)
    {
        LockSection((CriticalSection*)((nint)self + unchecked(4)));
        uint oldSize = GetClientVectorSize((NativeStandard.ClientVector*)((nint)self + unchecked(28)));
        ResizeClientVector((NativeStandard.ClientVector*)((nint)self + unchecked(28)), newSize);
        // Slots from the old size up to the new size are set to null pointers. For example,
        // growing from 2 to 5 nulls indexes 2, 3 and 4; shrinking runs no iterations.
        for (uint index = oldSize; index < newSize; index++)
        {
            *((int*)GetClientVectorSlot((NativeStandard.ClientVector*)((nint)self + unchecked(28)), index)) = 0;
        }

        UnlockSection((CriticalSection*)((nint)self + unchecked(4)));
    }

    internal static unsafe void ClearEvents(EventQueueEntry* self)
    {
        LockSection((CriticalSection*)((nint)self + unchecked(4)));
        while (GetEventQueueSize((NativeStandard.EventQueue*)((nint)self + unchecked(28))) > 0)
        {
            // The queue holds owning pointers. Each front entry is deleted before its node is
            // popped, because popping first would lose the only pointer to the object.
            delete((void*)*(int*)GetEventQueueFront((NativeStandard.EventQueue*)((nint)self + unchecked(28))));
            PopEventQueue((NativeStandard.EventQueue*)((nint)self + unchecked(28)));
        }

        UnlockSection((CriticalSection*)((nint)self + unchecked(4)));
    }

    internal static unsafe uint GetEventCount(EventQueueEntry* self)
    {
        uint result;
        LockSection((CriticalSection*)((nint)self + unchecked(4)));
        // Same snapshot behaviour as GetEntryCount: the count is exact only while the section is
        // held.
        result = GetEventQueueSize((NativeStandard.EventQueue*)((nint)self + unchecked(28)));
        UnlockSection((CriticalSection*)((nint)self + unchecked(4)));
        return result;
    }

    internal static unsafe void ClearHandles(HandleEntry* self)
    {
        LockSection((CriticalSection*)((nint)self + unchecked(4)));
        // Same drain loop as ClearEntries. It terminates only if each RemoveHandle call shrinks
        // the handle vector.
        while (GetHandleVectorSize((NativeStandard.HandleVector*)((nint)self + unchecked(28))) > 0)
        {
            RemoveHandle(self, 0);
        }

        UnlockSection((CriticalSection*)((nint)self + unchecked(4)));
    }

    internal static unsafe uint GetHandleCount(HandleEntry* self)
    {
        uint result;
        LockSection((CriticalSection*)((nint)self + unchecked(4)));
        result = GetHandleVectorSize((NativeStandard.HandleVector*)((nint)self + unchecked(28)));
        UnlockSection((CriticalSection*)((nint)self + unchecked(4)));
        return result;
    }

    internal static unsafe void ResetEventList(NativeStandard.EventQueue* self)
    {
        ReleaseEventNodes((NativeStandard.EventNodeBase*)self);
    }

    internal static unsafe NetInstanceClient* AssignClientInstance(NetInstanceClient* self, NetInstanceClient* other)
    {
        // Copies a whole client instance piece by piece, in order: the TCP part, the UDP
        // sub-object at offset 16, four plain ints, the status, two counted locks, another int,
        // the error report and a flag byte.
        AssignTcpInstance((NetInstanceImplementedTCP*)self, (NetInstanceImplementedTCP*)other);
        NetInstanceClient* udpPart;
        // A null other maps to a null UDP source instead of null plus 16.
        if (other != null)
        {
            udpPart = (NetInstanceClient*)((nint)other + unchecked(16));
        }
        else
        {
            udpPart = null;
        }

        AssignUdpInstance((NetInstanceUDP*)((nint)self + unchecked(16)), (NetInstanceUDP*)udpPart);
        *((int*)self + unchecked(7)) = *((int*)other + unchecked(7));
        *((int*)self + unchecked(8)) = *((int*)other + unchecked(8));
        *((int*)self + unchecked(9)) = *((int*)other + unchecked(9));
        *((int*)self + unchecked(10)) = *((int*)other + unchecked(10));
        // The status copy takes the source's section for the read and the destination's section
        // for the write, one after the other.
        CopyLockedStatus((LockedStatus*)((nint)self + unchecked(44)), (LockedStatus*)((nint)other + unchecked(44)));
        CopyCountedLock((CountedLock*)((nint)self + unchecked(72)), (CountedLock*)((nint)other + unchecked(72)));
        CopyCountedLock((CountedLock*)((nint)self + unchecked(100)), (CountedLock*)((nint)other + unchecked(100)));
        *((int*)self + unchecked(32)) = *((int*)other + unchecked(32));
        AssignErrorReport((ErrorReport*)((nint)self + unchecked(136)), (ErrorReport*)((nint)other + unchecked(136)));
        *((byte*)self + unchecked(168)) = *((byte*)other + unchecked(168));
        // Returning self lets assignments chain.
        NetInstanceClient* result = self;
        return result;
    }

    internal static unsafe NetInstanceImplementedTCP* AssignTcpInstance(NetInstanceImplementedTCP* self, NetInstanceImplementedTCP* other)
    {
        // The TCP base part is assigned first, then the int at slot 3 (byte offset 12).
        AssignTcpBaseInstance((NetInstanceTCP*)self, (NetInstanceTCP*)other);
        *((int*)self + unchecked(3)) = *((int*)other + unchecked(3));
        NetInstanceImplementedTCP* result = self;
        return result;
    }

    internal static unsafe NetInstance* AssignInstance(NetInstance* self, NetInstance* other)
    {
        *((int*)self + unchecked(1)) = *((int*)other + unchecked(1));
        *((int*)self + unchecked(2)) = *((int*)other + unchecked(2));
        *((int*)self + unchecked(3)) = *((int*)other + unchecked(3));
        // Int slots 1 to 3 (bytes 4 to 15) are copied directly above and the EventFlag at offset
        // 16 through CopyStateFrom; slot 0 is left untouched.
        CopyStateFrom((EventFlag*)((nint)self + unchecked(16)), (EventFlag*)((nint)other + unchecked(16)));
        NetInstance* result = self;
        return result;
    }

    internal static unsafe LockedStatus* CopyLockedStatus(LockedStatus* self, LockedStatus* copyMe)
    {
        // Only the source's section is held while its value is read. SetLockedStatus then takes
        // the destination's own section, so the two sections are never held together.
        LockSection((CriticalSection*)copyMe);
        SetLockedStatus(self, (NetUtility.ConnectionStatus*)((nint)copyMe + unchecked(24)));
        UnlockSection((CriticalSection*)copyMe);
        LockedStatus* result = self;
        return result;
    }

    internal static unsafe void ClearEntryFlag(ServerClientEntry* self)
    {
        *((sbyte*)self + unchecked(44)) = 0;
    }

    /// <summary>
    /// Vector assignment in four cases. An empty source erases self. A source no larger than self's
    /// size is copied over existing elements and the surplus tail destroyed. A source that fits in
    /// capacity overwrites the first size elements and constructs the rest in raw space. Otherwise
    /// the old block is freed and a new one of exactly the source size is reserved. For example,
    /// self with size 2 and capacity 4 receiving 3 elements takes the third case.
    /// </summary>
    internal static unsafe NativeStandard.ClientVector* AssignClientVector(NativeStandard.ClientVector* self, NativeStandard.ClientVector* _Right)
    {
        // Self-assignment is skipped so the copy never reads from storage it is overwriting.
        if (self != _Right)
        {
            // Iterators into self are orphaned before any element changes.
            OrphanAllIterators((NativeStandard._Container_base0*)self);
            if (GetClientVectorSize(_Right) == 0)
            {
                EraseClientVector(self);
            }
            else if (GetClientVectorSize(_Right) <= GetClientVectorSize(self))
            {
                // copyEnd is just past the copied elements; everything from there to self's old
                // last is destroyed, and last is then set to first plus source size times 4.
                NetServerClient** copyEnd = CopyClientRange((NetServerClient**)*((int*)_Right + unchecked(0)), (NetServerClient**)*((int*)_Right + unchecked(1)), (NetServerClient**)*((int*)self + unchecked(0)));
                DestroyClientVectorRange(self, copyEnd, (NetServerClient**)*((int*)self + unchecked(1)));
                *((int*)self + unchecked(1)) = *((int*)self + unchecked(0)) + unchecked((int)(GetClientVectorSize(_Right) * 4));
            }
            else if (GetClientVectorSize(_Right) <= GetClientVectorCapacity(self))
            {
                // middle marks how many source elements fit over self's existing ones. For a
                // source of 3 and self size 2, it is source first plus 8 bytes.
                NetServerClient** middle = (NetServerClient**)(*((int*)_Right + unchecked(0)) + unchecked((int)(GetClientVectorSize(self) * 4)));
                CopyClientRange((NetServerClient**)*((int*)_Right + unchecked(0)), middle, (NetServerClient**)*((int*)self + unchecked(0)));
                *((int*)self + unchecked(1)) = (int)UninitializedCopyClients(self, middle, (NetServerClient**)*((int*)_Right + unchecked(1)), (NetServerClient**)*((int*)self + unchecked(1)));
            }
            else
            {
                // The old block must be freed here, because ReserveClientVector zeroes all three
                // slots before allocating and would otherwise drop the only pointer to it.
                if (*((int*)self + unchecked(0)) != 0)
                {
                    DestroyClientVectorRange(self, (NetServerClient**)*((int*)self + unchecked(0)), (NetServerClient**)*((int*)self + unchecked(1)));
                    DeallocateClientBlock((NativeStandard.ClientAllocator*)((nint)self + unchecked(12)), (NetServerClient**)*((int*)self + unchecked(0)), unchecked((uint)((*((int*)self + unchecked(2)) - *((int*)self + unchecked(0)) >> 2))));
                }

                // ReserveClientVector returns false only for a capacity of 0.
                if (ReserveClientVector(self, GetClientVectorSize(_Right)))
                {
                    *((int*)self + unchecked(1)) = (int)UninitializedCopyClients(self, (NetServerClient**)*((int*)_Right + unchecked(0)), (NetServerClient**)*((int*)_Right + unchecked(1)), (NetServerClient**)*((int*)self + unchecked(0)));
                }
            }
        }

        NativeStandard.ClientVector* result = self;
        return result;
    }

    internal static unsafe uint GetClientVectorSize(NativeStandard.ClientVector* self)
    {
        var result = unchecked((uint)((*((int*)self + unchecked(1)) - *((int*)self + unchecked(0)) >> 2)));
        return result;
    }

    internal static unsafe NetServerClient** GetClientVectorItem(NativeStandard.ClientVector* self, uint _Pos)
    {
        // GetClientVectorItem and GetClientVectorSlot compute the same address, with no bounds
        // check.
        NetServerClient** result = (NetServerClient**)(*((int*)self + unchecked(0)) + unchecked((int)(_Pos * 4)));
        return result;
    }

    internal static unsafe NetServerClient** GetClientVectorSlot(NativeStandard.ClientVector* self, uint _Pos)
    {
        NetServerClient** result = (NetServerClient**)(*((int*)self + unchecked(0)) + unchecked((int)(_Pos * 4)));
        return result;
    }

    internal static unsafe void AddClientToVector(NativeStandard.ClientVector* self, NetServerClient** _Val)
    {
        // If _Val points into the range first..last, growing could move the buffer and leave _Val
        // dangling. Its index is therefore saved first, and the element is later read from the
        // current buffer at that index. For example, _Val at first plus 8 gives index 2.
        if (IsClientPointerInRange(self, AddressOfClient(_Val)))
        {
            uint index = unchecked((uint)(((int)((nint)AddressOfClient(_Val) - *((int*)self + unchecked(0)))) >> 2));
            // Growth happens only when last has reached end, meaning no spare capacity is left;
            // ReserveClientAdditional asks for one more slot.
            if (*((int*)self + unchecked(1)) == *((int*)self + unchecked(2)))
            {
                ReserveClientAdditional(self, 1);
            }

            // NoOpClients has an empty body.
            NoOpClients(self, (NetServerClient**)*((int*)self + unchecked(1)), (NetServerClient**)*((int*)self + unchecked(1)));
            // Constructs the new element at last from the element at the saved index, then
            // advances last by one 4-byte slot.
            ConstructClientAt((NativeStandard.ClientAllocator*)((nint)self + unchecked(12)), (NetServerClient**)*((int*)self + unchecked(1)), (NetServerClient**)(*((int*)self + unchecked(0)) + unchecked((int)(index * 4))));
            *((int*)self + unchecked(1)) = *((int*)self + unchecked(1)) + 4;
        }
        else
        {
            // _Val is outside the buffer, so reallocation cannot move it and it is used directly.
            if (*((int*)self + unchecked(1)) == *((int*)self + unchecked(2)))
            {
                ReserveClientAdditional(self, 1);
            }

            NoOpClients(self, (NetServerClient**)*((int*)self + unchecked(1)), (NetServerClient**)*((int*)self + unchecked(1)));
            ConstructClient((NativeStandard.ClientAllocator*)((nint)self + unchecked(12)), (NetServerClient**)*((int*)self + unchecked(1)), _Val);
            *((int*)self + unchecked(1)) = *((int*)self + unchecked(1)) + 4;
        }
    }

    internal static unsafe NativeStandard.EventQueue* InitEventList(NativeStandard.EventQueue* self)
    {
        // Sets up the node list at the start of the queue and returns self.
        InitEventNodes((NativeStandard.EventNodeBase*)self);
        return self;
    }

    internal static unsafe uint GetEventQueueSize(NativeStandard.EventQueue* self)
    {
        // The count is read from int slot 4 (byte 16) of the node base via GetEventNodeCount.
        var result = GetEventNodeCount((NativeStandard.EventNodeBase*)self);
        return result;
    }

    internal static unsafe uint** GetEventQueueFront(NativeStandard.EventQueue* self)
    {
        uint** result = GetEventNodeFront((NativeStandard.EventNodeBase*)self);
        return result;
    }

    internal static unsafe uint** GetEventQueueFrontAlt(NativeStandard.EventQueue* self)
    {
        uint** result = GetEventNodeFrontAlt((NativeStandard.EventNodeBase*)self);
        return result;
    }

    internal static unsafe uint** GetEventQueueBack(NativeStandard.EventQueue* self)
    {
        uint** result = GetEventNodeBack((NativeStandard.EventNodeBase*)self);
        return result;
    }

    internal static unsafe void PushEventQueue(NativeStandard.EventQueue* self, uint** _Val)
    {
        PushEventNode((NativeStandard.EventNodeBase*)self, _Val);
    }

    internal static unsafe void PopEventQueue(NativeStandard.EventQueue* self)
    {
        PopEventNode((NativeStandard.EventNodeBase*)self);
    }

    internal static unsafe NativeStandard.IntIterator* CreateBeginIterator(NativeStandard.PointerVector* self, NativeStandard.IntIterator* iterator)
    {
        // Begin iterators start at the vector's first slot and end iterators at its last slot;
        // both are tied to the vector through AdoptContainer.
        CreateIteratorFromContainer(iterator, (int*)*((int*)self + unchecked(0)), (NativeStandard._Container_base0*)self);
        NativeStandard.IntIterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStandard.HandleIterator* CreateBeginIterator(NativeStandard.PointerVector* self, NativeStandard.HandleIterator* iterator)
    {
        InitIteratorFromContainer(iterator, (int*)*((int*)self + unchecked(0)), (NativeStandard._Container_base0*)self);
        NativeStandard.HandleIterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStandard.IntIterator* CreateEndIterator(NativeStandard.PointerVector* self, NativeStandard.IntIterator* iterator)
    {
        CreateIteratorFromContainer(iterator, (int*)*((int*)self + unchecked(1)), (NativeStandard._Container_base0*)self);
        NativeStandard.IntIterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStandard.HandleIterator* CreateEndIterator(NativeStandard.PointerVector* self, NativeStandard.HandleIterator* iterator)
    {
        InitIteratorFromContainer(iterator, (int*)*((int*)self + unchecked(1)), (NativeStandard._Container_base0*)self);
        NativeStandard.HandleIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// All three slots are zeroed first, so any block already held is dropped without being freed;
    /// the caller must release it beforehand.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveVector(NativeStandard.PointerVector* self, uint _Capacity)
    {
        *((int*)self + unchecked(0)) = 0;
        *((int*)self + unchecked(1)) = 0;
        *((int*)self + unchecked(2)) = 0;
        bool result;
        // A capacity of 0 returns false and leaves the vector empty.
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            // A capacity above the allocator's maximum calls ThrowVectorLength instead of
            // allocating.
            if (GetVectorAllocatorCapacity(self) < _Capacity)
            {
                ThrowVectorLength(self);
            }
            else
            {
                *((int*)self + unchecked(0)) = (int)AllocateBlock((NativeStandard.PointerAllocator*)((nint)self + unchecked(12)), _Capacity);
                *((int*)self + unchecked(1)) = *((int*)self + unchecked(0));
                *((int*)self + unchecked(2)) = *((int*)self + unchecked(0)) + unchecked((int)(_Capacity * 4));
            }

            result = true;
        }

        return result;
    }

    internal static unsafe void ReserveAdditional(NativeStandard.PointerVector* self, uint _Count)
    {
        uint size = GetVectorSize(self);
        // The check is written as max minus count less than size, so size plus count is never
        // formed before the limit test. For a max of 100, size 98 and count 3, 97 is less than 98
        // and ThrowVectorLength is called.
        if (GetVectorAllocatorCapacity(self) - _Count < size)
        {
            ThrowVectorLength(self);
        }
        else
        {
            size += _Count;
            // Reallocation happens only when the new size exceeds current capacity, using the
            // capacity chosen by CalculateGrowCapacity.
            if (GetVectorCapacity(self) < size)
            {
                ReallocateVector(self, CalculateGrowCapacity(self, size));
            }
        }
    }

    internal static unsafe NativeStandard.PointerVectorBase* InitAllocatorVector(NativeStandard.PointerVectorBase* self, NativeStandard.PointerAllocator* _Al)
    {
        // AssignAllocator returns without copying anything, so in effect only the three slots are
        // set here, all to zero.
        AssignAllocator((NativeStandard.PointerAllocator*)((nint)self + unchecked(12)), _Al);
        *((int*)self + unchecked(0)) = 0;
        *((int*)self + unchecked(1)) = 0;
        *((int*)self + unchecked(2)) = 0;
        return self;
    }

    internal static unsafe NativeStandard.PointerAllocator* GetAllocator(NativeStandard.PointerAllocator* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe NativeStandard.PointerAllocator* AssignAllocator(NativeStandard.PointerAllocator* self, NativeStandard.PointerAllocator* other)
    {
        // Returns self without reading other.
        return self;
    }

    internal static unsafe void ClearHandleFlag(HandleEntry* self)
    {
        *((sbyte*)self + unchecked(44)) = 0;
    }

    internal static unsafe uint GetHandleVectorSize(NativeStandard.HandleVector* self)
    {
        // Same size rule as the other vectors: (last minus first) over 4.
        var result = unchecked((uint)((*((int*)self + unchecked(1)) - *((int*)self + unchecked(0)) >> 2)));
        return result;
    }

    internal static unsafe NetInstanceClient** GetHandleVectorItem(NativeStandard.HandleVector* self, uint _Pos)
    {
        NetInstanceClient** result = (NetInstanceClient**)(*((int*)self + unchecked(0)) + unchecked((int)(_Pos * 4)));
        return result;
    }

    internal static unsafe NetInstanceClient** GetHandleVectorSlot(NativeStandard.HandleVector* self, uint _Pos)
    {
        NetInstanceClient** result = (NetInstanceClient**)(*((int*)self + unchecked(0)) + unchecked((int)(_Pos * 4)));
        return result;
    }

    internal static unsafe void AddHandleToVector(NativeStandard.HandleVector* self, NetInstanceClient** _Val)
    {
        // Same in-buffer handling as AddClientToVector, for NetInstanceClient pointers. If _Val
        // lies in the buffer, its index is saved before any growth, and the new element is copied
        // from that index in the current buffer.
        if (IsHandlePointerInRange(self, AddressOfHandle(_Val)))
        {
            uint index = unchecked((uint)(((int)((nint)AddressOfHandle(_Val) - *((int*)self + unchecked(0)))) >> 2));
            if (*((int*)self + unchecked(1)) == *((int*)self + unchecked(2)))
            {
                ReserveHandleAdditional(self, 1);
            }

            NoOpClientHandles(self, (NetInstanceClient**)*((int*)self + unchecked(1)), (NetInstanceClient**)*((int*)self + unchecked(1)));
            ConstructHandleAt((NativeStandard.HandleAllocator*)((nint)self + unchecked(12)), (NetInstanceClient**)*((int*)self + unchecked(1)), (NetInstanceClient**)(*((int*)self + unchecked(0)) + unchecked((int)(index * 4))));
            *((int*)self + unchecked(1)) = *((int*)self + unchecked(1)) + 4;
        }
        else
        {
            if (*((int*)self + unchecked(1)) == *((int*)self + unchecked(2)))
            {
                ReserveHandleAdditional(self, 1);
            }

            NoOpClientHandles(self, (NetInstanceClient**)*((int*)self + unchecked(1)), (NetInstanceClient**)*((int*)self + unchecked(1)));
            ConstructHandle((NativeStandard.HandleAllocator*)((nint)self + unchecked(12)), (NetInstanceClient**)*((int*)self + unchecked(1)), _Val);
            *((int*)self + unchecked(1)) = *((int*)self + unchecked(1)) + 4;
        }
    }

    internal static unsafe void SetLockedStatus(LockedStatus* self, NetUtility.ConnectionStatus* paraObject)
    {
        // The status value lives in int slot 6 (byte 24) of the LockedStatus, the same slot
        // CopyLockedStatus passes as the source. It is written only while the section at the start
        // of the LockedStatus is held.
        LockSection((CriticalSection*)self);
        *((int*)self + unchecked(6)) = *((int*)paraObject);
        UnlockSection((CriticalSection*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEntryFlagClear(ServerClientEntry* self)
    {
        int flag;
        // Returns true when the byte at offset 44, set by CopyEntryFrom, is zero.
        if (*((byte*)self + unchecked(44)) == 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        var result = flag != 0;
        return result;
    }

    internal static unsafe uint GetClientVectorCapacity(NativeStandard.ClientVector* self)
    {
        // Capacity is (end minus first) over 4, so a vector whose end equals first has zero
        // capacity.
        var result = unchecked((uint)((*((int*)self + unchecked(2)) - *((int*)self + unchecked(0)) >> 2)));
        return result;
    }

    internal static unsafe NativeStandard.ClientConstIterator* CreateClientBeginIterator(NativeStandard.ClientVector* self, NativeStandard.ClientConstIterator* iterator)
    {
        // Const and mutable begin iterators both start at first and are tied to the vector; the
        // end variants below start at last.
        InitClientConstIterator(iterator, (NetServerClient**)*((int*)self + unchecked(0)), (NativeStandard._Container_base0*)self);
        NativeStandard.ClientConstIterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStandard.ClientIterator* CreateClientBeginIterator(NativeStandard.ClientVector* self, NativeStandard.ClientIterator* iterator)
    {
        InitClientIterator(iterator, (NetServerClient**)*((int*)self + unchecked(0)), (NativeStandard._Container_base0*)self);
        NativeStandard.ClientIterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStandard.ClientConstIterator* CreateClientEndIterator(NativeStandard.ClientVector* self, NativeStandard.ClientConstIterator* iterator)
    {
        InitClientConstIterator(iterator, (NetServerClient**)*((int*)self + unchecked(1)), (NativeStandard._Container_base0*)self);
        NativeStandard.ClientConstIterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStandard.ClientIterator* CreateClientEndIterator(NativeStandard.ClientVector* self, NativeStandard.ClientIterator* iterator)
    {
        InitClientIterator(iterator, (NetServerClient**)*((int*)self + unchecked(1)), (NativeStandard._Container_base0*)self);
        NativeStandard.ClientIterator* result = iterator;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveClientVector(NativeStandard.ClientVector* self, uint _Capacity)
    {
        *((int*)self + unchecked(0)) = 0;
        *((int*)self + unchecked(1)) = 0;
        *((int*)self + unchecked(2)) = 0;
        bool result;
        if (_Capacity == 0)
        {
            result = false;
        }
        else
        {
            if (GetClientAllocatorCapacity(self) < _Capacity)
            {
                ThrowClientVectorLength(self);
            }
            else
            {
                *((int*)self + unchecked(0)) = (int)AllocateClientBlock((NativeStandard.ClientAllocator*)((nint)self + unchecked(12)), _Capacity);
                *((int*)self + unchecked(1)) = *((int*)self + unchecked(0));
                *((int*)self + unchecked(2)) = *((int*)self + unchecked(0)) + unchecked((int)(_Capacity * 4));
            }

            result = true;
        }

        return result;
    }

    internal static unsafe void DestroyClientVectorRange(NativeStandard.ClientVector* self, NetServerClient** _First, NetServerClient** _Last)
    {
        // Passes the allocator stored 12 bytes into the vector.
        DestroyClientRange(_First, _Last, (NativeStandard.ClientAllocator*)((nint)self + unchecked(12)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsClientPointerInRange(NativeStandard.ClientVector* self, NetServerClient** _Ptr)
    {
        int flag;
        // Unsigned comparisons test first <= _Ptr < last. A pointer equal to last, or into spare
        // capacity past last, counts as outside.
        if (!((uint)_Ptr >= (uint)(*((int*)self + unchecked(1)))) && !((uint)(*((int*)self + unchecked(0))) > (uint)_Ptr))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        var result = flag != 0;
        return result;
    }

    internal static unsafe void ReserveClientAdditional(NativeStandard.ClientVector* self, uint _Count)
    {
        // Same limit test as ReserveAdditional, written so that size plus count is never formed
        // before the check.
        uint size = GetClientVectorSize(self);
        if (GetClientAllocatorCapacity(self) - _Count < size)
        {
            ThrowClientVectorLength(self);
        }
        else
        {
            size += _Count;
            if (GetClientVectorCapacity(self) < size)
            {
                ReallocateClientVector(self, CalculateClientGrowCapacity(self, size));
            }
        }
    }

    internal static unsafe void ClearClientVector(NativeStandard.ClientVector* self)
    {
        // Same teardown order as ClearVector: orphan iterators, destroy, free by capacity, then
        // zero the slots.
        if (*((int*)self + unchecked(0)) != 0)
        {
            OrphanAllIterators((NativeStandard._Container_base0*)self);
            DestroyClientVectorRange(self, (NetServerClient**)*((int*)self + unchecked(0)), (NetServerClient**)*((int*)self + unchecked(1)));
            DeallocateClientBlock((NativeStandard.ClientAllocator*)((nint)self + unchecked(12)), (NetServerClient**)*((int*)self + unchecked(0)), unchecked((uint)((*((int*)self + unchecked(2)) - *((int*)self + unchecked(0)) >> 2))));
        }

        *((int*)self + unchecked(0)) = 0;
        *((int*)self + unchecked(1)) = 0;
        *((int*)self + unchecked(2)) = 0;
    }

    internal static unsafe void NoOpClients(NativeStandard.ClientVector* self, NetServerClient** first, NetServerClient** last)
    {
    }

    internal static unsafe NativeStandard.ClientVectorBase* InitClientAllocatorVector(NativeStandard.ClientVectorBase* self, NativeStandard.ClientAllocator* _Al)
    {
        // The allocator assignment copies nothing, so this only zeroes first, last and end.
        AssignClientAllocator((NativeStandard.ClientAllocator*)((nint)self + unchecked(12)), _Al);
        *((int*)self + unchecked(0)) = 0;
        *((int*)self + unchecked(1)) = 0;
        *((int*)self + unchecked(2)) = 0;
        return self;
    }

    internal static unsafe void ReleaseClientAllocatorNoOp(NativeStandard.ClientVectorBase* self)
    {
    }

    internal static unsafe NativeStandard.ClientAllocator* GetClientAllocator(NativeStandard.ClientAllocator* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe NativeStandard.ClientAllocator* AssignClientAllocator(NativeStandard.ClientAllocator* self, NativeStandard.ClientAllocator* other)
    {
        return self;
    }

    internal static unsafe void DeallocateClientBlock(NativeStandard.ClientAllocator* self, NetServerClient** _Ptr, uint count)
    {
        // The count is not used; the block is released with delete.
        delete(_Ptr);
    }

    internal static unsafe uint GetEventNodeCount(NativeStandard.EventNodeBase* self)
    {
        // The node count sits in int slot 4, byte offset 16, of the node base.
        var result = unchecked((uint)(*((int*)self + unchecked(4))));
        return result;
    }

    internal static unsafe uint GetVectorCapacity(NativeStandard.PointerVector* self)
    {
        var result = unchecked((uint)((*((int*)self + unchecked(2)) - *((int*)self + unchecked(0)) >> 2)));
        return result;
    }

    internal static unsafe uint GetVectorAllocatorCapacity(NativeStandard.PointerVector* self)
    {
        // The maximum element count comes from the allocator at offset 12.
        var result = GetAllocatorMaxSize((NativeStandard.PointerAllocator*)((nint)self + unchecked(12)));
        return result;
    }

    /// <summary>
    /// Capacity grows by half its current value unless that would pass the allocator maximum, in
    /// which case grown becomes 0. Either way the result is raised to at least _Count. For example,
    /// capacity 4 with a request for 5 gives 6, capacity 0 with a request for 1 gives 1, and
    /// capacity 1 gives 1 plus 0, so the request decides.
    /// </summary>
    internal static unsafe uint CalculateGrowCapacity(NativeStandard.PointerVector* self, uint _Count)
    {
        uint capacity = GetVectorCapacity(self);
        int grown;
        // Testing max minus half against capacity avoids computing capacity plus half when it
        // could pass the maximum.
        if (GetVectorAllocatorCapacity(self) - capacity / 2 < capacity)
        {
            grown = 0;
        }
        else
        {
            grown = unchecked((int)(capacity + capacity / 2));
        }

        capacity = unchecked((uint)(grown));
        if (capacity < _Count)
        {
            capacity = _Count;
        }

        return capacity;
    }

    internal static unsafe int* AllocateBlock(NativeStandard.PointerAllocator* self, uint _Count)
    {
        int* result = AllocateIntArray(_Count, 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHandleFlagClear(HandleEntry* self)
    {
        int flag;
        // Returns true when the byte at offset 44 is zero; ClearHandleFlag sets it to that.
        if (*((byte*)self + unchecked(44)) == 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        var result = flag != 0;
        return result;
    }

    internal static unsafe NativeStandard.HandleVectorConstIterator* CreateHandleBeginIterator(NativeStandard.HandleVector* self, NativeStandard.HandleVectorConstIterator* iterator)
    {
        // Begin iterators start at the handle vector's first slot and end iterators at its last
        // slot, each tied to the vector.
        InitHandleConstIterator(iterator, (NetInstanceClient**)*((int*)self + unchecked(0)), (NativeStandard._Container_base0*)self);
        NativeStandard.HandleVectorConstIterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStandard.HandleVectorIterator* CreateHandleBeginIterator(NativeStandard.HandleVector* self, NativeStandard.HandleVectorIterator* iterator)
    {
        InitHandleIterator(iterator, (NetInstanceClient**)*((int*)self + unchecked(0)), (NativeStandard._Container_base0*)self);
        NativeStandard.HandleVectorIterator* result = iterator;
        return result;
    }

    internal static unsafe NativeStandard.HandleVectorIterator* CreateHandleEndIterator(NativeStandard.HandleVector* self, NativeStandard.HandleVectorIterator* iterator)
    {
        InitHandleIterator(iterator, (NetInstanceClient**)*((int*)self + unchecked(1)), (NativeStandard._Container_base0*)self);
        NativeStandard.HandleVectorIterator* result = iterator;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHandlePointerInRange(NativeStandard.HandleVector* self, NetInstanceClient** _Ptr)
    {
        int flag;
        // Same half-open range test as IsClientPointerInRange: a pointer at last counts as
        // outside.
        if (!((uint)_Ptr >= (uint)(*((int*)self + unchecked(1)))) && !((uint)(*((int*)self + unchecked(0))) > (uint)_Ptr))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        var result = flag != 0;
        return result;
    }

    internal static unsafe void ReserveHandleAdditional(NativeStandard.HandleVector* self, uint _Count)
    {
        // Same limit test and growth rule as the client vector, applied to handles.
        uint size = GetHandleVectorSize(self);
        if (GetHandleAllocatorCapacity(self) - _Count < size)
        {
            ThrowHandleVectorLength(self);
        }
        else
        {
            size += _Count;
            if (GetHandleVectorCapacity(self) < size)
            {
                ReallocateHandleVector(self, CalculateHandleGrowCapacity(self, size));
            }
        }
    }

    internal static unsafe void ClearHandleVector(NativeStandard.HandleVector* self)
    {
        // Same teardown order as ClearVector, with DeallocateHandleRange in place of the destroy
        // step.
        if (*((int*)self + unchecked(0)) != 0)
        {
            OrphanAllIterators((NativeStandard._Container_base0*)self);
            DeallocateHandleRange(self, (NetInstanceClient**)*((int*)self + unchecked(0)), (NetInstanceClient**)*((int*)self + unchecked(1)));
            DeallocateHandleBlock((NativeStandard.HandleAllocator*)((nint)self + unchecked(12)), (NetInstanceClient**)*((int*)self + unchecked(0)), unchecked((uint)((*((int*)self + unchecked(2)) - *((int*)self + unchecked(0)) >> 2))));
        }

        *((int*)self + unchecked(0)) = 0;
        *((int*)self + unchecked(1)) = 0;
        *((int*)self + unchecked(2)) = 0;
    }

    internal static unsafe void NoOpClientHandles(NativeStandard.HandleVector* self, NetInstanceClient** first, NetInstanceClient** last)
    {
    }

    internal static unsafe NativeStandard.HandleVectorBase* InitHandleAllocatorVector(NativeStandard.HandleVectorBase* self, NativeStandard.HandleAllocator* _Al)
    {
        // Only the three slots are really set here; the allocator assignment copies nothing.
        AssignHandleAllocator((NativeStandard.HandleAllocator*)((nint)self + unchecked(12)), _Al);
        *((int*)self + unchecked(0)) = 0;
        *((int*)self + unchecked(1)) = 0;
        *((int*)self + unchecked(2)) = 0;
        return self;
    }

    internal static unsafe void ReleaseHandleAllocatorNoOp(NativeStandard.HandleVectorBase* self)
    {
    }

    internal static unsafe NativeStandard.HandleAllocator* GetHandleAllocator(NativeStandard.HandleAllocator* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe NativeStandard.HandleAllocator* AssignHandleAllocator(NativeStandard.HandleAllocator* self, NativeStandard.HandleAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Stores the raw element pointer in the iterator's first slot, then ties the iterator to the
    /// container through AdoptContainer.
    /// </summary>
    internal static unsafe NativeStandard.HandleIterator* InitIteratorFromContainer(NativeStandard.HandleIterator* self, int* _Parg, NativeStandard._Container_base0* _Pvector)
    {
        *((int*)self + unchecked(0)) = (int)_Parg;
        AdoptContainer((NativeStandard._Iterator_base0*)self, _Pvector);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(NativeStandard.HandleIterator* self, NativeStandard.HandleIterator* _Right)
    {
        int flag;
        // Returns the negation of AreIteratorsEqual.
        if (!AreIteratorsEqual(self, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        var result = flag != 0;
        return result;
    }

    internal static unsafe NativeStandard.IntIterator* CreateIteratorFromContainer(NativeStandard.IntIterator* self, int* _Parg, NativeStandard._Container_base0* _Pvector)
    {
        // Reuses the handle-iterator initializer, so IntIterator must keep its element pointer in
        // slot 0 like HandleIterator.
        InitIteratorFromContainer((NativeStandard.HandleIterator*)self, _Parg, _Pvector);
        return self;
    }

    internal static unsafe NativeStandard.IntIterator* OffsetIterator(NativeStandard.IntIterator* self, int _Off)
    {
        // Advances by _Off elements through AdvanceIterator on the handle-iterator layout and
        // returns self.
        AdvanceIterator((NativeStandard.HandleIterator*)self, _Off);
        NativeStandard.IntIterator* result = self;
        return result;
    }

    internal static unsafe NetServerClient** GetClientIteratorPointer(NativeStandard.ClientIterator* self)
    {
        // Reads the raw element pointer in slot 0 without checking which container the iterator
        // belongs to.
        NetServerClient** result = (NetServerClient**)*((int*)self + unchecked(0));
        return result;
    }

    internal static unsafe NetInstanceClient** GetHandleIteratorPointer(NativeStandard.HandleVectorIterator* self)
    {
        NetInstanceClient** result = (NetInstanceClient**)*((int*)self + unchecked(0));
        return result;
    }

    internal static unsafe void ReleaseHandleIterator(NativeStandard.HandleIteratorWrapper* self)
    {
        // Releasing the wrapper orphans the underlying iterator through its base, detaching it
        // from the container it was tied to.
        ReleaseHandleIteratorBase((NativeStandard.HandleIteratorBase*)self);
    }

    internal static unsafe void ReleaseHandleIteratorBase(NativeStandard.HandleIteratorBase* self)
    {
        OrphanIterator((NativeStandard._Iterator_base12*)self);
    }

    internal static unsafe uint GetClientAllocatorCapacity(NativeStandard.ClientVector* self)
    {
        uint result = GetClientAllocatorMaxSize((NativeStandard.ClientAllocator*)((nint)self + unchecked(12)));
        return result;
    }

    /// <summary>
    /// Same growth rule as CalculateGrowCapacity; for example, capacity 6 with a request for 7
    /// gives 9.
    /// </summary>
    internal static unsafe uint CalculateClientGrowCapacity(NativeStandard.ClientVector* self, uint _Count)
    {
        uint capacity = GetClientVectorCapacity(self);
        int grown;
        if (GetClientAllocatorCapacity(self) - capacity / 2 < capacity)
        {
            grown = 0;
        }
        else
        {
            grown = unchecked((int)(capacity + capacity / 2));
        }

        capacity = unchecked((uint)(grown));
        if (capacity < _Count)
        {
            capacity = _Count;
        }

        return capacity;
    }

    internal static unsafe NetServerClient** AllocateClientBlock(NativeStandard.ClientAllocator* self, uint _Count)
    {
        // Supplies the fresh block that ReserveClientVector stores as first.
        NetServerClient** result = AllocateClientArray(_Count, 0);
        return result;
    }

}
