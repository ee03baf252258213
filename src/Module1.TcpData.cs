using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

// TCP data: packets each way over a TCP connection, framed by the profile's TCP mode.
//
// Wire format (both ends are this library), after the handshake's 4 bytes: mode 1 prefix: a
// 4-byte little-endian size, then that many bytes; mode 2 postfix: the packet's bytes, then the
// profile's postfix bytes (with an empty postfix every chunk received is a packet, as in raw);
// mode 3 raw: the packet's bytes as they are, and each chunk one receive hands over is a packet.
//
// Receiving (on a worker thread, between two receives of the connection). A packet larger than
// the connection's receive buffer (GetRecvSizeTCP): with auto resize on the buffer grows to it
// and the packet arrives whole; with it off the connection is in error and is closed (the packet
// is lost; a server's client then leaves, a client instance is no longer connected). A packet
// that would bring the stored packets past the receive memory limit (0: none) is dropped. When
// the connection ends the packet in progress is dropped; the stored packets stay readable until
// ClientLeft hands out the client's ID, or the instance finishes. Memory recycle keeps up to the
// profile's number of stored packets (made with its memory size) for the next packets received.
//
// Sending. A send copies the packet into a NetSend on the socket's SendQueue; the queue sends
// one at a time, in order. A send that would bring the queued bytes past the send memory limit
// (0: none) is an error. After a failed send the queue drops every send (the connection is
// over). With graceful disconnect on, closing a connection first lets its queued sends finish
// (up to the send timeout; 0: no limit) and shuts down sending; with it off the connection
// closes at once and the queued sends are dropped.
//
// Layouts:
// NetModeTcp (100 bytes, at NetSocketTCP +356): +0 TCP mode (the vtable's place), +4
//   MemoryUsageRestricted of the stored packets (SetTcpMemoryLimit), +36 lock, +60 auto
//   resize byte, +61 active byte (DisconnectMode clears it), +64 slot of the stored packets
//   (Queue of Packet*), +68 slot of the recycled packets (Stack of Packet*), +72 the packet in
//   progress (Packet*), +76 prefix mode: size bytes of it received; postfix mode: where the
//   search for the postfix goes on, +80 its size (prefix mode), +84 the postfix (the instance's
//   profile copy's Packet*), +88 memory recycle: number of packets, +92 their memory size,
//   +96 sends queued.
// MemoryUsageRestricted (32 bytes): +0 lock, +24 limit (0: none), +28 bytes held.
// LockHandle (28 bytes): +0 lock, +24 the pointer it holds.
// NetSocketTCP: +120 LockHandle: the send in flight (HasPendingBuffer); +244 SendQueue
//   (+248 lock, +272 NetSendVector, +288 closed byte: IsReady); +304 MemoryUsageRestricted
//   of the queued sends (SetMemoryLimit).
// NetSend: +0 kind (1 prefix, 2 postfix, 3 raw; the vtable's place), +4 NetSocketTCP*, +8 bytes
//   on the wire, +12 bytes sent, +16 references (the queue's, a blocked sender's), +20 copy of
//   the packet's data, +24 copy of the postfix, +28 sent byte (IsSendComplete), +32 done
//   event (WaitForSend), +44 clock() when it was queued. The _WSABUFs (8 bytes: length,
//   data) the Get*Buffer calls name:
//   NetSendRaw (80 bytes) +72 data; NetSendPostfix (92 bytes) +76 data, +84 postfix;
//   NetSendPrefix (240 bytes) +220 size, +228 data, +236 the size's 4 bytes.
internal partial class Module1
{
    // ---- Memory usage ----

    internal static unsafe void SetUsageLimit(MemoryUsageRestricted* memory, uint limit)
    {
        LockSection((CriticalSection*)memory);
        *(uint*)((nint)memory + 24) = limit;
        UnlockSection((CriticalSection*)memory);
    }

    internal static unsafe uint GetUsageLimit(MemoryUsageRestricted* memory)
    {
        LockSection((CriticalSection*)memory);
        uint limit = *(uint*)((nint)memory + 24);
        UnlockSection((CriticalSection*)memory);
        return limit;
    }

