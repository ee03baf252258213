using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

// UDP of servers and clients: each instance with UDP on has a NetSocketUDP, bound when the server
// starts or the client connects, with a receive loop of its own (a thread on ReceiveFrom) that
// queues the arriving datagrams in the socket's NetModeUdp.
//
// Wire format (both ends are this library; the same both ways):
//   mode 1, 2: the packet's data, no header.
//   mode 3:    the sender's client ID (4 bytes, little-endian; the server sends 0), then the data.
//   mode 4:    the sender's client ID and its datagram counter (4 bytes each), then the data,
//              whose first 4 bytes are the operation ID (the sender adds it first, the receiver
//              reads it first). Per client and operation only the datagram with the newest
//              counter is kept; older ones arriving later are dropped.
// A client binds its UDP socket to its TCP socket's local port (when its profile names no local
// UDP port), so a client's UDP address is at first its TCP address: the server sends there and
// maps a datagram without a header (or whose header names no connected client) to the client
// whose UDP address is its source. A mode 3/4 datagram that names a connected client teaches the
// server that client's UDP address. A server's datagram from no client: client 0 in modes 1/2,
// dropped in modes 3/4. The data is decrypted with the profile's UDP decrypt key (when set)
// before it is queued; data that is not a multiple of 16 bytes is then dropped.
//
// Instance (Module1.TcpInstances.cs layout): +8 its NetSocketUDP* (0: UDP off; IsUdpEnabled).
// NetSocketUDP (416 bytes): the NetSocket part as a TCP socket's (+8 NetAddress: the bound local
// address, +96 GCHandle of the System.Net.Sockets.Socket, +100 CompletionKey, +116 kind 2, +176
// I/O event (set while no receive loop runs), +212 the receive buffer's slot, +304 the send memory
// limit); +348 NetAddress: the server's UDP address (a client's; GetUdpAddress), +388
// UdpModeHolder: lock (it guards the mode and its queues), +412 the NetModeUdp*.
// NetModeUdp (36 bytes): +0 UDP mode, +4 record count, +8 number of operations, +12 the
// records, +16 the mode 4 send counter (IncrementUdpCounter), +20 the decrypt key (the instance's own
// copy, null: none), +24 the instance ID, +28 slot of the recycled packets (Stack of Packet*,
// Module1.TcpData.cs's memory recycle), +32 memory recycle: number of packets.
// A record (72 bytes; record 0: the instance's queue in modes 1/2 and a client's in 3/4,
// record n: server client n): +0 NetAddress: the client's learned UDP address (port 0: none),
// +40 first queued Packet*, +44 last, +48 count, +52 bytes of data queued, +56 recv memory limit
// (0: none), +60 mode 4: per operation 12 bytes (+0 the newest Packet*, +4 its counter, +8 seen),
// +64 the NetServerClient* the record belongs to (another client with the ID resets it; it is
// reset when ClientLeft hands out the ID).
// A queued datagram is a Packet (148 bytes) with its source set; +44 links the next one. Done
// with, it is recycled by the profile's UDP memory recycle.
internal partial class Module1
{
    internal const int UdpRecordSize = 72;

    internal static unsafe NetSocketUDP* UdpSocketOf(NetInstance* instance) => *(NetSocketUDP**)((nint)instance + 8);

    internal static unsafe UdpModeHolder* UdpHolderOf(NetInstance* instance) => (UdpModeHolder*)((nint)UdpSocketOf(instance) + 388);

    // The instance of the call with UDP on, null (reported) otherwise.
    internal static unsafe NetInstance* UdpInstanceOf(ulong id, string command, int state)
    {
        NetInstance* instance = InstanceOf(id, command, state);
        if (instance != null && !IsUdpEnabled((NetInstanceUDP*)instance))
        {
            ReportNewError(command, "UDP is off for the instance");
            return null;
        }
        return instance;
    }

    internal static unsafe byte* RecordAt(NetModeUdp* mode, uint index) => (byte*)(*(int*)((nint)mode + 12) + (int)index * UdpRecordSize);

