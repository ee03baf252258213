using System.Runtime.InteropServices;

internal unsafe partial class Module1 {
    /// <summary>Determines whether or not two simple sockets differ</summary>
    /// <param name="socket">The left hand socket</param>
    /// <param name="compare">The right hand socket</param>
    /// <returns>true if the two sockets are not equal, false otherwise</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreSocketsDifferent(NetSocketSimple* socket, NetSocketSimple* compare) {
        int different;
        if (!SocketHandlesEqual(socket, compare)) {
            different = 1;
        } else {
            different = 0;
        }

        bool result = (different != 0);
        return result;
    }

    /// <summary>Copies a simple socket</summary>
    /// <param name="socket">The destination socket</param>
    /// <param name="source">The source socket</param>
    /// <returns>A pointer to the destination</returns>
    internal static NetSocketSimple* CopySocketSimple(NetSocketSimple* socket, NetSocketSimple* source) {
        AssignSocketSimple(socket, source);
        NetSocketSimple* result = socket;
        return result;
    }

    /// <summary>Determines whether or not the socket handle is valid</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>true if the socket handle is not -1, false otherwise</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasValidHandle(NetSocketSimple* socket) {
        int valid;
        // -1 is the value Winsock uses for INVALID_SOCKET on this 32-bit layout.
        if (*(int*)((byte*)socket + 96) != -1) {
            valid = 1;
        } else {
            valid = 0;
        }

        bool result = (valid != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsClosing(NetSocketSimple* socket) {
        bool result = (*((byte*)socket + 50) != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsActive(NetSocketSimple* socket) {
        bool result = (*((byte*)socket + 4) != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsListening(NetSocketSimple* socket) {
        bool result = (*((byte*)socket + 51) != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsConnected(NetSocketSimple* socket) {
        bool result = (*((byte*)socket + 49) != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBound(NetSocketSimple* socket) {
        bool result = (*((byte*)socket + 48) != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsClosed(NetSocketSimple* socket) {
        bool result = (*((byte*)socket + 52) != 0);
        return result;
    }

    /// <summary>Accessor function for operational</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>true if and only if this socket is operational</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsOperational(NetSocketSimple* socket) {
        bool result = (*((byte*)socket + 5) != 0);
        return result;
    }

    /// <summary>Setter function for operational</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void SetOperational(NetSocketSimple* socket, [MarshalAs(UnmanagedType.U1)] bool operational) {
        *(bool*)((byte*)socket + 5) = operational;
    }

    /// <summary>Gets the unified address.</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>A pointer to the unified address</returns>
    internal static NetAddress* GetAddress(NetSocketSimple* socket) {
        NetAddress* result = (NetAddress*)((byte*)socket + 8);
        return result;
    }

    /// <summary>A wrapper around clear. Might be nice later for instrumentation purposes</summary>
    /// <param name="address">The object upon which this event occurs</param>
    internal static void ResetAddress(NetAddress* address) {
        ClearAddress(address);
    }

    /// <summary>A wrapper around copy. Might be nice later for instrumentation purposes</summary>
    /// <param name="address">The destination</param>
    /// <param name="copyMe">The source</param>
    /// <returns>Returns the result of the copy.</returns>
    internal static NetAddress* CopyAddress(NetAddress* address, NetAddress* copyMe) {
        NetAddress* result = CopyAddressLocked(address, copyMe);
        return result;
    }

    /// <summary>Checks to see if two addresses are equal</summary>
    /// <param name="address">Address 1</param>
    /// <param name="testMe">Address 2</param>
    /// <returns>true if the two addresses are equal, i.e. they have the same family, port and ip, false otherwise</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AddressEquals(NetAddress* address, NetAddress* testMe) {
        int equal;
        bool result;
        // The address lock is taken first and the testMe lock second, and they are released in
        // reverse order. Family (24), port (26) and ip (28) are all compared as stored, so the
        // port is compared in network byte order.
        LockSection((CriticalSection*)address);
        LockSection((CriticalSection*)testMe);
        if (*(int*)((byte*)address + 28) == *(int*)((byte*)testMe + 28) && *(ushort*)((byte*)address + 24) == *(ushort*)((byte*)testMe + 24) && *(ushort*)((byte*)address + 26) == *(ushort*)((byte*)testMe + 26)) {
            equal = 1;
        } else {
            equal = 0;
        }

        bool isEqual = (equal != 0);
        UnlockSection((CriticalSection*)testMe);
        UnlockSection((CriticalSection*)address);
        result = isEqual;
        return result;
    }

    /// <summary>Checks to see if two addresses are not equal</summary>
    /// <param name="address">Address 1</param>
    /// <param name="testMe">Address 2</param>
    /// <returns>true if the two addresses are not equal, false otherwise</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AddressNotEquals(NetAddress* address, NetAddress* testMe) {
        int notEqual;
        if (!AddressEquals(address, testMe)) {
            notEqual = 1;
        } else {
            notEqual = 0;
        }

        bool result = (notEqual != 0);
        return result;
    }

    /// <summary>Clears the address: zeroes it, sets the family to AF_INET and the ip to 0</summary>
    /// <param name="address">The object upon which this event occurs</param>
    internal static void ClearAddress(NetAddress* address) {
        LockSection((CriticalSection*)address);
        RtlSecureZeroMemory((byte*)address + 24, 16u);
        *(short*)((byte*)address + 24) = 2;
        *(int*)((byte*)address + 28) = 0;
        UnlockSection((CriticalSection*)address);
    }

    /// <summary>Might make this more general later. For now simply returns the sockaddr for an IPv4 internet address</summary>
    /// <param name="address">The object upon which this event occurs</param>
    /// <returns>A pointer to the IPv4 sockaddr IN structure</returns>
    internal static sockaddr_in* GetSockAddrIn(NetAddress* address) {
        // The sockaddr_in begins at offset 24 of the address. Family, port and ip are its fields,
        // and the lock at the start of the address guards them. The pointer returned here is read
        // or written without that lock.
        sockaddr_in* result = (sockaddr_in*)((byte*)address + 24);
        return result;
    }

    /// <summary>Might make this more general later. For now simply returns the sockaddr for an IPv4 internet address</summary>
    /// <param name="address">The object upon which this event occurs</param>
    /// <returns>A pointer to the IPv4 sockaddr IN structure</returns>
    internal static sockaddr_in* GetSockAddrInPointer(NetAddress* address) {
        sockaddr_in* result = (sockaddr_in*)((byte*)address + 24);
        return result;
    }

    /// <summary>Retrieves the port associated with this address in host byte order</summary>
    /// <param name="address">The object upon which this event occurs</param>
    /// <returns>The port associated with this address</returns>
    internal static ushort GetPort(NetAddress* address) {
        LockSection((CriticalSection*)address);
        ushort result;
        // The port is stored in network byte order. On a little-endian host, port 80 is held as
        // 0x5000, and ntohs turns that back into 80.
        ushort port = ntohs(*(ushort*)((byte*)address + 26));
        UnlockSection((CriticalSection*)address);
        result = port;
        return result;
    }

    /// <summary>Retrieves the family associated with this address</summary>
    /// <param name="address">The object upon which this event occurs</param>
    /// <returns>The family associated with this address</returns>
    internal static ushort GetFamily(NetAddress* address) {
        LockSection((CriticalSection*)address);
        ushort result;
        ushort family = *(ushort*)((byte*)address + 24);
        UnlockSection((CriticalSection*)address);
        result = family;
        return result;
    }

    /// <summary>Setter function for the port field</summary>
    /// <param name="address">The object upon which this event occurs</param>
    /// <param name="port">The new port, specified in host byte order</param>
    internal static void SetPort(NetAddress* address, ushort port) {
        LockSection((CriticalSection*)address);
        *(ushort*)((byte*)address + 26) = htons(port);
        UnlockSection((CriticalSection*)address);
    }

    /// <summary>Setter function for the family field</summary>
    /// <param name="address">The object upon which this event occurs</param>
    /// <param name="family">The new ip address family</param>
    internal static void SetFamily(NetAddress* address, ushort family) {
        LockSection((CriticalSection*)address);
        *(ushort*)((byte*)address + 24) = family;
        UnlockSection((CriticalSection*)address);
    }

    /// <summary>Retrieves the ip address</summary>
    /// <param name="address">The object upon which this event occurs</param>
    /// <returns>The ip address associated with this address</returns>
    internal static uint GetIpAddress(NetAddress* address) {
        LockSection((CriticalSection*)address);
        uint result;
        // The ip is returned as stored in sockaddr_in, in network byte order, without any
        // conversion.
        uint ip = (uint)(*(int*)((byte*)address + 28));
        UnlockSection((CriticalSection*)address);
        result = ip;
        return result;
    }

    /// <summary>Stores the handle of the send event, then sets up the buffers with the given length</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <param name="bufferLength">Length of the buffer.</param>
    internal static void InitializeBuffers(NetSocket* socket, uint bufferLength) {
        *(int*)((byte*)socket + 204) = (int)GetEventHandle((ConcurrencyEvent*)((byte*)socket + 176));
        NewReceiveBuffer(socket, bufferLength);
    }

    /// <summary>Releases the handle's lock.</summary>
    /// <param name="handle">The handle whose lock goes</param>
    internal static void ReleaseLockHandle(LockHandle* handle) {
        ReleaseSection((CriticalSection*)handle);
    }

    /// <summary>Common IOCP Accounting</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <param name="overlapped">The overlapped arguments for this event</param>
    /// <param name="success">true if and only if the event succeeded</param>
    /// <param name="shuttingDown">States whether or not we're shutting down the entire server</param>
    internal static void OnIoCompleted(NetSocket* socket, _OVERLAPPED* overlapped, [MarshalAs(UnmanagedType.U1)] bool success, [MarshalAs(UnmanagedType.U1)] bool shuttingDown) {
        // IsForeignOverlapped runs on every completion, successful or not. Only a failure that IsForeignOverlapped answers with
        // true, while the server is not shutting down, raises the pending-send event so that the
        // queued send is tried again.
        bool expected = true;
        if (!success) {
            if (IsForeignOverlapped(socket, overlapped) == expected && !shuttingDown) {
                SignalPendingSend(socket);
            }
        } else {
            // The result is ignored on success; IsForeignOverlapped is called only for its bookkeeping.
            IsForeignOverlapped(socket, overlapped);
        }
    }

    /// <summary>copies the source operand into to the destination operand</summary>
    /// <param name="socket">The destination, which shall be overwritten with a copy of the source operand</param>
    /// <param name="source">The source, which shall be copied into the destination operand</param>
    /// <returns>The destination operand</returns>
    internal static NetSocket* CopySocket(NetSocket* socket, NetSocket* source) {
        CopySocketSimple((NetSocketSimple*)socket, (NetSocketSimple*)source);
        // Offset 208 also feeds the buffer set-up. When the two sizes differ, the buffers at 212
        // are released and rebuilt with the source's value. When they match, the existing buffers
        // are kept.
        if (*(int*)((byte*)socket + 208) != *(int*)((byte*)source + 208)) {
            FreeBufferHandle(*(int*)((byte*)socket + 212));
            NewReceiveBuffer(socket, (uint)(*(int*)((byte*)source + 208)));
        }

        // The current buffer list is copied last, after the buffers it refers to are set up.
        CopyHandleValue((LockHandle*)((byte*)socket + 120), (LockHandle*)((byte*)source + 120));
        NetSocket* result = socket;
        return result;
    }

    /// <summary>Sets the manual reference counters to zero.</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void ResetState(NetSocket* socket) {
        *(int*)((byte*)socket + 188) = 0;
        *(int*)((byte*)socket + 192) = 0;
        *(int*)((byte*)socket + 196) = 0;
        *(int*)((byte*)socket + 200) = 0;
        *(int*)((byte*)socket + 196) = 0;
        *(int*)((byte*)socket + 216) = 0;
    }

    /// <summary>Closes a socket for Input/Output, then deallocates the corresponding memory</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void Shutdown(NetSocket* socket) {
        bool expected = true;
        // A handle of -1 means nothing was opened, so the whole teardown, including the final
        // release by FreeSocketHandles, is skipped.
        if (HasValidHandle((NetSocketSimple*)socket) == expected) {
            CloseSocket((NetSocketSimple*)socket);
            WaitForEvent((ConcurrencyEvent*)((byte*)socket + 176));
            // With a completion queue, the loop polls TryFinishClose every millisecond until it reports true,
            // then waits on the close event at 232. Without one, MarkSocketClosed runs directly and the close
            // event is set here, so nothing later waits on it.
            if (HasQueue() == expected) {
                while (!TryFinishClose(socket)) {
                    Sleep(1u);
                }
                WaitForEvent((ConcurrencyEvent*)((byte*)socket + 232));
            } else {
                MarkSocketClosed(socket);
                SetEventState((ConcurrencyEvent*)((byte*)socket + 232), true);
            }

            // Memory is released only after the I/O event and the close event have both been
            // handled above.
            FreeSocketHandles(socket);
        }
    }

    /// <summary>Sets the concurrency event for this socket, indicating that it can shutdown</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void SignalIoEvent(NetSocket* socket) {
        SetEventState((ConcurrencyEvent*)((byte*)socket + 176), true);
    }

    /// <summary>Associates the socket handle with the completion key of this socket</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void AssociateHandle(NetSocket* socket) {
        // The socket handle at 96 and the completion key at 100 are handed over together.
        // InitializeTcp depends on the handle already being set when this runs.
        PostQueueItem(*(void**)((byte*)socket + 96), (CompletionKey*)((byte*)socket + 100));
    }

    /// <summary>Getter function for the receive buffer length</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>Returns the receive buffer length</returns>
    internal static uint GetRecvBufferLength(NetSocket* socket) {
        uint result = (uint)(*(int*)((byte*)socket + 208));
        return result;
    }

    /// <summary>tells us whether or not the given overlapped belongs to this socket</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <param name="overlapped">The argument for this event</param>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsOverlappedOwner(NetSocket* socket, _OVERLAPPED* overlapped) {
        int owner;
        // Ownership is pointer identity. The socket's own overlapped structure lives at offset
        // 188, and no other overlapped belongs to it.
        if ((byte*)socket + 188 == (byte*)overlapped) {
            owner = 1;
        } else {
            owner = 0;
        }

        bool result = (owner != 0);
        return result;
    }

    /// <summary>Reads the pending send event and then resets it</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>returns the state of the event before the reset</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ConsumeEvent(NetSocket* socket) {
        bool result;
        // The state is read before the event is cleared, so the caller learns whether a send was
        // pending.
        bool signaled = IsEventSet((ConcurrencyEvent*)((byte*)socket + 220));
        SetEventState((ConcurrencyEvent*)((byte*)socket + 220), false);
        result = signaled;
        return result;
    }

    /// <summary>signals the pending send event</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void SignalPendingSend(NetSocket* socket) {
        SetEventState((ConcurrencyEvent*)((byte*)socket + 220), true);
    }

    /// <summary>signals the close event</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void SignalCloseDone(NetSocket* socket) {
        SetEventState((ConcurrencyEvent*)((byte*)socket + 232), true);
    }

    /// <summary>Determines whether or not this socket holds a buffer</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>true if and only if this socket holds a buffer</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasPendingBuffer(NetSocket* socket) {
        int pending;
        // A null current buffer list means nothing is pending.
        if (GetHandleValue((LockHandle*)((byte*)socket + 120)) != null) {
            pending = 1;
        } else {
            pending = 0;
        }

        bool result = (pending != 0);
        return result;
    }

    /// <summary>Moves the current buffer list into the saved slot and clears the current one</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void SaveBufferList(NetSocket* socket) {
        // The current list is copied into the saved slot before it is cleared. Reversing these two
        // lines would lose the list.
        CopyHandleValue((LockHandle*)((byte*)socket + 148), (LockHandle*)((byte*)socket + 120));
        CopyHandleValue((LockHandle*)((byte*)socket + 120), null);
    }

    /// <summary>Moves the saved buffer list back into the current slot and clears the saved one</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void RestoreBufferList(NetSocket* socket) {
        // Same order as SaveBufferList: copy first, then clear the source slot.
        CopyHandleValue((LockHandle*)((byte*)socket + 120), (LockHandle*)((byte*)socket + 148));
        CopyHandleValue((LockHandle*)((byte*)socket + 148), null);
    }

    /// <summary>Associates this socket with a given instance.</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <param name="instance">The instance to associate with</param>
    internal static void AttachInstance(NetSocket* socket, NetInstance* instance) {
        SetKeyInstance((CompletionKey*)((byte*)socket + 100), instance);
    }

    /// <summary>Associates this socket with a given client</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <param name="clientID">The client to associate with</param>
    internal static void SetClientId(NetSocket* socket, uint clientID) {
        SetKeyClientId((CompletionKey*)((byte*)socket + 100), clientID);
    }

    /// <summary>Test stub</summary>
    /// <param name="socket">The receiving socket object</param>
    /// <returns>false</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsConnectedStub(TestNetSocket* socket) {
        bool result = false;
        return result;
    }

    /// <summary>Test stub for sending a packet</summary>
    /// <param name="socket">The receiving socket object</param>
    /// <param name="packet">The packet we are sending</param>
    /// <param name="block">true if and only if this send is blocking</param>
    /// <param name="sendToAddr">The address to which we are sending our packet</param>
    /// <param name="timeout">The maximum of time to await the send to complete</param>
    /// <returns>Always returns a completed status</returns>
    internal static NetUtility.SendStatus SendStub(TestNetSocket* socket, Packet* packet, [MarshalAs(UnmanagedType.U1)] bool block, NetAddress* sendToAddr, uint timeout) {
        NetUtility.SendStatus result = NetUtility.SendStatus.Completed;
        return result;
    }

    /// <summary>Retrieves the protocol associated with this socket</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>Returns TCP</returns>
    internal static NetSocketSimple.Protocol GetProtocolStub(TestNetSocket* socket) {
        NetSocketSimple.Protocol result = NetSocketSimple.Protocol.TCP;
        return result;
    }

    /// <summary>A wrapper around reset.</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void ShutdownTestSocket(TestNetSocket* socket) {
        Shutdown((NetSocket*)socket);
    }

    /// <summary>Setter function for the maximum allowed memory usage.</summary>
    /// <param name="socket">The socket upon which this event occurs</param>
    /// <param name="memoryLimit">The new allowable memory usage</param>
    internal static void SetMemoryLimit(NetSocket* socket, uint memoryLimit) {
        // The memory limit lives inside the socket at offset 292 + 12. The TCP versions below use
        // the limit held in the mode instead.
        SetUsageLimit((MemoryUsageRestricted*)((byte*)socket + 292 + 12), memoryLimit);
    }

    /// <summary>Getter function for the maximum allowed memory usage.</summary>
    /// <param name="socket">The socket upon which this event occurs</param>
    /// <returns>The maximum allowable memory usage for this socket</returns>
    internal static uint GetMemoryLimit(NetSocket* socket) {
        uint result = GetUsageLimit((MemoryUsageRestricted*)((byte*)socket + 292 + 12));
        return result;
    }

    /// <summary>Creates the handle's lock.</summary>
    /// <param name="handle">The handle to protect</param>
    /// <returns>Returns the handle</returns>
    internal static LockHandle* InitLockHandle(LockHandle* handle) {
        InitializeSection((CriticalSection*)handle);
        return handle;
    }

    /// <summary>clears the set and releases all allocated memory</summary>
    /// <param name="queue">The object upon which this event occurs</param>
    internal static void ClearQueue(SendQueue* queue) {
        // The queue lock is held across the whole loop, so no entry can be added between the size
        // check and the removal. Each pass removes index 0 until the size is zero.
        LockSection((CriticalSection*)((byte*)queue + 4));
        while (GetSize((NativeStandard.NetSendVector*)((byte*)queue + 28)) > 0u) {
            RemoveQueuedSend(queue, 0u);
        }

        UnlockSection((CriticalSection*)((byte*)queue + 4));
    }

    /// <summary>Gets the send at a given index from the holding queue</summary>
    /// <param name="queue">The object upon which this event occurs</param>
    /// <param name="element">The index to the send</param>
    /// <returns>Returns the send or NULL</returns>
    internal static NetSend* GetSendAt(SendQueue* queue, uint element) {
        NetSend* result = GetSendAtLocked(queue, element);
        return result;
    }

    /// <summary>Getter function for the size of the set</summary>
    /// <param name="queue">The object upon which this event occurs</param>
    /// <returns>The size of the set</returns>
    internal static uint GetQueueCount(SendQueue* queue) {
        uint count;
        LockSection((CriticalSection*)((byte*)queue + 4));
        // The count is read under the queue lock. It may be out of date as soon as the lock is
        // released.
        count = GetSize((NativeStandard.NetSendVector*)((byte*)queue + 28));
        UnlockSection((CriticalSection*)((byte*)queue + 4));
        uint result = count;
        return result;
    }

    /// <summary>Resets this holding queue</summary>
    /// <param name="queue">The object upon which this event occurs</param>
    internal static void ResetReady(SendQueue* queue) {
        *((byte*)queue + 44) = 0;
    }

    /// <summary>Accessor function for the shutdown flag</summary>
    /// <param name="queue">The object upon which this event occurs</param>
    /// <returns>true if the flag is not set</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsReady(SendQueue* queue) {
        int ready;
        // A zero byte at offset 44 means ready. ResetReady writes that zero.
        if (*((byte*)queue + 44) == 0) {
            ready = 1;
        } else {
            ready = 0;
        }

        bool result = (ready != 0);
        return result;
    }

    /// <summary>Access the first index of the vector as an iterator.</summary>
    /// <param name="vector">Vector</param>
    /// <param name="iterator">Destination</param>
    /// <returns>An iterator pointing to the first index</returns>
    internal static NativeStandard.SendIteratorWrapper* GetBeginIterator(NativeStandard.NetSendVector* vector, NativeStandard.SendIteratorWrapper* iterator) {
        InitIterator(iterator, *(NetSend***)vector, (NativeStandard._Container_base0*)vector);
        NativeStandard.SendIteratorWrapper* result = iterator;
        return result;
    }

    /// <summary>Gets the container size</summary>
    /// <param name="vector">The receiving vector</param>
    /// <returns>the current container size</returns>
    internal static uint GetSize(NativeStandard.NetSendVector* vector) {
        // This is pointer subtraction, so the result is in elements, not bytes. Begin is at offset
        // 0 and last is at offset 4, so 12 bytes apart gives 3.
        uint result = (uint)(*(NetSend***)((byte*)vector + 4) - *(NetSend***)vector);
        return result;
    }

    /// <summary>Getter function for the element at the given index</summary>
    /// <param name="vector">Vector</param>
    /// <param name="_Pos">Index</param>
    /// <returns>Returns a pointer to the element at position _Pos</returns>
    internal static NetSend** GetElementPointer(NativeStandard.NetSendVector* vector, uint _Pos) {
        NetSend** result = *(NetSend***)vector + _Pos;
        return result;
    }

    /// <summary>Appends an element (or a copy of it) to the vector.</summary>
    /// <param name="vector">Vector</param>
    /// <param name="_Val">Inserted element</param>
    internal static void PushBack(NativeStandard.NetSendVector* vector, NetSend** _Val) {
        // The value may live inside this vector's own storage. Reserve can reallocate, and the old
        // storage would no longer hold it. So the position is saved as an index and re-read from
        // the new base after growing.
        if (IsInRange(vector, PassThrough(_Val))) {
            // Example: with begin at element 0, a value at element 2 gives _Idx 2. After
            // reallocation it is re-read at new begin + 2.
            uint _Idx = (uint)(PassThrough(_Val) - *(NetSend***)vector);
            // Last (offset 4) equal to the end of capacity (offset 8) means the storage is full,
            // so space for one more element is reserved first.
            if (*(NetSend***)((byte*)vector + 4) == *(NetSend***)((byte*)vector + 8)) {
                Reserve(vector, 1u);
            }

            NoOpSends(vector, *(NetSend***)((byte*)vector + 4), *(NetSend***)((byte*)vector + 4));
            ConstructAt((NativeStandard.VectorAllocator*)((byte*)vector + 12), *(NetSend***)((byte*)vector + 4), *(NetSend***)vector + _Idx);
            *(NetSend***)((byte*)vector + 4) = *(NetSend***)((byte*)vector + 4) + 1;
        } else {
            if (*(NetSend***)((byte*)vector + 4) == *(NetSend***)((byte*)vector + 8)) {
                Reserve(vector, 1u);
            }

            NoOpSends(vector, *(NetSend***)((byte*)vector + 4), *(NetSend***)((byte*)vector + 4));
            ConstructCopyAt((NativeStandard.VectorAllocator*)((byte*)vector + 12), *(NetSend***)((byte*)vector + 4), _Val);
            *(NetSend***)((byte*)vector + 4) = *(NetSend***)((byte*)vector + 4) + 1;
        }
    }

    /// <summary>Access the first index of the vector as an iterator.</summary>
    /// <param name="vector">Vector</param>
    /// <param name="iterator">Destination</param>
    /// <returns>An iterator pointing to the first index</returns>
    internal static NativeStandard.SendIterator* GetBeginIterator(NativeStandard.NetSendVector* vector, NativeStandard.SendIterator* iterator) {
        SetIterator(iterator, *(NetSend***)vector, (NativeStandard._Container_base0*)vector);
        NativeStandard.SendIterator* result = iterator;
        return result;
    }

    /// <summary>Access the end index of the vector as a destination iterator.</summary>
    /// <param name="vector">Vector</param>
    /// <param name="iterator">Destination</param>
    /// <returns>A destination iterator pointing to the end index</returns>
    internal static NativeStandard.SendIterator* GetEndIterator(NativeStandard.NetSendVector* vector, NativeStandard.SendIterator* iterator) {
        SetIterator(iterator, *(NetSend***)((byte*)vector + 4), (NativeStandard._Container_base0*)vector);
        NativeStandard.SendIterator* result = iterator;
        return result;
    }

    /// <summary>Index vector.</summary>
    /// <param name="vector">Receiving vector.</param>
    /// <param name="_Pos">Zero-based index.</param>
    /// <returns>A pointer to the supplied index.</returns>
    internal static NetSend** GetElementAt(NativeStandard.NetSendVector* vector, uint _Pos) {
        NetSend** result = *(NetSend***)vector + _Pos;
        return result;
    }

    /// <summary>Individually release elements in the range (first, last].</summary>
    /// <param name="vector">Receiving vector.</param>
    /// <param name="_First">Init Begin.</param>
    /// <param name="_Last">Init End.</param>
    internal static void DestroySendRange(NativeStandard.NetSendVector* vector, NetSend** _First, NetSend** _Last) {
        DestroyRange(_First, _Last, (NativeStandard.VectorAllocator*)((byte*)vector + 12));
    }

    /// <summary>Checks whether the pointer lies within the elements of this vector.</summary>
    /// <param name="vector">Receiving vector.</param>
    /// <param name="_Ptr">A pointer to the desired element.</param>
    /// <returns>true if the pointer points at an element of this vector, false otherwise.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInRange(NativeStandard.NetSendVector* vector, NetSend** _Ptr) {
        int inside;
        // The range is half-open [begin, end). A pointer equal to end, or one into the spare
        // capacity beyond it, counts as outside.
        if (!(_Ptr >= *(NetSend***)((byte*)vector + 4)) && !(*(NetSend***)vector > _Ptr)) {
            inside = 1;
        } else {
            inside = 0;
        }

        bool result = (inside != 0);
        return result;
    }

    /// <summary>Increases the container capacity by some additional amount. Reallocate if the allowable range is exceeded.</summary>
    /// <param name="vector">Receiving vector.</param>
    /// <param name="_Count">Amount of additional storage to allocate at the end of the container.</param>
    internal static void Reserve(NativeStandard.NetSendVector* vector, uint _Count) {
        uint size = GetSize(vector);
        // The check is written as max - count < size so that size + count cannot wrap around a
        // uint. With max 1073741823, a size of 1073741820 and a count of 5 take this branch.
        if (GetMaxSize(vector) - _Count < size) {
            ThrowSendVectorLength(vector);
        } else {
            // The sum cannot overflow here because the test above ruled it out.
            size = size + _Count;
            if (size > GetCapacity(vector)) {
                ReallocateSendVector(vector, CalculateGrowth(vector, size));
            }
        }
    }

    /// <summary>Release the internally allocated heap buffer if it exists.</summary>
    /// <param name="vector">Receiving vector.</param>
    internal static void ReleaseStorage(NativeStandard.NetSendVector* vector) {
        // A vector that never allocated has a null begin and skips the free.
        if (*(NetSend***)vector != null) {
            OrphanAllIterators((NativeStandard._Container_base0*)vector);
            // The elements are plain pointers, so erasing them releases nothing they point to.
            // Only the array itself is freed below.
            DestroySendRange(vector, *(NetSend***)vector, *(NetSend***)((byte*)vector + 4));
            FreeStorage((NativeStandard.VectorAllocator*)((byte*)vector + 12), *(NetSend***)vector, (uint)(*(NetSend***)((byte*)vector + 8) - *(NetSend***)vector));
        }

        *(NetSend***)vector = null;
        *(NetSend***)((byte*)vector + 4) = null;
        *(NetSend***)((byte*)vector + 8) = null;
    }

    /// <summary>Does nothing.</summary>
    /// <param name="vector">Receiving vector.</param>
    /// <param name="first">Range start</param>
    /// <param name="last">Range end</param>
    internal static void NoOpSends(NativeStandard.NetSendVector* vector, NetSend** first, NetSend** last) {
    }

    /// <summary>Construct an empty vector.</summary>
    /// <param name="vector">The receiving vector</param>
    /// <param name="_Al">Allocator to copy from.</param>
    internal static NativeStandard.EmptyVector* InitVector(NativeStandard.EmptyVector* vector, NativeStandard.VectorAllocator* _Al) {
        // The allocator holds no state, so assigning it only keeps the call shape. The three
        // pointers are what define the empty vector.
        AssignAllocator((NativeStandard.VectorAllocator*)((byte*)vector + 12), _Al);
        *(NetSend***)vector = null;
        *(NetSend***)((byte*)vector + 4) = null;
        *(NetSend***)((byte*)vector + 8) = null;
        return vector;
    }

    /// <summary>Does nothing.</summary>
    /// <param name="vector">Receiving vector</param>
    internal static void EmptyDispose(NativeStandard.EmptyVector* vector) {
    }

    /// <summary>Returns the allocator unchanged.</summary>
    /// <param name="allocator">The receiving allocator</param>
    /// <returns>The receiving allocator</returns>
    internal static NativeStandard.VectorAllocator* GetAllocator(NativeStandard.VectorAllocator* allocator) {
        return allocator;
    }

    /// <summary>Copy assignment operator. The allocator holds no state, so nothing is copied.</summary>
    /// <param name="allocator">Allocator receiver</param>
    /// <param name="source">Allocator to copy from</param>
    /// <returns>The receiving allocator after the assignment</returns>
    internal static NativeStandard.VectorAllocator* AssignAllocator(NativeStandard.VectorAllocator* allocator, NativeStandard.VectorAllocator* source) {
        return allocator;
    }

    /// <summary>Initializes the iterator.</summary>
    /// <param name="iterator">Iterator to initialize</param>
    /// <param name="_Parg">Init value for the iterator</param>
    /// <param name="_Pvector">Pointer to the container</param>
    /// <returns>The initialized iterator.</returns>
    internal static NativeStandard.SendIteratorWrapper* InitIterator(NativeStandard.SendIteratorWrapper* iterator, NetSend** _Parg, NativeStandard._Container_base0* _Pvector) {
        SetIterator((NativeStandard.SendIterator*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>Moves the iterator forward by _Off elements.</summary>
    /// <param name="iterator">Receiving iterator</param>
    /// <param name="_Off">Number of elements to move by</param>
    /// <returns>A reference to the incremented iterator.</returns>
    internal static NativeStandard.SendIteratorWrapper* AdvanceIterator(NativeStandard.SendIteratorWrapper* iterator, int _Off) {
        OffsetIterator((NativeStandard.SendIterator*)iterator, _Off);
        NativeStandard.SendIteratorWrapper* result = iterator;
        return result;
    }

    /// <summary>Returns the pointer which this iterator represents.</summary>
    /// <param name="iterator">Receiving iterator</param>
    /// <returns>Returns the pointer this iterator represents.</returns>
    internal static NetSend** GetIteratorPointer(NativeStandard.SendIterator* iterator) {
        NetSend** result = *(NetSend***)iterator;
        return result;
    }

    /// <summary>Read the maximum capacity of the container before any potential reallocation.</summary>
    /// <param name="vector">Receiving vector</param>
    /// <returns>Returns the number of elements which are known to fit into the memory which is currently allocated.</returns>
    internal static uint GetCapacity(NativeStandard.NetSendVector* vector) {
        // Capacity counts from begin to the end of storage at offset 8, so it is always at least
        // GetSize.
        uint result = (uint)(*(NetSend***)((byte*)vector + 8) - *(NetSend***)vector);
        return result;
    }

    /// <summary>Get the maximum allowed size-value based on the memory model set by Alloc.</summary>
    /// <param name="vector">Receiving vector.</param>
    /// <returns>Returns the maximum allowed size for this container based on the memory model set by "Alloc".</returns>
    internal static uint GetMaxSize(NativeStandard.NetSendVector* vector) {
        uint result = GetMaxAllocation((NativeStandard.VectorAllocator*)((byte*)vector + 12));
        return result;
    }

    /// <summary>Get the new size for this container if we do grow automatically via the push methods e.g., we've hit the cap for the current memory block.</summary>
    /// <param name="vector">Receiving vector.</param>
    /// <param name="_Count">Amount we want to add to the existing vector.</param>
    /// <returns>Returns the new amount after applying the multiplier.</returns>
    internal static uint CalculateGrowth(NativeStandard.NetSendVector* vector, uint _Count) {
        uint capacity = GetCapacity(vector);
        int grown;
        // The capacity grows by half again, so 4 becomes 6 and 10 becomes 15. The test is
        // rearranged as max - capacity/2 < capacity so that capacity * 1.5 cannot overflow. If
        // growing would pass the maximum, the result falls back to the requested count.
        if (GetMaxSize(vector) - capacity / 2u < capacity) {
            grown = 0;
        } else {
            grown = (int)(capacity + capacity / 2u);
        }

        capacity = (uint)grown;
        // The requested count always wins when it is larger. From an empty vector (capacity 0) a
        // request for 1 gives 1. From capacity 1, 1 + 0 gives 1, so a request for 2 gives 2.
        if (capacity < _Count) {
            capacity = _Count;
        }

        uint result = capacity;
        return result;
    }

    /// <summary>Release a raw uninitialized buffer.</summary>
    /// <param name="allocator">Receiving allocator.</param>
    /// <param name="_Ptr">Pointer to buffer.</param>
    /// <param name="count">Number of elements (ignored).</param>
    internal static void FreeStorage(NativeStandard.VectorAllocator* allocator, NetSend** _Ptr, uint count) {
        delete(_Ptr);
    }

    /// <summary>Constructs a new iterator.</summary>
    /// <param name="iterator">Receiving iterator.</param>
    /// <param name="_Parg">Init value for the iterator.</param>
    /// <param name="_Pvector">Pointer to Container.</param>
    /// <returns>The iterator, assigned to the container.</returns>
    internal static NativeStandard.SendIterator* SetIterator(NativeStandard.SendIterator* iterator, NetSend** _Parg, NativeStandard._Container_base0* _Pvector) {
        *(NetSend***)iterator = _Parg;
        AdoptContainer((NativeStandard._Iterator_base0*)iterator, _Pvector);
        return iterator;
    }

    /// <summary>Moves the iterator forward by _Off elements.</summary>
    /// <param name="iterator">Receiving iterator</param>
    /// <param name="_Off">Number of elements to move by</param>
    /// <returns>A reference to the incremented iterator.</returns>
    internal static NativeStandard.SendIterator* OffsetIterator(NativeStandard.SendIterator* iterator, int _Off) {
        *(NetSend***)iterator = *(NetSend***)iterator + _Off;
        NativeStandard.SendIterator* result = iterator;
        return result;
    }

    /// <summary>Moves the iterator backward by _Off elements.</summary>
    /// <param name="iterator">Receiving iterator</param>
    /// <param name="_Off">Number of elements to move by</param>
    /// <returns>A reference to the decremented iterator.</returns>
    internal static NativeStandard.SendIterator* RewindIterator(NativeStandard.SendIterator* iterator, int _Off) {
        NativeStandard.SendIterator* result = OffsetIterator(iterator, -_Off);
        return result;
    }

    /// <summary>Allocates uninitialized memory for _Count elements.</summary>
    /// <param name="allocator">Receiving vector allocator</param>
    /// <param name="_Count">Amount to allocate</param>
    /// <returns>Returns the allocated block of memory.</returns>
    internal static NetSend** AllocateStorage(NativeStandard.VectorAllocator* allocator, uint _Count) {
        NetSend** result = AllocateSendArray(_Count, 0);
        return result;
    }

    /// <summary>Read the theoretical maximum allowed size of the container.</summary>
    /// <param name="allocator">Receiving allocator.</param>
    /// <returns>Returns the maximum amount of items as given by the memory model.</returns>
    internal static uint GetMaxAllocation(NativeStandard.VectorAllocator* allocator) {
        // 1073741823 is 0xFFFFFFFF / 4: the largest number of 4-byte pointer elements whose byte
        // size still fits a 32-bit size.
        uint maximum = 1073741823u;
        uint allowed;
        // This guard only matters if the maximum is ever computed as zero. It keeps the result at
        // least 1.
        if (0u < maximum) {
            allowed = maximum;
        } else {
            allowed = 1u;
        }

        uint result = allowed;
        return result;
    }

    /// <summary>Returns the supplied value unchanged.</summary>
    /// <param name="_Val">Value</param>
    /// <returns>Returns the supplied _Val.</returns>
    internal static NetSend** PassThrough(NetSend** _Val) {
        NetSend** result = _Val;
        return result;
    }

    /// <summary>Construct instance at given address.</summary>
    /// <param name="_Alval">Allocator instance.</param>
    /// <param name="_Pdest">Destination address.</param>
    /// <param name="_Src">Value to use.</param>
    internal static void ConstructAt(NativeStandard.VectorAllocator* _Alval, NetSend** _Pdest, NetSend** _Src) {
        ConstructSendForwarded(_Alval, _Pdest, ForwardSendPointer(_Src));
    }

    /// <summary>Construct instance at given address.</summary>
    /// <param name="_Alval">Allocator instance.</param>
    /// <param name="_Pdest">Destination address.</param>
    /// <param name="_Src">Value to use.</param>
    internal static void ConstructCopyAt(NativeStandard.VectorAllocator* _Alval, NetSend** _Pdest, NetSend** _Src) {
        AssignValue(_Alval, _Pdest, MoveSendPointer(_Src));
    }

    /// <summary>Copies a range to the designated destination.</summary>
    /// <param name="_First">Start</param>
    /// <param name="_Last">Ending</param>
    /// <param name="_Dest">Destination insert index</param>
    /// <returns>Returns the index one past the last moved element. Allows continuing the copying.</returns>
    internal static NetSend** CopyRange(NetSend** _First, NetSend** _Last, NetSend** _Dest) {
        NetSend** result;
        NativeStandard._Scalar_ptr_iterator_tag tag = GetIteratorTag(_First, _Dest);
        result = CopyRangeTagged(_First, _Last, _Dest, tag);
        return result;
    }

    /// <summary>Array element destructor. Calls destructor for a given range.</summary>
    /// <param name="_First">Range start</param>
    /// <param name="_Last">Range end</param>
    /// <param name="_Al">Allocator instance</param>
    internal static void DestroyRange(NetSend** _First, NetSend** _Last, NativeStandard.VectorAllocator* _Al) {
        NativeStandard._Scalar_ptr_iterator_tag tag = GetIteratorTag(_First, _Last);
        DestroyRangeTagged(_First, _Last, _Al, tag);
    }

    /// <summary>Copies a range to the destination using the vector's allocator.</summary>
    /// <param name="vector">Receiving vector</param>
    /// <param name="_First">Range First</param>
    /// <param name="_Last">Range End</param>
    /// <param name="_Ptr">Destination Ptr</param>
    /// <returns>Returns the destination-end (move-end).</returns>
    internal static NetSend** CopyRangeWithAlloc(NativeStandard.NetSendVector* vector, NetSend** _First, NetSend** _Last, NetSend** _Ptr) {
        NetSend** result = CopyRangeAlloc(_First, _Last, _Ptr, (NativeStandard.VectorAllocator*)((byte*)vector + 12));
        return result;
    }

    /// <summary>Assign value to the uninitialized memory.</summary>
    /// <param name="allocator">Allocator to use.</param>
    /// <param name="_Ptr">Destination ptr.</param>
    /// <param name="_Val">Value.</param>
    internal static void AssignValue(NativeStandard.VectorAllocator* allocator, NetSend** _Ptr, NetSend** _Val) {
        StoreSendPointer(_Ptr, _Val);
    }

    /// <summary>Returns the parameter unchanged.</summary>
    /// <param name="_Arg">A pointer to copy.</param>
    /// <returns>Returns the copied pointer.</returns>
    internal static NetSend** ForwardSendPointer(NetSend** _Arg) {
        NetSend** result = _Arg;
        return result;
    }

    /// <summary>Returns the parameter unchanged.</summary>
    /// <param name="_Arg">Value/Instance to copy.</param>
    /// <returns>Returns a copy of _Arg.</returns>
    internal static NetSend** MoveSendPointer(NetSend** _Arg) {
        NetSend** result = _Arg;
        return result;
    }

    /// <summary>Dispatch Tag for elements which might be plain-old-data. This tag is empty.</summary>
    /// <param name="first">Element start/ptr (ignored).</param>
    /// <param name="dest">Destination end/ptr (ignored).</param>
    /// <returns>Returns an empty tag.</returns>
    internal static NativeStandard._Scalar_ptr_iterator_tag GetIteratorTag(NetSend** first, NetSend** dest) {
        NativeStandard._Scalar_ptr_iterator_tag result;
        NativeStandard._Scalar_ptr_iterator_tag tag = default(NativeStandard._Scalar_ptr_iterator_tag);
        result = tag;
        return result;
    }

    /// <summary>Fast copy-operation. This is provided for all element ptr-types. No assignments but memmove.</summary>
    /// <param name="_First">Start element</param>
    /// <param name="_Last">End element</param>
    /// <param name="_Dest">Destination ptr-element</param>
    /// <param name="tag">Dispatch tag (ignored)</param>
    /// <returns>Returns the new destination element after the last copied element.</returns>
    internal static NetSend** CopyRangeTagged(NetSend** _First, NetSend** _Last, NetSend** _Dest, NativeStandard._Scalar_ptr_iterator_tag tag) {
        int _Count = (int)(_Last - _First);
        // The byte count assumes 4-byte element pointers. memmove allows the source and
        // destination to overlap, which shifting elements within one array needs.
        memmove(_Dest, _First, (uint)(_Count * 4));
        NetSend** result = _Dest + _Count;
        return result;
    }

    /// <summary>Array element destructor. No-op for plain-old-data restricted to ptr-types.</summary>
    /// <param name="_First">Range start</param>
    /// <param name="_Last">Range end</param>
    /// <param name="_Al">Allocator instance (ignored)</param>
    /// <param name="tag">Dispatch tag (ignored)</param>
    internal static void DestroyRangeTagged(NetSend** _First, NetSend** _Last, NativeStandard.VectorAllocator* _Al, NativeStandard._Scalar_ptr_iterator_tag tag) {
    }

    /// <summary>Copies a range to the destination.</summary>
    /// <param name="_First">Start</param>
    /// <param name="_Last">End</param>
    /// <param name="_Dest">Destination ptr</param>
    /// <param name="_Al">Allocator</param>
    /// <returns>Returns the destination-end.</returns>
    internal static NetSend** CopyRangeAlloc(NetSend** _First, NetSend** _Last, NetSend** _Dest, NativeStandard.VectorAllocator* _Al) {
        NetSend** result;
        NativeStandard._Scalar_ptr_iterator_tag tag = GetIteratorTag(_First, _Dest);
        result = CopyRangeImpl(_First, _Last, _Dest, _Al, GetNullPointer(_First), tag);
        return result;
    }

    /// <summary>Null value for the 5th parameter overload.</summary>
    /// <param name="first">Range start (ignored)</param>
    /// <returns>null pointer</returns>
    internal static NetSend** GetNullPointer(NetSend** first) {
        NetSend** result = null;
        return result;
    }

    /// <summary>Copy a range via memmove operation for pointer types. Ignores the last three parameters.</summary>
    /// <param name="_First">Begin</param>
    /// <param name="_Last">End</param>
    /// <param name="_Dest">Destination</param>
    /// <returns>Returns the destination-end.</returns>
    internal static NetSend** CopyRangeImpl(NetSend** _First, NetSend** _Last, NetSend** _Dest, NativeStandard.VectorAllocator* allocator, NetSend** nullPointer, NativeStandard._Scalar_ptr_iterator_tag tag) {
        uint _Count = (uint)(_Last - _First);
        // The returned pointer is one past the last written element, so calls can be chained. An
        // empty range copies nothing and returns _Dest.
        NetSend** result = (NetSend**)((byte*)memmove(_Dest, _First, _Count * 4u) + (int)(_Count * 4u));
        return result;
    }

    /// <summary>gets the TCP socket held by this listening socket</summary>
    /// <param name="socket">The receiving socket for this function</param>
    /// <returns>the TCP socket associated with this object</returns>
    internal static NetSocketTCP* GetTcpSocket(NetSocketListening* socket) {
        // This returns the pointer stored at offset 100. FindTcpSocket passes the same word to ToTcpSocket
        // as an integer.
        NetSocketTCP* result = *(NetSocketTCP**)((byte*)socket + 100);
        return result;
    }

    /// <summary>Gets an instance to the socket associated with this task</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>Returns the NetSocketTCP associated with the objectset</returns>
    internal static NetSocketTCP* FindTcpSocket(NetSocketListening* socket) {
        NetSocketTCP* result = ToTcpSocket(*(int*)((byte*)socket + 100));
        return result;
    }

    internal static int _AcceptDenyClient(_WSABUF* lpCallerID, _WSABUF* lpCallerData, _QualityOfService* lpSQOS, _QualityOfService* lpGQOS, _WSABUF* lpCalleeID, _WSABUF* lpCalleeData, uint* g, uint dwCallbackData) {
        int decision;
        // For a WSAAccept condition callback, returning 1 (CF_REJECT) refuses the connection and
        // returning 0 (CF_ACCEPT) takes it. A zero callback value therefore rejects every caller.
        if (dwCallbackData == 0u) {
            decision = 1;
        } else {
            decision = 0;
        }

        return decision;
    }

    /// <summary>Method for acquiring a client connection</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <param name="paraSocket">The TCP communication endpoint for this client</param>
    /// <param name="addr">The unified network address for this client</param>
    internal static void InitializeTcp(NetSocketTCP* socket, uint paraSocket, NetAddress* addr) {
        // AdoptConnectedSocket runs first so that the handle at 96 is filled in before AssociateHandle reads it.
        AdoptConnectedSocket((NetSocketSimple*)socket, paraSocket, addr);
        AssociateHandle((NetSocket*)socket);
        RecordLocalAddress(socket);
    }

    /// <summary>wrapper called in the subclass so that we have access to copy</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void CloseTcp(NetSocketTCP* socket) {
        Shutdown((NetSocket*)socket);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsAccepted(NetSocketTCP* socket) {
        bool result = (*((byte*)socket + 352) != 0);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsWaitingForClose(NetSocketTCP* socket) {
        bool result;
        // A socket with no connect handle counts as waiting for close. Otherwise it waits until
        // the event referenced at 348 is signalled.
        if (!HasConnectHandle(socket)) {
            result = true;
        } else {
            int waiting;
            if (!IsEventSet(*(ConcurrencyEvent**)((byte*)socket + 348))) {
                waiting = 1;
            } else {
                waiting = 0;
            }

            result = (waiting != 0);
        }

        return result;
    }

    /// <summary>Shuts the socket down and releases its mode</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    internal static void StopTcp(NetSocketTCP* socket) {
        // The socket is shut down before the mode at 356 is released, so the teardown never runs
        // against a released mode.
        Shutdown((NetSocket*)socket);
        FreeTcpMode(*(int*)((byte*)socket + 356));
    }

    /// <summary>Getter function for the mode</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>Returns the mode</returns>
    internal static NetModeTcp* GetTcpMode(NetSocketTCP* socket) {
        NetModeTcp* result = *(NetModeTcp**)((byte*)socket + 356);
        return result;
    }

    /// <summary>Getter function for the mode</summary>
    /// <param name="socket">The object upon which this event occurs</param>
    /// <returns>Returns the mode</returns>
    internal static NetModeTcp* ReadTcpMode(NetSocketTCP* socket) {
        NetModeTcp* result = *(NetModeTcp**)((byte*)socket + 356);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasConnectHandle(NetSocketTCP* socket) {
        int hasHandle;
        if (*(int*)((byte*)socket + 348) != 0) {
            hasHandle = 1;
        } else {
            hasHandle = 0;
        }

        bool result = (hasHandle != 0);
        return result;
    }

    /// <summary>Getter function for the protocol associated with this NetSocketTCP socket</summary>
    /// <param name="socket">The receiving socket object</param>
    /// <returns>Returns an enumeration for the protocol associated with this NetSocketTCP socket</returns>
    internal static NetSocketSimple.Protocol GetTcpProtocol(NetSocketTCP* socket) {
        NetSocketSimple.Protocol result = NetSocketSimple.Protocol.TCP;
        return result;
    }

    /// <summary>Setter function for the maximum allowed memory usage.</summary>
    /// <param name="socket">The socket upon which this event occurs</param>
    /// <param name="newLimit">The new allowable memory usage</param>
    internal static void SetTcpMemoryLimit(NetSocketTCP* socket, uint newLimit) {
        // For TCP the limit sits four bytes into the mode object at 356, not in the socket itself.
        SetUsageLimit((MemoryUsageRestricted*)((byte*)ReadTcpMode(socket) + 4), newLimit);
    }

    /// <summary>Getter function for the maximum allowed memory usage.</summary>
    /// <param name="socket">The socket upon which this event occurs</param>
    /// <returns>The maximum allowable memory usage for this socket</returns>
    internal static uint GetTcpMemoryLimit(NetSocketTCP* socket) {
        uint result = GetUsageLimit((MemoryUsageRestricted*)((byte*)GetTcpMode(socket) + 4));
        return result;
    }

    /// <summary>Releases the holder's lock.</summary>
    /// <param name="holder">The holder whose lock goes</param>
    internal static void ReleaseUdpModeHolder(UdpModeHolder* holder) {
        ReleaseSection((CriticalSection*)holder);
    }

    /// <summary>copies the address of another socket</summary>
    /// <param name="socket">The receiving UDP socket</param>
    /// <param name="copyMe">The source operand</param>
    internal static void CopyUdpAddress(NetSocketUDP* socket, NetSocketUDP* copyMe) {
        CopyAddress((NetAddress*)((byte*)socket + 348), (NetAddress*)((byte*)copyMe + 348));
    }

    /// <summary>copies the source operand into to the destination operand</summary>
    /// <param name="socket">The destination, which shall be overwritten with a copy of the source operand</param>
    /// <param name="source">The source, which shall be copied into the destination operand</param>
    /// <returns>The destination operand</returns>
    internal static NetSocketUDP* CopyUdpSocket(NetSocketUDP* socket, NetSocketUDP* source) {
        // The address and the mode are copied before the base socket state. Each copy takes its
        // own lock.
        CopyUdpAddress(socket, source);
        CopyUdpModeHolder((UdpModeHolder*)((byte*)socket + 388), (UdpModeHolder*)((byte*)source + 388));
        CopySocket((NetSocket*)socket, (NetSocket*)source);
        NetSocketUDP* result = socket;
        return result;
    }

    /// <summary>clears the memory used by the UDP socket object and prepares it for deallocation</summary>
    /// <param name="socket">The receiving/deallocatable UDP socket</param>
    internal static void ResetUdpSocket(NetSocketUDP* socket) {
        ResetState((NetSocket*)socket);
        ClearAddress((NetAddress*)((byte*)socket + 348));
    }

    /// <summary>determines whether or not a mode is set for this socket</summary>
    /// <param name="socket">The receiving socket object</param>
    /// <returns>true if and only if a mode is set, false otherwise</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasUdpMode(NetSocketUDP* socket) {
        int hasMode;
        if (GetMode((UdpModeHolder*)((byte*)socket + 388)) != null) {
            hasMode = 1;
        } else {
            hasMode = 0;
        }

        bool result;
        bool isSet = (hasMode != 0);
        result = isSet;
        return result;
    }

    /// <summary>Getter method for the protocol associated with this NetSocketUDP socket</summary>
    /// <param name="socket">The receiving socket object</param>
    /// <returns>Returns an enumeration for the protocol associated with this NetSocketUDP socket</returns>
    internal static NetSocketSimple.Protocol GetUdpProtocol(NetSocketUDP* socket) {
        NetSocketSimple.Protocol result = NetSocketSimple.Protocol.UDP;
        return result;
    }

    /// <summary>Gets the address held by this object</summary>
    /// <param name="socket">The receiving socket object</param>
    /// <returns>Returns a pointer to the address</returns>
    internal static NetAddress* GetUdpAddress(NetSocketUDP* socket) {
        NetAddress* result = (NetAddress*)((byte*)socket + 348);
        return result;
    }

    /// <summary>Creates the holder's lock.</summary>
    /// <param name="holder">The receiving object</param>
    /// <returns>Returns the holder</returns>
    internal static UdpModeHolder* InitUdpModeHolder(UdpModeHolder* holder) {
        InitializeSection((CriticalSection*)holder);
        return holder;
    }

    /// <summary>copies another UDP 'status'</summary>
    /// <param name="holder">The destination operand</param>
    /// <param name="copyMe">The source operand</param>
    /// <returns>Returns the destination operand after modification</returns>
    internal static UdpModeHolder* CopyUdpModeHolder(UdpModeHolder* holder, UdpModeHolder* copyMe) {
        // Only the source is locked here. CopyMode takes the destination lock on its own, so two
        // locks are held at once inside it.
        LockSection((CriticalSection*)copyMe);
        CopyMode(holder, (NetModeUdp**)((byte*)copyMe + 24));
        UnlockSection((CriticalSection*)copyMe);
        UdpModeHolder* result = holder;
        return result;
    }

    /// <summary>Sets the mode for this UDP socket</summary>
    /// <param name="holder">The receiving object</param>
    /// <param name="paraObject">The new mode</param>
    internal static void SetMode(UdpModeHolder* holder, NetModeUdp* paraObject) {
        LockSection((CriticalSection*)holder);
        *(NetModeUdp**)((byte*)holder + 24) = paraObject;
        UnlockSection((CriticalSection*)holder);
    }

    /// <summary>Gets the mode for this UDP socket</summary>
    /// <param name="holder">The receiving object</param>
    /// <returns>Returns the mode</returns>
    internal static NetModeUdp* GetMode(UdpModeHolder* holder) {
        LockSection((CriticalSection*)holder);
        NetModeUdp* result;
        NetModeUdp* mode = *(NetModeUdp**)((byte*)holder + 24);
        UnlockSection((CriticalSection*)holder);
        result = mode;
        return result;
    }

    /// <summary>assign the UDP 'status'</summary>
    /// <param name="holder">The receiving object</param>
    /// <param name="paraObject">The new value of paraObject</param>
    internal static void CopyMode(UdpModeHolder* holder, NetModeUdp** paraObject) {
        LockSection((CriticalSection*)holder);
        *(NetModeUdp**)((byte*)holder + 24) = *paraObject;
        UnlockSection((CriticalSection*)holder);
    }

    /// <summary>gets a pointer to the winsock 2 'data blob'</summary>
    /// <param name="send">The object upon which this event occurs</param>
    /// <returns>a pointer to the first buffer of this stream collection</returns>
    internal static _WSABUF* GetSendRawBuffer(NetSendRaw* send) {
        // A raw send uses one buffer descriptor at offset 72.
        _WSABUF* result = (_WSABUF*)((byte*)send + 72);
        return result;
    }

    /// <summary>gets the number of buffers associated with this stream collection</summary>
    /// <param name="send">The object upon which this event occurs</param>
    /// <returns>the number of buffers - this is set to 1</returns>
    internal static uint GetSendRawCount(NetSendRaw* send) {
        uint result = 1u;
        return result;
    }

    /// <summary>gets the stream collection associated with this send</summary>
    /// <param name="send">The object upon which this event occurs</param>
    /// <returns>The first input stream</returns>
    internal static _WSABUF* GetSendPostfixBuffer(NetSendPostfix* send) {
        // A postfix send has two descriptors starting at 76, and Winsock reads them in order.
        _WSABUF* result = (_WSABUF*)((byte*)send + 76);
        return result;
    }

    /// <summary>gets the number of buffers associated with this stream collection</summary>
    /// <param name="send">The object upon which this event occurs</param>
    /// <returns>the number of buffers - this is set to 2</returns>
    internal static uint GetSendPostfixCount(NetSendPostfix* send) {
        uint result = 2u;
        return result;
    }

    /// <summary>gets the stream collection associated with this send</summary>
    /// <param name="send">The object upon which this event occurs</param>
    /// <returns>The first input stream</returns>
    internal static _WSABUF* GetSendPrefixBuffer(NetSendPrefix* send) {
        // A prefix send has two descriptors starting at 220.
        _WSABUF* result = (_WSABUF*)((byte*)send + 220);
        return result;
    }

    /// <summary>gets the number of buffers associated with this stream collection</summary>
    /// <param name="send">The object upon which this event occurs</param>
    /// <returns>the number of buffers - this is set to 2</returns>
    internal static uint GetSendPrefixCount(NetSendPrefix* send) {
        uint result = 2u;
        return result;
    }

    /// <summary>Called after an overlapped send.</summary>
    /// <param name="send">The object upon which this event occurs</param>
    /// <param name="sendTimeout">The amount of time to wait before giving up</param>
    /// <returns>Returns a completed status, or a timeout status if the wait failed</returns>
    internal static NetUtility.SendStatus WaitForSend(NetSend* send, uint sendTimeout) {
        NetUtility.SendStatus status;
        // irm returning false maps to Completed, and any other result maps to Timeout.
        bool waitResult = WaitForEvent((ConcurrencyEvent*)((byte*)send + 32), sendTimeout);
        if (!waitResult) {
            status = NetUtility.SendStatus.Completed;
        } else {
            status = NetUtility.SendStatus.Timeout;
        }

        NetUtility.SendStatus result = status;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSendComplete(NetSend* send) {
        bool result = (*((byte*)send + 28) != 0);
        return result;
    }

    /// <summary>gets a pointer to the winsock 2 'data blob'</summary>
    /// <param name="send">The receiving send</param>
    /// <returns>NULL</returns>
    internal static _WSABUF* GetTestBuffer(TestNetSend* send) {
        _WSABUF* result = null;
        return result;
    }

    /// <summary>gets the number of buffers associated with this stream collection</summary>
    /// <param name="send">The receiving stream collection</param>
    /// <returns>0</returns>
    internal static uint GetTestCount(TestNetSend* send) {
        uint result = 0u;
        return result;
    }

    /// <summary>A wrapper around reset.</summary>
    /// <param name="send">The object upon which this event occurs</param>
    internal static void ReleaseTestSend(TestNetSend* send) {
        ReleaseSendContents((NetSend*)send);
    }

    /// <summary>resets the start time and the signal count</summary>
    /// <param name="counter">The receiving counter</param>
    internal static void ResetCounter(Counter* counter) {
        LockSection((CriticalSection*)counter);
        *(int*)((byte*)counter + 24) = clock();
        *(int*)((byte*)counter + 32) = 0;
        UnlockSection((CriticalSection*)counter);
    }

    /// <summary>increments the signal counter and determines whether or not the counted sample has expired</summary>
    /// <param name="counter">The receiving counter</param>
    /// <returns>true if the sample expired, false otherwise</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TickCounter(Counter* counter) {
        LockSection((CriticalSection*)counter);
        *(int*)((byte*)counter + 32) = *(int*)((byte*)counter + 32) + 1;
        bool expired;
        // A signal limit of zero at offset 36 turns off count-based expiry. Otherwise the tick
        // that brings the count at 32 up to the limit expires the sample. With a limit of 3, ticks
        // one and two return false and tick three returns true and starts a new sample.
        if (*(int*)((byte*)counter + 36) != 0 && (uint)(*(int*)((byte*)counter + 32)) >= (uint)(*(int*)((byte*)counter + 36))) {
            // ResetCounter takes the counter's lock again while this method still holds it. The
            // lock must therefore allow the same thread to enter it twice. Replacing it with a
            // non-reentrant lock would deadlock here.
            ResetCounter(counter);
            expired = true;
        } else {
            // A window of zero at offset 28 turns off the time check. Counting then continues
            // until the signal limit is reached.
            if (*(int*)((byte*)counter + 28) != 0) {
                // The gap is measured in clock() ticks since the last tick, not since the sample
                // began, because the else branch moves the stamp forward on every tick. A signal
                // arriving after a longer gap starts a fresh sample and does not count as expiry.
                // With a window of 1000, ticks at 0, 900 and 1800 all stay in one sample. A tick
                // at 2900 after one at 1800 resets the sample.
                if (clock() - *(int*)((byte*)counter + 24) > *(int*)((byte*)counter + 28)) {
                    ResetCounter(counter);
                } else {
                    *(int*)((byte*)counter + 24) = clock();
                }
            }

            // Only reaching the count limit reports expiry. A reset caused by the time window
            // returns false.
            expired = false;
        }

        UnlockSection((CriticalSection*)counter);
        bool result = expired;
        return result;
    }

    /// <summary>gets the start time of the current sample</summary>
    /// <param name="counter">The receiving counter</param>
    /// <returns>the start time stored in this counter</returns>
    internal static int GetCounterStartTime(Counter* counter) {
        LockSection((CriticalSection*)counter);
        int result;
        int value = *(int*)((byte*)counter + 24);
        UnlockSection((CriticalSection*)counter);
        result = value;
        return result;
    }
}