    // Counts bytes in; false (nothing counted) when they would pass the limit.
    internal static unsafe bool TakeMemory(MemoryUsageRestricted* memory, uint bytes)
    {
        LockSection((CriticalSection*)memory);
        uint limit = *(uint*)((nint)memory + 24);
        uint held = *(uint*)((nint)memory + 28);
        bool fits = limit == 0u || (ulong)held + bytes <= limit;
        if (fits)
        {
            *(uint*)((nint)memory + 28) = held + bytes;
        }
        UnlockSection((CriticalSection*)memory);
        return fits;
    }

    internal static unsafe void GiveMemory(MemoryUsageRestricted* memory, uint bytes)
    {
        LockSection((CriticalSection*)memory);
        *(uint*)((nint)memory + 28) -= bytes;
        UnlockSection((CriticalSection*)memory);
    }

    internal static unsafe uint HeldMemory(MemoryUsageRestricted* memory)
    {
        LockSection((CriticalSection*)memory);
        uint held = *(uint*)((nint)memory + 28);
        UnlockSection((CriticalSection*)memory);
        return held;
    }

    // ---- Lock handles ----

    // Takes the pointer other holds (null: none).
    internal static unsafe void CopyHandleValue(LockHandle* handle, LockHandle* other)
    {
        SetHandleValue(handle, other == null ? null : GetHandleValue(other));
    }

    internal static unsafe void* GetHandleValue(LockHandle* handle)
    {
        LockSection((CriticalSection*)handle);
        void* value = *(void**)((nint)handle + 24);
        UnlockSection((CriticalSection*)handle);
        return value;
    }

    internal static unsafe void SetHandleValue(LockHandle* handle, void* value)
    {
        LockSection((CriticalSection*)handle);
        *(void**)((nint)handle + 24) = value;
        UnlockSection((CriticalSection*)handle);
    }

    // ---- The TCP mode ----

    // A new connection's mode, from its instance's profile copy; also the socket's send limit.
    internal static unsafe NetModeTcp* NewTcpMode(NetInstance* instance, NetSocketTCP* socket)
    {
        NetModeTcp* mode = (NetModeTcp*)calloc(1u, 100u);
        *(int*)mode = (int)ProfileUInt(instance, 52);
        *(byte*)((nint)mode + 60) = ProfileByte(instance, 9);
        *(byte*)((nint)mode + 61) = 1;
        *(int*)((nint)mode + 84) = *(int*)((nint)instance + ProfileCopy + 68);
        SetUsageLimit((MemoryUsageRestricted*)((nint)mode + 4), ProfileUInt(instance, 88));
        SetUsageLimit((MemoryUsageRestricted*)((nint)socket + 304), ProfileUInt(instance, 80));
        *(uint*)((nint)mode + 88) = ProfileUInt(instance, 96);
        *(uint*)((nint)mode + 92) = ProfileUInt(instance, 100);
        FillRecycledPackets((int*)((nint)mode + 68), *(uint*)((nint)mode + 88), *(uint*)((nint)mode + 92));
        return mode;
    }

    internal static unsafe Queue<IntPtr> StoredPackets(NetModeTcp* mode) => (Queue<IntPtr>)GetSlotObject((int*)((nint)mode + 64), () => new Queue<IntPtr>());

    // ---- Memory recycle (TCP's stored packets, UDP's queued datagrams) ----
    // A slot of a Stack of Packet*: packets done with, kept for the next ones received.

    internal static unsafe Stack<IntPtr> RecycledPackets(int* slot) => (Stack<IntPtr>)GetSlotObject(slot, () => new Stack<IntPtr>());

    // The profile's number of packets, made beforehand with its memory size.
    internal static unsafe void FillRecycledPackets(int* slot, uint count, uint size)
    {
        Stack<IntPtr> recycled = RecycledPackets(slot);
        for (uint index = 0u; index < count; index++)
        {
            Packet* packet = (Packet*)calloc(1u, 148u);
            ResizePacketMemory(packet, size, false);
            recycled.Push((IntPtr)packet);
        }
    }

