/*
 * Provides the public UDP calls of servers and clients, built on the sockets and queues in
 * Module1.UdpData.cs. Each call resolves its instance ID through UdpInstanceOf or InstanceOf,
 * which report the error and yield null on failure. Sends build the datagram in SendDatagram and
 * finish in EndUdpSend. Receives and record reads take the mode's lock, which the receive thread
 * also holds while it queues datagrams. A successful LockedRecordOf returns with that lock held,
 * so each one needs a matching UnlockRecord.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;

// The public UDP calls of servers and clients (Module1.UdpData.cs has the sockets, the wire
// format and the queues).
internal partial class Module1
{
    // SendUDP: a server sends to its client ClientID, a client to its server.
    internal static unsafe int SendUDP(ulong Instance, long Packet, ulong ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent)
    {
        NetInstance* instance = UdpInstanceOf(Instance, "SendUDP", 0);
        if (instance == null)
        {
            return -1;
        }
        // Only mode 4 stamps a counter. Other modes pass 0, which SendDatagram never writes
        // because their header has no counter field.
        uint counter = *(int*)GetMode(UdpHolderOf(instance)) == 4 ? NextUdpCounter((NetInstanceUDP*)instance) : 0u;
        // Instance kind 2 is a client, which always sends to the server UDP address StartUdp set,
        // so ClientID plays no part.
        if (*(int*)instance == 2)
        {
            return EndUdpSend(Packet, Keep_packet, SendDatagram(instance, ToPacket(Packet), EndPointOf(GetUdpAddress(UdpSocketOf(instance))), counter, "SendUDP"));
        }
        // This is room for a NetAddress copy. Its lock is released as soon as it becomes an end
        // point, whether or not a client was found, so the send runs without it.
        byte* address = stackalloc byte[40];
        bool found = ClientUdpAddressOf(Instance, ClientID, "SendUDP", (NetAddress*)address);
        IPEndPoint to = EndPointOf((NetAddress*)address);
        ReleaseAddressLock((NetAddress*)address);
        // An unknown client gives -1, already reported, and the packet is left as it is.
        return found ? EndUdpSend(Packet, Keep_packet, SendDatagram(instance, ToPacket(Packet), to, counter, "SendUDP")) : -1;
    }

    // SendAllUDP: a server sends to every connected client but Client_exclude.
    internal static unsafe int SendAllUDP(ulong Instance, long Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, ulong Client_exclude)
    {
        NetInstance* server = UdpInstanceOf(Instance, "SendAllUDP", 1);
        if (server == null)
        {
            return -1;
        }
        NetModeUdp* mode = GetMode(UdpHolderOf(server));
        // One counter covers the whole broadcast, so every recipient sees the same value for this
        // send.
        uint counter = *(int*)mode == 4 ? NextUdpCounter((NetInstanceUDP*)server) : 0u;
        // End points are collected first and sent after ForEachClient returns, so no socket call
        // runs while the clients are walked.
        List<IPEndPoint> addresses = new List<IPEndPoint>();
        ForEachClient((NetInstanceServer*)server, client =>
        {
            // +88 is the client's ID, the index RecordOf uses. The mode's lock is taken because
            // UdpAddressOf may reset the client's record, which the receive thread also changes.
            if (*(uint*)((nint)client + 88) != Client_exclude && GetClientStatus(client) == NetUtility.ConnectionStatus.CONNECTED)
            {
                LockSection((CriticalSection*)UdpHolderOf(server));
                addresses.Add(EndPointOf(UdpAddressOf(mode, client)));
                UnlockSection((CriticalSection*)UdpHolderOf(server));
            }
        });
        foreach (IPEndPoint to in addresses)
        {
            // The first failure ends the loop. Later clients get nothing, and the packet is kept
            // even without Keep_packet.
            if (SendDatagram(server, ToPacket(Packet), to, counter, "SendAllUDP") != 0)
            {
                return -1;
            }
        }
        return EndUdpSend(Packet, Keep_packet, 0);
    }

    // RecvUDP: the oldest waiting datagram (mode 4: the operation's newest) into Packet; how many
    // were waiting including it (0: none).
    internal static unsafe ulong RecvUDP(ulong Instance, long Packet, ulong ClientID, ulong OperationID)
    {
        NetInstance* instance = UdpInstanceOf(Instance, "RecvUDP", 0);
        byte* record = instance == null ? null : CallRecordOf(instance, ClientID, "RecvUDP");
        if (record == null)
        {
            return 0ul;
        }
        NetModeUdp* mode = GetMode(UdpHolderOf(instance));
        // Operation IDs run from 0 to the number of operations minus one. With 3 operations, ID 3
        // is refused here.
        if (*(int*)mode == 4 && OperationID >= *(uint*)((nint)mode + 8))
        {
            ReportNewError("RecvUDP", "Operation ID past the number of operations");
            return 0ul;
        }
        LockSection((CriticalSection*)UdpHolderOf(instance));
        // The count is read before TakeDatagram lowers it, so it includes the datagram taken. In
        // mode 4 it counts the operations that have a datagram waiting, not only OperationID's.
        uint waiting = *(uint*)(record + 48);
        Packet* packet = TakeDatagram(mode, record, (uint)OperationID);
        UnlockSection((CriticalSection*)UdpHolderOf(instance));
        if (packet == null)
        {
            return 0ul;
        }
        // Copying and recycling happen after the lock is dropped, because the taken packet is no
        // longer linked from the record.
        SetPacketFromReceived(ToPacket(Packet), packet);
        RecycleDatagram(mode, packet);
        return waiting;
    }

    // GetMaxOperations
    internal static unsafe ulong GetMaxOperations(ulong Instance)
    {
        NetInstance* instance = InstanceOf(Instance, "GetMaxOperations", 0);
        return instance == null ? 0ul : ProfileUInt(instance, 76);
    }

    // GetRecvSizeUDP: the UDP receive buffer's size.
    internal static unsafe ulong GetRecvSizeUDP(ulong Instance)
    {
        NetInstance* instance = InstanceOf(Instance, "GetRecvSizeUDP", 0);
        return instance == null ? 0ul : ProfileUInt(instance, 4);
    }

    // GetModeUDP
    internal static unsafe sbyte GetModeUDP(ulong Instance)
    {
        NetInstance* instance = InstanceOf(Instance, "GetModeUDP", 0);
        // -1 marks a bad instance. Otherwise the stored uint mode is narrowed to sbyte.
        return instance == null ? (sbyte)-1 : (sbyte)ProfileUInt(instance, 56);
    }

    // GetEnabledUDP
    internal static unsafe int GetEnabledUDP(ulong Instance)
    {
        NetInstance* instance = InstanceOf(Instance, "GetEnabledUDP", 0);
        // -1 means a bad instance; otherwise the result is 1 or 0 for UDP on or off.
        return instance == null ? -1 : IsUdpEnabled((NetInstanceUDP*)instance) ? 1 : 0;
    }

    internal static unsafe NetAddress* LocalUdpAddressOf(ulong Instance, string command)
    {
        NetInstance* instance = UdpInstanceOf(Instance, command, 0);
        return instance == null ? null : GetAddress((NetSocketSimple*)UdpSocketOf(instance));
    }

    internal static unsafe NetAddress* ConnectUdpAddressOf(ulong Instance, string command)
    {
        NetInstance* instance = UdpInstanceOf(Instance, command, 2);
        // This is the server address StartUdp set from the connect call's ip and port.
        return instance == null ? null : GetUdpAddress(UdpSocketOf(instance));
    }

    // A server client's UDP address, copied into address; false (reported) when none.
    internal static unsafe bool ClientUdpAddressOf(ulong Instance, ulong ClientID, string command, NetAddress* address)
    {
        NetInstance* server = UdpInstanceOf(Instance, command, 1);
        if (server == null)
        {
            return false;
        }
        NetServerClient* client = null;
        // The client table lock (+20) is taken before the mode's lock, the same order
        // OnUdpDatagram uses, so neither path waits on the other holding the second lock.
        LockSection((CriticalSection*)((nint)server + 20));
        try
        {
            client = ServerClientOf(Instance, ClientID, command);
            if (client != null)
            {
                LockSection((CriticalSection*)UdpHolderOf(server));
                // The address is copied so the caller can use it after both locks are gone, but
                // the caller must release the copy with ReleaseAddressLock.
                CopyAddress(address, UdpAddressOf(GetMode(UdpHolderOf(server)), client));
                UnlockSection((CriticalSection*)UdpHolderOf(server));
            }
        }
        finally
        {
            UnlockSection((CriticalSection*)((nint)server + 20));
        }
        return client != null;
    }

    // GetLocalPortUDP
    internal static unsafe ushort GetLocalPortUDP(ulong Instance)
    {
        NetAddress* address = LocalUdpAddressOf(Instance, "GetLocalPortUDP");
        return address == null ? (ushort)0 : GetPort(address);
    }

    // GetConnectPortUDP
    internal static unsafe ushort GetConnectPortUDP(ulong Instance)
    {
        NetAddress* address = ConnectUdpAddressOf(Instance, "GetConnectPortUDP");
        return address == null ? (ushort)0 : GetPort(address);
    }

    // GetClientPortUDP
    internal static unsafe ushort GetClientPortUDP(ulong Instance, ulong ClientID)
    {
        byte* address = stackalloc byte[40];
        // The result is 0 on failure. The copy's lock is released on both paths.
        ushort port = ClientUdpAddressOf(Instance, ClientID, "GetClientPortUDP", (NetAddress*)address) ? GetPort((NetAddress*)address) : (ushort)0;
        ReleaseAddressLock((NetAddress*)address);
        return port;
    }

    // GetLocalIPUDP
    internal static unsafe sbyte* GetLocalIPUDP(ulong Instance) => AddressText(LocalUdpAddressOf(Instance, "GetLocalIPUDP"));

    // GetConnectIPUDP
    internal static unsafe sbyte* GetConnectIPUDP(ulong Instance) => AddressText(ConnectUdpAddressOf(Instance, "GetConnectIPUDP"));

    // GetClientIPUDP
    internal static unsafe sbyte* GetClientIPUDP(ulong Instance, ulong ClientID)
    {
        byte* address = stackalloc byte[40];
        sbyte* text = ClientUdpAddressOf(Instance, ClientID, "GetClientIPUDP", (NetAddress*)address) ? AddressText((NetAddress*)address) : null;
        ReleaseAddressLock((NetAddress*)address);
        return text;
    }

    // The record of a call on Client's UDP data, with the mode's lock taken; null (reported).
    internal static unsafe byte* LockedRecordOf(ulong Instance, ulong Client, string command)
    {
        NetInstance* instance = UdpInstanceOf(Instance, command, 0);
        byte* record = instance == null ? null : CallRecordOf(instance, Client, command);
        if (record != null)
        {
            // This lock stays held after the method returns; the caller ends it with UnlockRecord.
            LockSection((CriticalSection*)UdpHolderOf(instance));
        }
        return record;
    }

    internal static unsafe void UnlockRecord(ulong Instance)
    {
        // The instance is looked up again by ID, without a command, since LockedRecordOf already
        // checked it.
        UnlockSection((CriticalSection*)UdpHolderOf(InstanceOf(Instance, null, 0)));
    }

    // FlushRecvUDP
    internal static unsafe int FlushRecvUDP(ulong Instance, ulong Client)
    {
        byte* record = LockedRecordOf(Instance, Client, "FlushRecvUDP");
        if (record == null)
        {
            return -1;
        }
        // Every queued datagram is recycled, across all operations in mode 4, under the lock
        // LockedRecordOf took.
        FlushRecord(GetMode(UdpHolderOf(InstanceOf(Instance, null, 0))), record);
        UnlockRecord(Instance);
        return 0;
    }

    // A uint of Client's record (under the mode's lock), 0 on error.
    internal static unsafe ulong RecordUInt(ulong Instance, ulong Client, string command, int offset)
    {
        byte* record = LockedRecordOf(Instance, Client, command);
        if (record == null)
        {
            return 0ul;
        }
        // Record offsets: 48 is the datagram count, 52 the bytes queued, 56 the receive limit.
        uint value = *(uint*)(record + offset);
        UnlockRecord(Instance);
        return value;
    }

    // GetStoreAmountUDP
    internal static unsafe ulong GetStoreAmountUDP(ulong Instance, ulong Client) => RecordUInt(Instance, Client, "GetStoreAmountUDP", 48);

    // SetSendMemoryLimitUDP (0: none)
    internal static unsafe int SetSendMemoryLimitUDP(ulong instanceID, ulong newLimit)
    {
        NetInstance* instance = UdpInstanceOf(instanceID, "SetSendMemoryLimitUDP", 0);
        if (instance == null)
        {
            return -1;
        }
        // The limit counts the header as well. With a limit of 100 in mode 4 (8-byte header),
        // SendDatagram refuses data of 93 bytes or more.
        SetMemoryLimit((NetSocket*)UdpSocketOf(instance), (uint)newLimit);
        return 0;
    }

    // SetRecvMemoryLimitUDP (0: none): datagrams that would pass it are dropped.
    internal static unsafe int SetRecvMemoryLimitUDP(ulong instanceID, ulong newLimit, ulong clientID)
    {
        // The new limit only gates later arrivals in QueueDatagram; datagrams already queued stay
        // even when they exceed it.
        byte* record = LockedRecordOf(instanceID, clientID, "SetRecvMemoryLimitUDP");
        if (record == null)
        {
            return -1;
        }
        *(uint*)(record + 56) = (uint)newLimit;
        UnlockRecord(instanceID);
        return 0;
    }

    // GetSendMemoryLimitUDP
    internal static unsafe ulong GetSendMemoryLimitUDP(ulong instanceID)
    {
        NetInstance* instance = UdpInstanceOf(instanceID, "GetSendMemoryLimitUDP", 0);
        return instance == null ? 0ul : GetMemoryLimit((NetSocket*)UdpSocketOf(instance));
    }

    // GetRecvMemoryLimitUDP
    internal static unsafe ulong GetRecvMemoryLimitUDP(ulong instanceID, ulong clientID) => RecordUInt(instanceID, clientID, "GetRecvMemoryLimitUDP", 56);

    // GetSendMemorySizeUDP: sends finish before they return, so nothing waits to be sent.
    internal static unsafe ulong GetSendMemorySizeUDP(ulong instanceID)
    {
        // This call only reports a bad instance or UDP being off. The result is 0 either way.
        UdpInstanceOf(instanceID, "GetSendMemorySizeUDP", 0);
        return 0ul;
    }

    // GetRecvMemorySizeUDP: bytes of data waiting.
    internal static unsafe ulong GetRecvMemorySizeUDP(ulong instanceID, ulong clientID) => RecordUInt(instanceID, clientID, "GetRecvMemorySizeUDP", 52);

}
