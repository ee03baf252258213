/*
 * Every call first resolves Instance and the client to a TCP part with TcpPartOf (or to the
 * instance with InstanceOf), then either hands the work to a TcpData helper or reads or writes the
 * part's mode fields. Reads and writes of the mode's fields are bracketed by LockSection and
 * UnlockSection on the critical section at mode+36. Any of these threads share that lock, and
 * RecvTCP uses it to guard the stored-packet queue. Calls returning int give -1 when resolution
 * fails; calls returning a count or size give 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// The TCP data calls (Module1.TcpData.cs has their steps). Instance and client name the
// connection: a client instance's own (the client ID is not used) or the server's client of the ID.
internal partial class Module1
{
    // GetPercentTCP: how much of the packet in progress has arrived, in percent (prefix mode only,
    // where its size is known; 0 otherwise and on error).
    internal static unsafe double GetPercentTCP(ulong Instance, ulong ClientID)
    {
        // A null part means Instance or ClientID could not be resolved, so the percentage falls
        // back to 0.
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, ClientID, "GetPercentTCP");
        if (part == null)
        {
            return 0.0;
        }
        NetModeTcp* mode = TcpModeOf(part);
        // The mode flag and the two size fields are read together under the lock.
        // GetTcpQueuedBytes is called only after the lock is released.
        LockSection((CriticalSection*)((nint)mode + 36));
        uint size = *(uint*)((nint)mode + 80);
        // Percent is reported only when all three tests pass. The size must be nonzero, so the
        // division below can never be by zero.
        bool known = *(int*)mode == 1 && *(uint*)((nint)mode + 76) == 4u && size != 0u;
        UnlockSection((CriticalSection*)((nint)mode + 36));
        // For example, 50 bytes queued of a 200-byte packet gives 50 * 100.0 / 200 = 25.0.
        return known ? GetTcpQueuedBytes(part, (uint)ClientID) * 100.0 / size : 0.0;
    }

    // SendTCP
    internal static unsafe int SendTCP(ulong Instance, long Packet, ulong ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, ClientID, "SendTCP");
        // Each step runs only if the previous one produced a non-null pointer, so the single test
        // below covers all three failures.
        Packet* packet = part == null ? null : PacketOf(Packet, "SendTCP");
        NetSend* send = packet == null ? null : StartTcpSend(part, packet, Block_until_sent, "SendTCP");
        // With Block_until_sent, a nonzero result from WaitTcpSend also counts as failure. The
        // packet is then left as it was.
        if (send == null || (Block_until_sent && WaitTcpSend(send, "SendTCP") != 0))
        {
            return -1;
        }
        // The packet is cleared only after a successful send, so a failed call leaves it intact
        // for a retry.
        if (!Keep_packet)
        {
            ClearPacket(Packet);
        }
        return 0;
    }

    // SendAllTCP: to every connected client of a server but Client_exclude (a client instance:
    // to its server).
    internal static unsafe int SendAllTCP(ulong Instance, long Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, ulong Client_exclude)
    {
        NetInstance* instance = InstanceOf(Instance, "SendAllTCP", 0);
        Packet* packet = instance == null ? null : PacketOf(Packet, "SendAllTCP");
        if (packet == null)
        {
            return -1;
        }
        // Type 2 takes the client-instance path from the header comment, and SendTCP is called
        // with client ID 0.
        if (*(int*)instance == 2)
        {
            return SendTCP(Instance, Packet, 0ul, Keep_packet, Block_until_sent);
        }
        // A failure on one client sets result to -1 but does not stop the sends to the other
        // clients.
        int result = 0;
        List<IntPtr> sends = new List<IntPtr>();
        ForEachClient((NetInstanceServer*)instance, client =>
        {
            // The uint field at client+88 is promoted to ulong for the comparison. An exclude
            // value above uint.MaxValue therefore matches no client. Clients that are not
            // CONNECTED are skipped.
            if (*(uint*)((nint)client + 88) != Client_exclude && GetTcpConnectionStatus((NetInstanceImplementedTCP*)client, 0u) == NetUtility.ConnectionStatus.CONNECTED)
            {
                NetSend* send = StartTcpSend((NetInstanceImplementedTCP*)client, packet, Block_until_sent, "SendAllTCP");
                if (send == null)
                {
                    result = -1;
                }
                else if (Block_until_sent)
                {
                    // Blocking sends are collected here and waited on only after the loop. Every
                    // transfer is therefore started before any wait begins.
                    sends.Add((IntPtr)send);
                }
            }
        });
        foreach (IntPtr send in sends)
        {
            if (WaitTcpSend((NetSend*)send, "SendAllTCP") != 0)
            {
                result = -1;
            }
        }
        // The packet is cleared only if every start and every wait succeeded.
        if (result == 0 && !Keep_packet)
        {
            ClearPacket(Packet);
        }
        return result;
    }

    // RecvTCP: the oldest stored packet into Packet; how many were stored including it (0: none,
    // the packet is unchanged).
    internal static unsafe ulong RecvTCP(ulong Instance, long Packet, ulong ClientID)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, ClientID, "RecvTCP");
        Packet* packet = part == null ? null : PacketOf(Packet, "RecvTCP");
        if (packet == null)
        {
            return 0ul;
        }
        NetModeTcp* mode = TcpModeOf(part);
        // The count, dequeue and drop all happen inside one lock, so the count returned matches
        // the queue the packet was taken from.
        LockSection((CriticalSection*)((nint)mode + 36));
        Queue<IntPtr> stored = StoredPackets(mode);
        // The count is taken before the dequeue. With 3 packets stored the call returns 3 and
        // leaves 2.
        uint count = (uint)stored.Count;
        if (count != 0u)
        {
            Packet* oldest = (Packet*)stored.Dequeue();
            SetPacketFromReceived(packet, oldest);
            // The stored packet is dropped only after its contents have been copied into the
            // caller's packet.
            DropStoredPacket(mode, oldest);
        }
        UnlockSection((CriticalSection*)((nint)mode + 36));
        return count;
    }

    // GetRecvSizeTCP: the receive buffer's size.
    internal static unsafe ulong GetRecvSizeTCP(ulong Instance, ulong ClientID)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, ClientID, "GetRecvSizeTCP");
        // Only the low 32 bits of ClientID are passed to the helper, as in the other calls below.
        return part == null ? 0ul : GetTcpRecvBufferSize(part, (uint)ClientID);
    }

    // FlushRecvTCP: drops the stored packets.
    internal static unsafe int FlushRecvTCP(ulong Instance, ulong Client)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, Client, "FlushRecvTCP");
        if (part == null)
        {
            return -1;
        }
        FlushTcpMode(TcpModeOf(part));
        return 0;
    }

    // ChangeBufferSizeTCP: the receive buffer takes the size from the next receive on.
    internal static unsafe int ChangeBufferSizeTCP(ulong Instance, ulong Client, ulong iSize)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, Client, "ChangeBufferSizeTCP");
        if (part == null)
        {
            return -1;
        }
        // Rejecting 0 and anything above int.MaxValue keeps the (uint) cast in the write below
        // from wrapping.
        if (iSize == 0ul || iSize > int.MaxValue)
        {
            ReportNewError("ChangeBufferSizeTCP", "The buffer size is 0 or too large");
            return -1;
        }
        NetModeTcp* mode = TcpModeOf(part);
        // The new size is written under the mode's lock. It therefore does not change part-way
        // through a locked read by another caller.
        LockSection((CriticalSection*)((nint)mode + 36));
        *(uint*)(*(int*)((nint)part + 12) + 208) = (uint)iSize;
        UnlockSection((CriticalSection*)((nint)mode + 36));
        return 0;
    }

    // SetAutoResizeTCP
    internal static unsafe int SetAutoResizeTCP(ulong Instance, ulong Client, [MarshalAs(UnmanagedType.U1)] bool bAutoResize)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, Client, "SetAutoResizeTCP");
        if (part == null)
        {
            return -1;
        }
        // The client ID is narrowed to uint, as in the other TcpData helper calls.
        SetTcpAutoResize(part, bAutoResize, (uint)Client);
        return 0;
    }

    // GetAutoResizeTCP
    internal static unsafe int GetAutoResizeTCP(ulong Instance, ulong Client)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, Client, "GetAutoResizeTCP");
        // -1 signals an unresolved instance. Otherwise the call returns the byte at mode+60
        // unchanged.
        return part == null ? -1 : *(byte*)((nint)TcpModeOf(part) + 60);
    }

    // GetBytesTCP: bytes of the packet in progress received so far.
    internal static unsafe ulong GetBytesTCP(ulong Instance, ulong Client)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, Client, "GetBytesTCP");
        return part == null ? 0ul : GetTcpQueuedBytes(part, (uint)Client);
    }

    // GetStoreAmountTCP: packets stored, waiting for RecvTCP.
    internal static unsafe ulong GetStoreAmountTCP(ulong Instance, ulong Client)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(Instance, Client, "GetStoreAmountTCP");
        return part == null ? 0ul : GetTcpIncomingCount(part, (uint)Client);
    }

    // GetPostfixTCP: Packet becomes a copy of the instance's postfix.
    internal static unsafe int GetPostfixTCP(ulong Instance, long Packet)
    {
        NetInstance* instance = InstanceOf(Instance, "GetPostfixTCP", 0);
        Packet* packet = instance == null ? null : PacketOf(Packet, "GetPostfixTCP");
        if (packet == null)
        {
            return -1;
        }
        // The source is the packet pointer stored at ProfileCopy + 68 inside the instance. The
        // caller's packet is overwritten with a copy of it.
        AssignPacket(packet, *(Packet**)((nint)instance + ProfileCopy + 68));
        return 0;
    }

    // SetSendMemoryLimitTCP (0: none)
    internal static unsafe int SetSendMemoryLimitTCP(ulong instanceID, ulong clientID, ulong newLimit)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(instanceID, clientID, "SetSendMemoryLimitTCP");
        if (part == null)
        {
            return -1;
        }
        // Only the low 32 bits of newLimit are passed on, so 2^32 + 5 arrives as 5.
        SetTcpSendLimit(part, (uint)newLimit, (uint)clientID);
        return 0;
    }

    // SetRecvMemoryLimitTCP (0: none)
    internal static unsafe int SetRecvMemoryLimitTCP(ulong instanceID, ulong clientID, ulong newLimit)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(instanceID, clientID, "SetRecvMemoryLimitTCP");
        if (part == null)
        {
            return -1;
        }
        // The same narrowing applies here, for both the limit and the client ID.
        SetTcpReceiveLimit(part, (uint)newLimit, (uint)clientID);
        return 0;
    }

    // GetSendMemoryLimitTCP
    internal static unsafe ulong GetSendMemoryLimitTCP(ulong instanceID, ulong clientID)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(instanceID, clientID, "GetSendMemoryLimitTCP");
        return part == null ? 0ul : GetTcpSendLimit(part, (uint)clientID);
    }

    // GetRecvMemoryLimitTCP
    internal static unsafe ulong GetRecvMemoryLimitTCP(ulong instanceID, ulong clientID)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(instanceID, clientID, "GetRecvMemoryLimitTCP");
        return part == null ? 0ul : GetTcpReceiveLimit(part, (uint)clientID);
    }

    // GetSendMemorySizeTCP: bytes of the sends queued.
    internal static unsafe ulong GetSendMemorySizeTCP(ulong instanceID, ulong clientID)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(instanceID, clientID, "GetSendMemorySizeTCP");
        // Send usage is read through the pointer stored at part+12, at offset 304 of its target.
        return part == null ? 0ul : HeldMemory((MemoryUsageRestricted*)(*(int*)((nint)part + 12) + 304));
    }

    // GetRecvMemorySizeTCP: bytes of the packets stored.
    internal static unsafe ulong GetRecvMemorySizeTCP(ulong instanceID, ulong clientID)
    {
        NetInstanceImplementedTCP* part = TcpPartOf(instanceID, clientID, "GetRecvMemorySizeTCP");
        // Receive usage is read from the memory record at mode+4. Unlike the locked reads above,
        // this read is not wrapped in LockSection.
        return part == null ? 0ul : HeldMemory((MemoryUsageRestricted*)((nint)TcpModeOf(part) + 4));
    }
}