    // A packet for data received: a recycled one when there is one.
    internal static unsafe Packet* NewReceivedPacket(int* slot)
    {
        Stack<IntPtr> recycled = RecycledPackets(slot);
        lock (recycled)
        {
            return recycled.Count != 0 ? (Packet*)recycled.Pop() : (Packet*)calloc(1u, 148u);
        }
    }

    // A packet done with: recycled while the slot keeps fewer than count, deleted otherwise.
    internal static unsafe void RecyclePacket(int* slot, uint count, Packet* packet)
    {
        Stack<IntPtr> recycled = RecycledPackets(slot);
        lock (recycled)
        {
            if ((uint)recycled.Count < count)
            {
                recycled.Push((IntPtr)packet);
                return;
            }
        }
        DeleteReceivedPacket(packet);
    }

    // Deletes the recycled packets and frees the slot.
    internal static unsafe void FreeRecycledPackets(int* slot)
    {
        foreach (IntPtr packet in RecycledPackets(slot))
        {
            DeleteReceivedPacket((Packet*)packet);
        }
        FreeSlotObject(slot);
    }

    internal static unsafe void DeleteReceivedPacket(Packet* packet)
    {
        ReleasePacketData(packet);
        delete(packet);
    }

    // A whole packet received: stored with where it came from, unless it would pass the receive
    // memory limit (under the mode's lock).
    internal static unsafe void StorePacket(NetSocketTCP* socket, NetModeTcp* mode, byte* data, uint length)
    {
        if (!TakeMemory((MemoryUsageRestricted*)((nint)mode + 4), length))
        {
            return;
        }
        Packet* packet = NewReceivedPacket((int*)((nint)mode + 68));
        SetPacketData(packet, data, length);
        SetPacketSource(packet, *(uint*)((nint)socket + 104), *(uint*)(*(int*)((nint)socket + 100) + 4), 0u);
        StoredPackets(mode).Enqueue((IntPtr)packet);
    }

    // A stored packet is done with: recycled while the mode keeps fewer than its number.
    internal static unsafe void DropStoredPacket(NetModeTcp* mode, Packet* packet)
    {
        GiveMemory((MemoryUsageRestricted*)((nint)mode + 4), PacketUsedSize(packet));
        RecyclePacket((int*)((nint)mode + 68), *(uint*)((nint)mode + 88), packet);
    }

    internal static unsafe void FlushTcpMode(NetModeTcp* mode)
    {
        LockSection((CriticalSection*)((nint)mode + 36));
        Queue<IntPtr> stored = StoredPackets(mode);
        while (stored.Count != 0)
        {
            DropStoredPacket(mode, (Packet*)stored.Dequeue());
        }
        UnlockSection((CriticalSection*)((nint)mode + 36));
    }

    // Releases the TCP mode: its packets, locks and memory.
    internal static unsafe void FreeTcpMode(int mode)
    {
        NetModeTcp* self = (NetModeTcp*)mode;
        if (self == null)
        {
            return;
        }
        *(uint*)((nint)self + 88) = 0u;
        FlushTcpMode(self);
        FreeRecycledPackets((int*)((nint)self + 68));
        if (*(int*)((nint)self + 72) != 0)
        {
            DeleteReceivedPacket(*(Packet**)((nint)self + 72));
        }
        FreeSlotObject((int*)((nint)self + 64));
        ReleaseSection((CriticalSection*)((nint)self + 36));
        ReleaseSection((CriticalSection*)((nint)self + 4));
        delete(self);
    }

    internal static unsafe uint GetModeIncomingCount(NetModeTcp* mode)
    {
        LockSection((CriticalSection*)((nint)mode + 36));
        uint count = (uint)StoredPackets(mode).Count;
        UnlockSection((CriticalSection*)((nint)mode + 36));
        return count;
    }

    internal static unsafe uint GetModeOutgoingCount(NetModeTcp* mode) => (uint)Volatile.Read(ref *(int*)((nint)mode + 96));

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsModeClientActive(NetModeTcp* mode) => *(byte*)((nint)mode + 61) != 0;