    // The record of a call's client: record 0 in modes 1/2 and on a client; in modes 3/4 a
    // server's client ID must be 1 to the maximum number of clients.
    internal static unsafe byte* CallRecordOf(NetInstance* instance, ulong clientID, string command)
    {
        NetModeUdp* mode = GetMode(UdpHolderOf(instance));
        if (*(int*)instance == 2 || *(int*)mode < 3)
        {
            return RecordAt(mode, 0u);
        }
        if (clientID == 0ul || clientID >= *(uint*)((nint)mode + 4))
        {
            ReportNewError(command, "Client ID past the maximum number of clients");
            return null;
        }
        return RecordAt(mode, (uint)clientID);
    }

    // ---- Start and stop ----

    // Binds the instance's UDP socket when the profile has UDP on and starts its receive loop; a
    // client's goes to ip:port. 0, or -1 (reported; nothing of UDP is left).
    internal static unsafe int StartUdp(NetInstance* instance, long profile, string ip, ushort port, string command)
    {
        if (ProfileByte(instance, 8) == 0)
        {
            return 0;
        }
        IPAddress remote = null;
        if (*(int*)instance == 2 && (ip == null || !IPAddress.TryParse(ip, out remote) || remote.AddressFamily != AddressFamily.InterNetwork))
        {
            ReportNewError(command, "The UDP address is not an IPv4 address");
            return -1;
        }
        NetSocketUDP* socket = (NetSocketUDP*)calloc(1u, 416u);
        *(int*)((nint)socket + 96) = -1;
        *(int*)((nint)socket + 116) = 2;
        ClearAddress(GetAddress((NetSocketSimple*)socket));
        ClearAddress(GetUdpAddress(socket));
        AttachInstance((NetSocket*)socket, instance);
        SignalIoEvent((NetSocket*)socket);
        SetMode(InitUdpModeHolder((UdpModeHolder*)((nint)socket + 388)), NewUdpMode(instance, profile));
        SetMemoryLimit((NetSocket*)socket, ProfileUInt(instance, 84));
        *(NetSocketUDP**)((nint)instance + 8) = socket;
        if (remote != null)
        {
            SetEndPoint(GetUdpAddress(socket), new IPEndPoint(remote, port));
        }
        IPAddress local = IPAddress.Parse(new string((sbyte*)((nint)instance + ProfileCopy + 34)));
        ushort localPort = *(ushort*)((nint)instance + ProfileCopy + 16);
        Socket handle = null;
        try
        {
            if (remote != null && localPort == 0)
            {
                handle = BindUdp(instance, new IPEndPoint(local, ((IPEndPoint)SocketOf(*(NetSocketSimple**)((nint)instance + 12)).LocalEndPoint).Port), false);
            }
            handle = handle ?? BindUdp(instance, new IPEndPoint(local, localPort), true);
        }
        catch (SocketException exception)
        {
            ReportNewError(command, "Binding to the profile's local UDP address", exception.ErrorCode);
            StopUdp(instance);
            return -1;
        }
        *(uint*)((nint)socket + 96) = NewSocketHandle(handle);
        SetEndPoint(GetAddress((NetSocketSimple*)socket), handle.LocalEndPoint);
        *(byte*)((nint)socket + 4) = 1;
        *(byte*)((nint)socket + 48) = 1;
        SetOperational((NetSocketSimple*)socket, true);
        NewReceiveBuffer((NetSocket*)socket, ProfileUInt(instance, 4));
        SetEventState((ConcurrencyEvent*)((nint)socket + 176), false);
        IntPtr at = (IntPtr)socket;
        new Thread(() => RunUdpReceive(at, handle)) { IsBackground = true }.Start();
        return 0;
    }