    internal static unsafe void SetModeAutoResize(NetModeTcp* mode, [MarshalAs(UnmanagedType.U1)] bool autoResize)
    {
        *(byte*)((nint)mode + 60) = (byte)(autoResize ? 1 : 0);
    }

    // The connection ended: the mode takes no more data and drops the packet in progress.
    internal static unsafe void DisconnectMode(NetModeTcp* mode)
    {
        LockSection((CriticalSection*)((nint)mode + 36));
        *(byte*)((nint)mode + 61) = 0;
        if (*(int*)((nint)mode + 72) != 0)
        {
            *(uint*)(*(int*)((nint)mode + 72) + 8) = 0u;
        }
        *(uint*)((nint)mode + 76) = 0u;
        UnlockSection((CriticalSection*)((nint)mode + 36));
    }

    internal static unsafe NetUtility.ConnectionStatus GetSocketConnectionStatus(NetSocketTCP* socket)
    {
        return IsConnected((NetSocketSimple*)socket) && !IsClosing((NetSocketSimple*)socket) ? NetUtility.ConnectionStatus.CONNECTED : NetUtility.ConnectionStatus.NOT_CONNECTED;
    }

    // Bytes of the packet in progress received so far.
    internal static unsafe uint GetSocketQueuedBytes(NetSocketTCP* socket)
    {
        NetModeTcp* mode = GetTcpMode(socket);
        LockSection((CriticalSection*)((nint)mode + 36));
        uint bytes = *(int*)((nint)mode + 72) == 0 ? 0u : PacketUsedSize(*(Packet**)((nint)mode + 72));
        UnlockSection((CriticalSection*)((nint)mode + 36));
        return bytes;
    }

    // ---- Receiving ----

    internal static unsafe void AppendBytes(Packet* packet, byte* bytes, uint count)
    {
        uint used = PacketUsedSize(packet);
        uint memory = *(uint*)((nint)packet + 4);
        if (memory - used < count)
        {
            ResizePacketMemory(packet, Math.Max(used + count, memory * 2u), true);
        }
        if (count != 0u)
        {
            memmove(PacketData(packet) + used, bytes, count);
        }
        *(uint*)((nint)packet + 8) = used + count;
    }

    // A packet of size bytes and the receive buffer: grows it with auto resize on; false when it
    // does not fit.
    internal static unsafe bool FitsBuffer(NetSocketTCP* socket, NetModeTcp* mode, uint size)
    {
        if (size <= *(uint*)((nint)socket + 208))
        {
            return true;
        }
        if (*(byte*)((nint)mode + 60) == 0)
        {
            return false;
        }
        *(uint*)((nint)socket + 208) = size;
        return true;
    }

    // Received bytes of a connection, count of them from offset, into its TCP mode. After them
    // the receive buffer takes the length asked for (auto resize, ChangeBufferSizeTCP); a packet
    // that does not fit closes the connection.
    internal static unsafe void FeedTcpMode(NetSocketTCP* socket, byte[] buffer, int offset, int count)
    {
        NetModeTcp* mode = GetTcpMode(socket);
        bool fits = true;
        LockSection((CriticalSection*)((nint)mode + 36));
        if (IsModeClientActive(mode) && count > 0)
        {
            fixed (byte* bytes = buffer)
            {
                fits = TakeBytes(socket, mode, bytes + offset, (uint)count);
            }
        }
        uint length = *(uint*)((nint)socket + 208);
        UnlockSection((CriticalSection*)((nint)mode + 36));
        if (!fits)
        {
            CloseSocket((NetSocketSimple*)socket);
        }
        else if (length != (uint)buffer.Length)
        {
            FreeBufferHandle(*(int*)((nint)socket + 212));
            NewReceiveBuffer((NetSocket*)socket, length);
        }
    }

    internal static unsafe bool TakeBytes(NetSocketTCP* socket, NetModeTcp* mode, byte* bytes, uint count)
    {
        Packet* postfix = *(Packet**)((nint)mode + 84);
        int kind = *(int*)mode;
        if (kind == 3 || (kind == 2 && (postfix == null || PacketUsedSize(postfix) == 0u)))
        {
            StorePacket(socket, mode, bytes, count);
            return true;
        }
        Packet* partial = *(Packet**)((nint)mode + 72);
        if (partial == null)
        {
            partial = (Packet*)calloc(1u, 148u);
            *(Packet**)((nint)mode + 72) = partial;
        }
        if (kind == 2)
        {
            return TakePostfixed(socket, mode, partial, postfix, bytes, count);
        }
        while (true)
        {
            uint have = *(uint*)((nint)mode + 76);
            if (have == 4u)
            {
                uint size = *(uint*)((nint)mode + 80);
                uint used = PacketUsedSize(partial);
                uint take = Math.Min(size - used, count);
                AppendBytes(partial, bytes, take);
                bytes += take;
                count -= take;
                if (used + take < size)
                {
                    return true;
                }
                StorePacket(socket, mode, PacketData(partial), size);
                *(uint*)((nint)partial + 8) = 0u;
                *(uint*)((nint)mode + 76) = 0u;
                have = 0u;
            }
            if (count == 0u)
            {
                return true;
            }
            *(byte*)((nint)mode + 80 + have) = *bytes++;
            count--;
            *(uint*)((nint)mode + 76) = ++have;
            if (have == 4u && !FitsBuffer(socket, mode, *(uint*)((nint)mode + 80)))
            {
                return false;
            }
        }
    }

    // Postfix mode: every postfix found ends a packet; the bytes after the last stay in progress.
    internal static unsafe bool TakePostfixed(NetSocketTCP* socket, NetModeTcp* mode, Packet* partial, Packet* postfix, byte* bytes, uint count)
    {
        AppendBytes(partial, bytes, count);
        uint length = PacketUsedSize(postfix);
        byte* data = PacketData(partial);
        uint used = PacketUsedSize(partial);
        uint begin = 0u;
        for (uint at = *(uint*)((nint)mode + 76); at + length <= used; at++)
        {
            int index = 0;
            while (index < length && data[at + index] == PacketData(postfix)[index])
            {
                index++;
            }
            if (index == length)
            {
                StorePacket(socket, mode, data + begin, at - begin);
                begin = at + length;
                at = begin - 1u;
            }
        }
        used -= begin;
        memmove(data, data + begin, used);
        *(uint*)((nint)partial + 8) = used;
        *(uint*)((nint)mode + 76) = used >= length ? used - length + 1u : 0u;
        return FitsBuffer(socket, mode, used);
    }

    // ---- Sending ----

    internal static unsafe SendQueue* SendQueueOf(NetSocketTCP* socket) => (SendQueue*)((nint)socket + 244);

    internal static unsafe void SetBuffer(_WSABUF* buffer, uint length, byte* data)
    {
        *(uint*)buffer = length;
        *(byte**)((nint)buffer + 4) = data;
    }

    // The send's buffers in order, through its kind's Get*Buffer and Get*Count.
    internal static unsafe _WSABUF* SendBuffers(NetSend* send, out uint count)
    {
        switch (*(int*)send)
        {
            case 1:
                count = GetSendPrefixCount((NetSendPrefix*)send);
                return GetSendPrefixBuffer((NetSendPrefix*)send);
            case 2:
                count = GetSendPostfixCount((NetSendPostfix*)send);
                return GetSendPostfixBuffer((NetSendPostfix*)send);
            default:
                count = GetSendRawCount((NetSendRaw*)send);
                return GetSendRawBuffer((NetSendRaw*)send);
        }
    }

    internal static unsafe byte* CopyBytes(byte* data, uint length)
    {
        byte* copy = (byte*)calloc(length + 1u, 1u);
        if (length != 0u)
        {
            memmove(copy, data, length);
        }
        return copy;
    }