    // A UDP socket bound to the end point (SO_REUSEADDR as the profile says); null when a try
    // (not must) fails.
    internal static unsafe Socket BindUdp(NetInstance* instance, IPEndPoint endPoint, bool must)
    {
        Socket handle = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        try
        {
            handle.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, ProfileByte(instance, 13) != 0);
            handle.Bind(endPoint);
        }
        catch (SocketException)
        {
            handle.Close();
            if (must)
            {
                throw;
            }
            return null;
        }
        // The receive loop looks at the closing flag this often.
        handle.ReceiveTimeout = 50;
        return handle;
    }

    internal static unsafe NetModeUdp* NewUdpMode(NetInstance* instance, long profile)
    {
        NetModeUdp* mode = (NetModeUdp*)calloc(1u, 36u);
        uint count = *(int*)instance == 1 ? *(uint*)((nint)instance + 64) + 1u : 1u;
        uint operations = ProfileUInt(instance, 76);
        *(uint*)mode = ProfileUInt(instance, 56);
        *(uint*)((nint)mode + 4) = count;
        *(uint*)((nint)mode + 8) = operations;
        *(int*)((nint)mode + 12) = (int)calloc(count, UdpRecordSize);
        *(uint*)((nint)mode + 24) = *(uint*)((nint)instance + 4);
        *(uint*)((nint)mode + 32) = ProfileUInt(instance, 104);
        FillRecycledPackets((int*)((nint)mode + 28), *(uint*)((nint)mode + 32), ProfileUInt(instance, 108));
        for (uint index = 0u; index < count; index++)
        {
            *(uint*)(RecordAt(mode, index) + 56) = ProfileUInt(instance, 92);
            if (*(uint*)mode == 4u)
            {
                *(int*)(RecordAt(mode, index) + 60) = (int)calloc(operations == 0u ? 1u : operations, 12u);
            }
        }
        EncryptKey* key = *(EncryptKey**)((nint)ToNetInstanceProfile(profile) + 72);
        if (key != null)
        {
            uint size = (uint)(*(int*)key + 1) * 16u;
            EncryptKey* copy = (EncryptKey*)calloc(1u, 8u);
            *(int*)copy = *(int*)key;
            *(void**)((nint)copy + 4) = calloc(size, 1u);
            memmove(*(void**)((nint)copy + 4), *(void**)((nint)key + 4), size);
            *(EncryptKey**)((nint)mode + 20) = copy;
        }
        return mode;
    }

    // Closes the instance's UDP socket, waits for its receive loop to end and frees it all.
    internal static unsafe void StopUdp(NetInstance* instance)
    {
        NetSocketUDP* socket = UdpSocketOf(instance);
        if (socket == null)
        {
            return;
        }
        Shutdown((NetSocket*)socket);
        *(int*)((nint)instance + 8) = 0;
        UdpModeHolder* holder = (UdpModeHolder*)((nint)socket + 388);
        NetModeUdp* mode = GetMode(holder);
        SetMode(holder, null);
        *(uint*)((nint)mode + 32) = 0u;
        for (uint index = 0u; index < *(uint*)((nint)mode + 4); index++)
        {
            FlushRecord(mode, RecordAt(mode, index));
            delete(*(void**)(RecordAt(mode, index) + 60));
            ReleaseAddressLock((NetAddress*)RecordAt(mode, index));
        }
        delete(*(void**)((nint)mode + 12));
        FreeRecycledPackets((int*)((nint)mode + 28));
        if (*(int*)((nint)mode + 20) != 0)
        {
            DestroyEncryptKey(*(EncryptKey**)((nint)mode + 20), 1u);
        }
        delete(mode);
        ResetUdpSocket(socket);
        FreeSlotObject((int*)((nint)socket + 180));
        FreeSlotObject((int*)((nint)socket + 224));
        FreeSlotObject((int*)((nint)socket + 236));
        ReleaseAddressLock(GetAddress((NetSocketSimple*)socket));
        ReleaseAddressLock(GetUdpAddress(socket));
        ReleaseSection((CriticalSection*)((nint)socket + 304));
        ReleaseUdpModeHolder(holder);
        delete(socket);
    }

    // ---- Receiving ----

    internal static unsafe void RunUdpReceive(IntPtr at, Socket handle)
    {
        NetSocketUDP* socket = (NetSocketUDP*)at;
        byte[] buffer = (byte[])GetSlotObject((int*)((nint)socket + 212), null);
        while (!IsClosing((NetSocketSimple*)socket))
        {
            EndPoint from = new IPEndPoint(IPAddress.Any, 0);
            int received;
            try
            {
                received = handle.ReceiveFrom(buffer, ref from);
            }
            catch (SocketException)
            {
                continue;
            }
            catch (ObjectDisposedException)
            {
                break;
            }
            OnUdpDatagram(socket, buffer, received, (IPEndPoint)from);
        }
        SignalIoEvent((NetSocket*)socket);
    }

    // An arriving datagram: its header read, its data decrypted, then queued by the mode.
    internal static unsafe void OnUdpDatagram(NetSocketUDP* socket, byte[] buffer, int received, IPEndPoint from)
    {
        NetInstance* instance = *(NetInstance**)((nint)socket + 100);
        NetModeUdp* mode = GetMode((UdpModeHolder*)((nint)socket + 388));
        int kind = *(int*)mode;
        int header = kind == 4 ? 8 : kind == 3 ? 4 : 0;
        if (received < header)
        {
            return;
        }
        uint named = header == 0 ? 0u : BitConverter.ToUInt32(buffer, 0);
        uint counter = header == 8 ? BitConverter.ToUInt32(buffer, 4) : 0u;
        Packet* packet = NewReceivedPacket((int*)((nint)mode + 28));
        fixed (byte* data = buffer)
        {
            SetPacketData(packet, data + header, (uint)(received - header));
        }
        EncryptKey* key = *(EncryptKey**)((nint)mode + 20);
        uint size = PacketUsedSize(packet);
        uint operation = kind == 4 && size >= 4u ? *(uint*)PacketData(packet) : 0u;
        if (key != null && size % 16u == 0u)
        {
            StartEncryption(packet, key, 0, true);
            operation = kind == 4 && size >= 4u ? *(uint*)PacketData(packet) : 0u;
        }
        if ((key != null && size % 16u != 0u) || (kind == 4 && (size < 4u || operation >= *(uint*)((nint)mode + 8))))
        {
            RecycleDatagram(mode, packet);
            return;
        }
        bool server = *(int*)instance == 1;
        if (server)
        {
            LockSection((CriticalSection*)((nint)instance + 20));
        }
        UdpModeHolder* holder = (UdpModeHolder*)((nint)socket + 388);
        LockSection((CriticalSection*)holder);
        byte* address = stackalloc byte[40];
        ClearAddress((NetAddress*)address);
        SetEndPoint((NetAddress*)address, from);
        uint id = server ? ClientOfDatagram((NetInstanceServer*)instance, mode, named, (NetAddress*)address) : 0u;
        ReleaseAddressLock((NetAddress*)address);
        SetPacketSource(packet, id, *(uint*)((nint)mode + 24), operation);
        if (server && id == 0u && kind >= 3)
        {
            RecycleDatagram(mode, packet);
        }
        else
        {
            QueueDatagram(mode, RecordAt(mode, kind >= 3 ? id : 0u), packet, operation, counter);
        }
        UnlockSection((CriticalSection*)holder);
        if (server)
        {
            UnlockSection((CriticalSection*)((nint)instance + 20));
        }
    }

    // The server's client a datagram comes from (under the table's lock and the mode's): the
    // connected client its header names (whose UDP address it then teaches), else the client
    // whose UDP address is the source, else 0.
    internal static unsafe uint ClientOfDatagram(NetInstanceServer* server, NetModeUdp* mode, uint named, NetAddress* source)
    {
        NetServerClient* client = named == 0u || named >= *(uint*)((nint)mode + 4) ? null : *GetClientVectorItem((NativeStandard.ClientVector*)((nint)server + 44), named - 1u);
        if (client != null && GetClientStatus(client) == NetUtility.ConnectionStatus.CONNECTED)
        {
            CopyAddress((NetAddress*)RecordOf(mode, client), source);
            return named;
        }
        // ComparatorServerClientFindByAddressUDP (12 bytes): +0 the address sought (its lock is
        // the comparator's), +4 matched byte, +8 the matched client's ID.
        byte* comparator = stackalloc byte[12];
        *(NetAddress**)comparator = source;
        *(comparator + 4) = 0;
        *(uint*)(comparator + 8) = 0u;
        ForEachClient(server, each =>
        {
            if (IsClientUnmatched((ComparatorServerClientFindByAddressUDP*)comparator) && AddressEquals(UdpAddressOf(mode, each), *(NetAddress**)comparator))
            {
                *(comparator + 4) = 1;
                *(uint*)(comparator + 8) = *(uint*)((nint)each + 88);
            }
        });
        uint id = *(uint*)(comparator + 8);
        ReleaseFindByAddressComparator((ComparatorServerClientFindByAddressUDP*)comparator);
        return id;
    }

    // The comparator's address is released with it.
    internal static unsafe void ReleaseAddressComparator(ComparatorNetAddress* comparator)
    {
        ReleaseAddressLock(*(NetAddress**)comparator);
    }

    // The record of a server client (under the mode's lock); a record that belonged to an earlier
    // client with the ID starts over.
    internal static unsafe byte* RecordOf(NetModeUdp* mode, NetServerClient* client)
    {
        byte* record = RecordAt(mode, *(uint*)((nint)client + 88));
        if (*(NetServerClient**)(record + 64) != client)
        {
            ResetRecord(mode, record, client);
        }
        return record;
    }

    // The record starts over for client (null: none), under the mode's lock.
    internal static unsafe void ResetRecord(NetModeUdp* mode, byte* record, NetServerClient* client)
    {
        FlushRecord(mode, record);
        ClearAddress((NetAddress*)record);
        if (*(int*)(record + 60) != 0)
        {
            RtlSecureZeroMemory(*(void**)(record + 60), *(uint*)((nint)mode + 8) * 12u);
        }
        *(NetServerClient**)(record + 64) = client;
    }

    // A server client's UDP address: the one it taught, else its TCP address.
    internal static unsafe NetAddress* UdpAddressOf(NetModeUdp* mode, NetServerClient* client)
    {
        NetAddress* learned = (NetAddress*)RecordOf(mode, client);
        return GetPort(learned) != 0 ? learned : GetClientAddress(client);
    }

    // Queues the datagram in the record (under the mode's lock) unless it would pass the record's
    // memory limit; mode 2 keeps only the newest, mode 4 the newest per operation.
    internal static unsafe void QueueDatagram(NetModeUdp* mode, byte* record, Packet* packet, uint operation, uint counter)
    {
        uint size = PacketUsedSize(packet);
        uint limit = *(uint*)(record + 56);
        if (*(int*)mode == 4)
        {
            byte* slot = *(byte**)(record + 60) + operation * 12u;
            Packet* older = *(Packet**)slot;
            uint kept = *(uint*)(record + 52) - (older == null ? 0u : PacketUsedSize(older));
            if ((*(slot + 8) != 0 && (int)(counter - *(uint*)(slot + 4)) <= 0) || (limit != 0u && kept + size > limit))
            {
                RecycleDatagram(mode, packet);
                return;
            }
            RecycleDatagram(mode, older);
            *(Packet**)slot = packet;
            *(uint*)(slot + 4) = counter;
            *(slot + 8) = 1;
            *(uint*)(record + 48) += older == null ? 1u : 0u;
            *(uint*)(record + 52) = kept + size;
            return;
        }
        if (*(int*)mode == 2 && (limit == 0u || size <= limit))
        {
            FlushRecord(mode, record);
        }
        if (limit != 0u && *(uint*)(record + 52) + size > limit)
        {
            RecycleDatagram(mode, packet);
            return;
        }
        *(Packet**)((nint)packet + 44) = null;
        if (*(int*)(record + 44) != 0)
        {
            *(Packet**)(*(int*)(record + 44) + 44) = packet;
        }
        else
        {
            *(Packet**)(record + 40) = packet;
        }
        *(Packet**)(record + 44) = packet;
        *(uint*)(record + 48) += 1u;
        *(uint*)(record + 52) += size;
    }

    // Takes the record's oldest datagram (mode 4: the operation's newest), null when none.
    internal static unsafe Packet* TakeDatagram(NetModeUdp* mode, byte* record, uint operation)
    {
        Packet* packet;
        if (*(int*)mode == 4)
        {
            packet = *(Packet**)(*(byte**)(record + 60) + operation * 12u);
            *(Packet**)(*(byte**)(record + 60) + operation * 12u) = null;
        }
        else
        {
            packet = *(Packet**)(record + 40);
            if (packet != null)
            {
                *(Packet**)(record + 40) = *(Packet**)((nint)packet + 44);
                if (*(int*)(record + 40) == 0)
                {
                    *(int*)(record + 44) = 0;
                }
            }
        }
        if (packet != null)
        {
            *(uint*)(record + 48) -= 1u;
            *(uint*)(record + 52) -= PacketUsedSize(packet);
        }
        return packet;
    }

    internal static unsafe void FlushRecord(NetModeUdp* mode, byte* record)
    {
        for (uint operation = 0u; *(uint*)(record + 48) != 0u && operation < (*(int*)mode == 4 ? *(uint*)((nint)mode + 8) : 1u); operation++)
        {
            Packet* packet;
            while ((packet = TakeDatagram(mode, record, operation)) != null)
            {
                RecycleDatagram(mode, packet);
            }
        }
    }

    // A datagram done with: recycled by the mode's memory recycle, deleted otherwise.
    internal static unsafe void RecycleDatagram(NetModeUdp* mode, Packet* packet)
    {
        if (packet != null)
        {
            RecyclePacket((int*)((nint)mode + 28), *(uint*)((nint)mode + 32), packet);
        }
    }

    // The next mode 4 send counter of the instance.
    internal static unsafe uint IncrementUdpCounter(NetInstanceUDP* instance)
    {
        return (uint)Interlocked.Increment(ref *(int*)((nint)GetMode(UdpHolderOf((NetInstance*)instance)) + 16));
    }

    // ---- Sending ----

    // Sends the packet's data with the mode's header to the end point; -1 (reported) on error.
    internal static unsafe int SendDatagram(NetInstance* instance, Packet* packet, IPEndPoint to, uint counter, string command)
    {
        NetSocketUDP* socket = UdpSocketOf(instance);
        int kind = *(int*)GetMode(UdpHolderOf(instance));
        int header = kind == 4 ? 8 : kind == 3 ? 4 : 0;
        uint size = PacketUsedSize(packet);
        uint limit = GetMemoryLimit((NetSocket*)socket);
        if (kind == 4 && size < 4u)
        {
            ReportNewError(command, "In UDP mode 4 the data starts with a 4-byte operation ID");
            return -1;
        }
        if (limit != 0u && size + (uint)header > limit)
        {
            ReportNewError(command, "The datagram passes the send memory limit");
            return -1;
        }
        byte[] datagram = new byte[header + size];
        uint id = *(int*)instance == 2 ? GetCount((CountedLock*)((nint)instance + 72)) : 0u;
        if (header != 0)
        {
            BitConverter.GetBytes(id).CopyTo(datagram, 0);
        }
        if (header == 8)
        {
            BitConverter.GetBytes(counter).CopyTo(datagram, 4);
        }
        if (size != 0u)
        {
            Marshal.Copy((IntPtr)PacketData(packet), datagram, header, (int)size);
        }
        try
        {
            SocketOf((NetSocketSimple*)socket).SendTo(datagram, to);
        }
        catch (Exception exception)
        {
            ReportNewError(command, "Sending the datagram", (exception as SocketException)?.ErrorCode ?? 0);
            return -1;
        }
        return 0;
    }

    // A send's end: without Keep_packet the packet is emptied. Sends finish before they return,
    // so Block_until_sent changes nothing.
    internal static unsafe int EndUdpSend(long Packet, bool Keep_packet, int result)
    {
        if (!Keep_packet && result == 0)
        {
            ClearPacket(Packet);
        }
        return result;
    }

    // The UDP part of an instance (16 bytes into it, as ResetUdpInstance has it) ends with the UDP
    // socket of its instance.
    internal static unsafe void ReleaseUdpInstance(NetInstanceUDP* part)
    {
        StopUdp((NetInstance*)((nint)part - 16));
    }

    // Copies the UDP part (for AssignClientInstance); a null source leaves it as it is.
    internal static unsafe void AssignUdpInstance(NetInstanceUDP* self, NetInstanceUDP* other)
    {
        if (other != null)
        {
            memmove(self, other, 12u);
        }
    }
}