    // A send of the packet's data in the connection's TCP mode.
    internal static unsafe NetSend* NewTcpSend(NetSocketTCP* socket, Packet* packet)
    {
        NetModeTcp* mode = GetTcpMode(socket);
        int kind = *(int*)mode;
        Packet* postfix = *(Packet**)((nint)mode + 84);
        uint length = PacketUsedSize(packet);
        uint postfixLength = kind == 2 && postfix != null ? PacketUsedSize(postfix) : 0u;
        NetSend* send = (NetSend*)calloc(1u, kind == 1 ? 240u : kind == 2 ? 92u : 80u);
        *(int*)send = kind;
        *(NetSocketTCP**)((nint)send + 4) = socket;
        *(uint*)((nint)send + 8) = (kind == 1 ? 4u : 0u) + length + postfixLength;
        *(int*)((nint)send + 16) = 1;
        *(int*)((nint)send + 44) = clock();
        byte* data = CopyBytes(PacketData(packet), length);
        *(byte**)((nint)send + 20) = data;
        _WSABUF* buffers = SendBuffers(send, out uint count);
        if (kind == 1)
        {
            *(uint*)((nint)send + 236) = length;
            SetBuffer(buffers, 4u, (byte*)((nint)send + 236));
            SetBuffer((_WSABUF*)((nint)buffers + 8), length, data);
        }
        else if (kind == 2)
        {
            byte* postfixData = CopyBytes(PacketData(postfix), postfixLength);
            *(byte**)((nint)send + 24) = postfixData;
            SetBuffer(buffers, length, data);
            SetBuffer((_WSABUF*)((nint)buffers + 8), postfixLength, postfixData);
        }
        else
        {
            SetBuffer(buffers, length, data);
        }
        return send;
    }

    // Releases what the send holds: its copies and its event.
    internal static unsafe void ReleaseSendContents(NetSend* send)
    {
        free(*(void**)((nint)send + 20));
        free(*(void**)((nint)send + 24));
        FreeSlotObject((int*)((nint)send + 36));
    }

    // Drops one reference to the send; the last frees it.
    internal static unsafe void ReleaseSend(NetSend* send)
    {
        if (Interlocked.Decrement(ref *(int*)((nint)send + 16)) == 0)
        {
            ReleaseSendContents(send);
            delete(send);
        }
    }

    // The send is over (sent whole or dropped): its bytes leave the send memory and a blocked
    // sender wakes.
    internal static unsafe void EndSend(NetSend* send, bool sent)
    {
        NetSocketTCP* socket = *(NetSocketTCP**)((nint)send + 4);
        GiveMemory((MemoryUsageRestricted*)((nint)socket + 304), *(uint*)((nint)send + 8));
        Interlocked.Decrement(ref *(int*)((nint)GetTcpMode(socket) + 96));
        *(byte*)((nint)send + 28) = (byte)(sent ? 1 : 0);
        SetEventState((ConcurrencyEvent*)((nint)send + 32), true);
        ReleaseSend(send);
    }

    // Queues the send; the first in the queue is the one in flight. False when the queue is
    // closed (nothing queued).
    internal static unsafe bool QueueSend(NetSocketTCP* socket, NetSend* send)
    {
        SendQueue* queue = SendQueueOf(socket);
        LockSection((CriticalSection*)((nint)queue + 4));
        if (!IsReady(queue))
        {
            UnlockSection((CriticalSection*)((nint)queue + 4));
            return false;
        }
        PushBack((NativeStandard.NetSendVector*)((nint)queue + 28), &send);
        Interlocked.Increment(ref *(int*)((nint)GetTcpMode(socket) + 96));
        bool start = !HasPendingBuffer((NetSocket*)socket);
        if (start)
        {
            SetHandleValue((LockHandle*)((nint)socket + 120), send);
        }
        UnlockSection((CriticalSection*)((nint)queue + 4));
        if (start)
        {
            BeginSend(send);
        }
        return true;
    }

    // Sends what is left of the send: its buffers, past the bytes already sent.
    internal static unsafe void BeginSend(NetSend* send)
    {
        NetSocketTCP* socket = *(NetSocketTCP**)((nint)send + 4);
        uint skip = *(uint*)((nint)send + 12);
        byte[] bytes = new byte[*(uint*)((nint)send + 8) - skip];
        _WSABUF* buffers = SendBuffers(send, out uint count);
        int at = 0;
        for (uint index = 0u; index < count; index++)
        {
            _WSABUF* buffer = (_WSABUF*)((nint)buffers + 8 * index);
            uint length = *(uint*)buffer;
            uint from = Math.Min(skip, length);
            skip -= from;
            if (length > from)
            {
                Marshal.Copy((IntPtr)(*(byte**)((nint)buffer + 4) + from), bytes, at, (int)(length - from));
                at += (int)(length - from);
            }
        }
        if (bytes.Length == 0)
        {
            NextSend(send, true);
            return;
        }
        Socket handle = SocketOf((NetSocketSimple*)socket);
        IntPtr address = (IntPtr)send;
        try
        {
            BeginSocketIo((NetSocketSimple*)socket, handle, () => handle.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, result => OnSendDone(address, handle, result), null));
        }
        catch (Exception)
        {
            NextSend(send, false);
        }
    }

    internal static unsafe void OnSendDone(IntPtr address, Socket handle, IAsyncResult result)
    {
        NetSend* send = (NetSend*)address;
        int sent;
        try
        {
            sent = handle.EndSend(result);
        }
        catch (Exception)
        {
            sent = 0;
        }
        *(uint*)((nint)send + 12) += (uint)sent;
        if (sent > 0 && *(uint*)((nint)send + 12) < *(uint*)((nint)send + 8))
        {
            BeginSend(send);
            return;
        }
        NextSend(send, sent > 0);
    }

    // The send in flight is over; the next in the queue starts. After a failure the queue is
    // closed and drops every send.
    internal static unsafe void NextSend(NetSend* send, bool sent)
    {
        NetSocketTCP* socket = *(NetSocketTCP**)((nint)send + 4);
        SendQueue* queue = SendQueueOf(socket);
        LockSection((CriticalSection*)((nint)queue + 4));
        RemoveQueuedSend(queue, 0u);
        EndSend(send, sent);
        if (!sent)
        {
            *(byte*)((nint)queue + 44) = 1;
            DropSends(queue);
        }
        NetSend* next = GetSendAt(queue, 0u);
        SetHandleValue((LockHandle*)((nint)socket + 120), next);
        UnlockSection((CriticalSection*)((nint)queue + 4));
        if (next != null)
        {
            BeginSend(next);
        }
    }

    // Drops every queued send (under the queue's lock).
    internal static unsafe void DropSends(SendQueue* queue)
    {
        NetSend* send;
        while ((send = GetSendAt(queue, 0u)) != null)
        {
            RemoveQueuedSend(queue, 0u);
            EndSend(send, false);
        }
    }

    // Graceful disconnect, before a TCP connection closes: its queued sends finish (up to the
    // send timeout; 0: no limit), then sending is shut down.
    internal static unsafe void FinishTcpSends(NetSocketSimple* socket)
    {
        if (*(int*)((nint)socket + 116) != 1 || *(int*)((nint)socket + 356) == 0 || IsClosing(socket) || IsListening(socket))
        {
            return;
        }
        NetInstance* instance = *(NetInstance**)((nint)socket + 100);
        if (ProfileByte(instance, 11) == 0)
        {
            return;
        }
        uint timeout = ProfileUInt(instance, 60);
        int start = clock();
        while (HasPendingBuffer((NetSocket*)socket) && (timeout == 0u || (uint)(clock() - start) < timeout))
        {
            Sleep(1u);
        }
        try
        {
            SocketOf(socket)?.Shutdown(SocketShutdown.Send);
        }
        catch (Exception)
        {
        }
    }

    // Before the socket is freed: it closes, the send in flight ends, the queued ones are dropped,
    // and the queue's and handles' locks are released.
    internal static unsafe void ReleaseTcpSends(NetSocketTCP* socket)
    {
        SendQueue* queue = SendQueueOf(socket);
        CloseSocket((NetSocketSimple*)socket);
        LockSection((CriticalSection*)((nint)queue + 4));
        *(byte*)((nint)queue + 44) = 1;
        UnlockSection((CriticalSection*)((nint)queue + 4));
        while (HasPendingBuffer((NetSocket*)socket))
        {
            Sleep(1u);
        }
        LockSection((CriticalSection*)((nint)queue + 4));
        DropSends(queue);
        UnlockSection((CriticalSection*)((nint)queue + 4));
        ReleaseStorage((NativeStandard.NetSendVector*)((nint)queue + 28));
        ReleaseSection((CriticalSection*)((nint)queue + 4));
        ReleaseSection((CriticalSection*)((nint)socket + 120));
        ReleaseSection((CriticalSection*)((nint)socket + 148));
        ReleaseSection((CriticalSection*)((nint)socket + 304));
    }

    // ---- The public calls' steps ----

    // The instance's own copy of its profile's postfix.
    internal static unsafe Packet* CopyPostfix(NetInstanceProfile* profile)
    {
        Packet* postfix = *(Packet**)((nint)profile + 68);
        return (Packet*)CreatePacketFromPacket(postfix == null ? CreatePacket() : (int)postfix);
    }

    internal static unsafe void ReleasePostfixCopy(NetInstance* instance)
    {
        if (*(int*)((nint)instance + ProfileCopy + 68) != 0)
        {
            DeletePacket(*(int*)((nint)instance + ProfileCopy + 68));
        }
    }

    internal static unsafe Packet* PacketOf(long handle, string command)
    {
        Packet* packet = ToPacket(handle);
        if (packet == null)
        {
            ReportNewError(command, "The packet handle is null");
        }
        return packet;
    }

    // The connection a call names: a client instance's own (the client ID is not used), or the
    // server's client of the ID. Its socket is at +12 of either.
    internal static unsafe NetInstanceImplementedTCP* TcpPartOf(ulong Instance, ulong ClientID, string command)
    {
        NetInstance* instance = InstanceOf(Instance, command, 0);
        if (instance == null)
        {
            return null;
        }
        if (*(int*)instance == 2)
        {
            return (NetInstanceImplementedTCP*)instance;
        }
        return (NetInstanceImplementedTCP*)ServerClientOf(Instance, ClientID, command);
    }

    internal static unsafe NetModeTcp* TcpModeOf(NetInstanceImplementedTCP* part) => GetTcpMode(*(NetSocketTCP**)((nint)part + 12));

    // Queues a send of the packet on the connection; with block the caller keeps a reference for
    // WaitTcpSend. Null on error.
    internal static unsafe NetSend* StartTcpSend(NetInstanceImplementedTCP* part, Packet* packet, bool block, string command)
    {
        NetSocketTCP* socket = *(NetSocketTCP**)((nint)part + 12);
        if (GetTcpConnectionStatus(part, 0u) != NetUtility.ConnectionStatus.CONNECTED)
        {
            ReportNewError(command, "The connection is not open");
            return null;
        }
        NetSend* send = NewTcpSend(socket, packet);
        if (!TakeMemory((MemoryUsageRestricted*)((nint)socket + 304), *(uint*)((nint)send + 8)))
        {
            ReportNewError(command, "The send memory limit is reached");
            ReleaseSend(send);
            return null;
        }
        *(int*)((nint)send + 16) = block ? 2 : 1;
        if (!QueueSend(socket, send))
        {
            GiveMemory((MemoryUsageRestricted*)((nint)socket + 304), *(uint*)((nint)send + 8));
            ReportNewError(command, "The connection is closing");
            *(int*)((nint)send + 16) = 1;
            ReleaseSend(send);
            return null;
        }
        return send;
    }

    // Waits for a queued send up to the send timeout (0: no limit) and drops the caller's
    // reference.
    internal static unsafe int WaitTcpSend(NetSend* send, string command)
    {
        NetInstance* instance = *(NetInstance**)(*(int*)((nint)send + 4) + 100);
        uint timeout = ProfileUInt(instance, 60);
        bool late = WaitForSend(send, timeout == 0u ? uint.MaxValue : timeout) == NetUtility.SendStatus.Timeout;
        bool sent = IsSendComplete(send);
        ReleaseSend(send);
        if (late)
        {
            ReportNewError(command, "The send did not finish within the send timeout");
            return -1;
        }
        if (!sent)
        {
            ReportNewError(command, "The connection ended before the send finished");
            return -1;
        }
        return 0;
    }
}
