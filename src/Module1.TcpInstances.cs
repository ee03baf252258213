using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

// TCP servers and clients: instances in the instance group's slots, their sockets over
// System.Net.Sockets, clients joining and leaving.
//
// Wire format (both ends are this library). With handshake on, the server's first bytes to each
// accepted client are its ID, a 4-byte little-endian uint; ID 0 means refused (server full), and
// the server then closes. The client sends nothing for the handshake. With handshake off nothing
// is sent: a client counts as connected once TCP connects and learns no ID (GetClientID 0), and a
// full server just closes. Packets (the TCP mode's prefix/postfix/raw framing) follow the ID.
//
// A slot (NetInstanceContainer, Module1.Host.cs): +0 ID, +4 state (0 inactive, 1 server,
// 2 client), +8 the NetInstance*.
// Both instance kinds: +0 kind (1 server, 2 client; the vtable's place), +4 instance ID,
// +12 the socket (NetSocketListening* of a server, NetSocketTCP* of a client), +464 the
// instance's copy of its profile (112 bytes, Module1.Profiles.cs layout; its postfix is a copy
// of its own (Module1.TcpData.cs), its key pointer is not copied).
// Both kinds: +8 the NetSocketUDP* when UDP is on (Module1.UdpData.cs), 0 when off.
// NetInstanceServer (576 bytes): +16 ServerClientEntry (lock +20, ClientVector +44: slot n-1
// holds client n or null), +64 max clients, +164 shutdown byte, +188 the time-out timer's
// slot, +240 CountedLock: server time-out in ms, +420 its NetInstance part (ResetServerInstance).
// NetInstanceClient (576 bytes): +44 LockedStatus: connection status, +72 CountedLock: its
// client ID, +128 connect result (PollConnect's answer), +132 connect deadline (clock, 0 none),
// +168 connecting byte, +176 NetAddress: the server's address.
// NetServerClient (160 bytes): +12 NetSocketTCP*, +16 NetAddress, +56 LockedStatus,
// +84 time stamp of its last receive, +88 its ID, +92 joined byte (not yet handed out by
// ClientJoined), +93 left byte (its connection ended; ClientLeft frees it), +104 connected, +112 its NetInstance part (ResetServerClient).
// NetSocketTCP (408 bytes): NetSocketSimple: +4 active, +5 operational, +8 NetAddress remote,
// +48 bound, +49 connected, +50 closing, +51 listening, +52 closed, +96 GCHandle of the
// System.Net.Sockets.Socket (-1 none); NetSocket: +100 CompletionKey (+100 NetInstance*,
// +104 client ID), +116 socket kind (1 TCP), +176 I/O event (set while no connect, accept or
// receive runs), +188 the receive's overlapped, +192 bytes it received, +196 its success byte,
// +208 receive buffer length, +212 slot of the receive buffer (byte[]), +232 close event;
// NetSocketTCP: +352 accepted, +356 NetModeTcp* (Module1.TcpData.cs),
// +360 NetAddress local, +400 handshake bytes received, +404 the handshake's 4 bytes.
// NetSocketListening (104 bytes): +96 -1, +100 the listening NetSocketTCP*.
internal partial class Module1
{
    internal const int ProfileCopy = 464;
    // The last address text handed out (GetLocalIPTCP and the like), replaced by the next.
    internal static unsafe sbyte* tcpAddressText;

    internal static unsafe NetInstanceContainer* SlotOf(ulong id, string command)
    {
        if (!HasInstanceGroup() || id >= GetContainerCount((NativeStandard.InstanceContainerVector*)((nint)instanceGroup + 28)))
        {
            ReportNewError(command, "Instance ID past the instance count");
            return null;
        }
        return *GetContainerAt((NativeStandard.InstanceContainerVector*)((nint)instanceGroup + 28), (uint)id);
    }

    // The instance of slot id when its state is the one wanted (0: server or client).
    internal static unsafe NetInstance* InstanceOf(ulong id, string command, int state)
    {
        NetInstanceContainer* slot = SlotOf(id, command);
        if (slot == null)
        {
            return null;
        }
        int actual = *(byte*)((nint)slot + 4);
        if (actual == 0 || (state != 0 && actual != state))
        {
            ReportNewError(command, state == 1 ? "The instance is not a server" : state == 2 ? "The instance is not a client" : "The instance is not active");
            return null;
        }
        return *(NetInstance**)((nint)slot + 8);
    }

    // A new instance of the kind in an inactive slot, with its copy of the profile.
    internal static unsafe NetInstance* NewInstance(ulong id, long profile, string command, int kind)
    {
        NetInstanceContainer* slot = SlotOf(id, command);
        if (slot == null)
        {
            return null;
        }
        if (*(byte*)((nint)slot + 4) != 0)
        {
            ReportNewError(command, "The instance is already active");
            return null;
        }
        NetInstanceProfile* source = InstanceProfileOf(profile, command);
        if (source == null)
        {
            return null;
        }
        NetInstance* instance = (NetInstance*)calloc(1u, 576u);
        *(int*)instance = kind;
        *(uint*)((nint)instance + 4) = (uint)id;
        memmove((void*)((nint)instance + ProfileCopy), source, InstanceProfileSize);
        *(Packet**)((nint)instance + ProfileCopy + 68) = CopyPostfix(source);
        *(int*)((nint)instance + ProfileCopy + 72) = 0;
        return instance;
    }

    internal static unsafe void PublishInstance(ulong id, NetInstance* instance)
    {
        NetInstanceContainer* slot = *GetContainerAt((NativeStandard.InstanceContainerVector*)((nint)instanceGroup + 28), (uint)id);
        *(NetInstance**)((nint)slot + 8) = instance;
        *(byte*)((nint)slot + 4) = (byte)*(int*)instance;
    }

    internal static unsafe byte ProfileByte(NetInstance* instance, int offset) => *(byte*)((nint)instance + ProfileCopy + offset);

    internal static unsafe uint ProfileUInt(NetInstance* instance, int offset) => *(uint*)((nint)instance + ProfileCopy + offset);

    // Tears down what a slot holds and leaves it inactive.
    internal static unsafe void DeactivateSlot(NetInstanceContainer* container)
    {
        NetInstance* instance = *(NetInstance**)((nint)container + 8);
        *(byte*)((nint)container + 4) = 0;
        *(int*)((nint)container + 8) = 0;
        if (instance != null)
        {
            ShutdownTcpInstance((NetInstanceImplementedTCP*)instance);
            DestroyNetInstance(instance);
        }
    }

    // Closes every socket of the instance; the receive and accept loops then end.
    internal static unsafe void ShutdownTcpInstance(NetInstanceImplementedTCP* instance)
    {
        if (*(int*)instance == 1)
        {
            NetInstanceServer* server = (NetInstanceServer*)instance;
            LockSection((CriticalSection*)((nint)server + 20));
            MarkServerShutdown(server);
            UnlockSection((CriticalSection*)((nint)server + 20));
            System.Threading.Timer timer = (System.Threading.Timer)GetSlotObject((int*)((nint)server + 188), () => null);
            if (timer != null)
            {
                ManualResetEvent done = new ManualResetEvent(false);
                timer.Dispose(done);
                done.WaitOne();
            }
            FreeSlotObject((int*)((nint)server + 188));
            CloseSocket((NetSocketSimple*)GetTcpSocket((NetSocketListening*)*(int*)((nint)server + 12)));
            ForEachClient(server, client => CloseSocket((NetSocketSimple*)GetClientSocket(client)));
        }
        else
        {
            CloseSocket((NetSocketSimple*)*(NetSocketTCP**)((nint)instance + 12));
        }
    }

    // Frees the instance after ShutdownTcpInstance, waiting for its loops to end.
    internal static unsafe void DestroyNetInstance(NetInstance* instance)
    {
        StopUdp(instance);
        if (*(int*)instance == 1)
        {
            ResetServerInstance((NetInstanceServer*)instance);
        }
        else
        {
            FreeTcpSocket(*(NetSocketTCP**)((nint)instance + 12));
            ReleaseSection((CriticalSection*)((nint)instance + 44));
            DestroyLock((CountedLock*)((nint)instance + 72));
            ReleaseAddressLock((NetAddress*)((nint)instance + 176));
        }
        ReleasePostfixCopy(instance);
        delete(instance);
    }

    // The server's part of its teardown, reached 420 bytes into it: its clients, its table and
    // its listening socket.
    internal static unsafe void ReleaseServerInstance(NetInstanceServer* part)
    {
        NetInstanceServer* server = (NetInstanceServer*)((nint)part - 420);
        NativeStandard.ClientVector* clients = (NativeStandard.ClientVector*)((nint)server + 44);
        for (uint index = 0u; index < GetClientVectorSize(clients); index++)
        {
            if (*GetClientVectorItem(clients, index) != null)
            {
                ResetServerClient(*GetClientVectorItem(clients, index));
                delete(*GetClientVectorItem(clients, index));
            }
        }
        ClearClientVector(clients);
        NetSocketListening* listening = (NetSocketListening*)*(int*)((nint)server + 12);
        FreeTcpSocket(GetTcpSocket(listening));
        delete(listening);
        ReleaseSection((CriticalSection*)((nint)server + 20));
        DestroyLock((CountedLock*)((nint)server + 240));
    }

    // A server client's part of its teardown, reached 112 bytes into it: its socket (waiting for
    // its receive loop to end) and its locks.
    internal static unsafe void ReleaseServerClientInstance(NetServerClient* part)
    {
        NetServerClient* client = (NetServerClient*)((nint)part - 112);
        FreeTcpSocket(GetClientSocket(client));
        ReleaseAddressLock(GetClientAddress(client));
        ReleaseSection((CriticalSection*)((nint)client + 56));
    }

    // The NetInstance part's teardown: the lock of its event flag at +16.
    internal static unsafe void ReleaseInstance(NetInstance* part)
    {
        ReleaseSection((CriticalSection*)((nint)part + 16));
    }

    internal unsafe delegate void ClientAction(NetServerClient* client);

    // Runs action on every client of the table, under the table's lock.
    internal static unsafe void ForEachClient(NetInstanceServer* server, ClientAction action)
    {
        NativeStandard.ClientVector* clients = (NativeStandard.ClientVector*)((nint)server + 44);
        LockSection((CriticalSection*)((nint)server + 20));
        for (uint index = 0u; index < GetClientVectorSize(clients); index++)
        {
            if (*GetClientVectorItem(clients, index) != null)
            {
                action(*GetClientVectorItem(clients, index));
            }
        }
        UnlockSection((CriticalSection*)((nint)server + 20));
    }

    // Client id of the server's table, null when none; an ID past MaxClients is reported.
    internal static unsafe NetServerClient* ClientOf(NetInstanceServer* server, ulong id, string command)
    {
        NativeStandard.ClientVector* clients = (NativeStandard.ClientVector*)((nint)server + 44);
        if (id == 0ul || id > GetClientVectorSize(clients))
        {
            ReportNewError(command, "Client ID past the maximum number of clients");
            return null;
        }
        LockSection((CriticalSection*)((nint)server + 20));
        NetServerClient* client = *GetClientVectorItem(clients, (uint)id - 1u);
        UnlockSection((CriticalSection*)((nint)server + 20));
        return client;
    }

    // ---- Sockets ----

    internal static unsafe NetSocketTCP* NewTcpSocket(NetInstance* instance, uint clientID)
    {
        NetSocketTCP* socket = (NetSocketTCP*)calloc(1u, 408u);
        *(int*)((nint)socket + 96) = -1;
        *(int*)((nint)socket + 116) = 1;
        ClearAddress(GetAddress((NetSocketSimple*)socket));
        ClearAddress((NetAddress*)((nint)socket + 360));
        AttachInstance((NetSocket*)socket, instance);
        SetClientId((NetSocket*)socket, clientID);
        SignalIoEvent((NetSocket*)socket);
        *(NetModeTcp**)((nint)socket + 356) = NewTcpMode(instance, socket);
        return socket;
    }

    // Releases what Shutdown leaves (events, locks) and the socket's memory.
    internal static unsafe void FreeTcpSocket(NetSocketTCP* socket)
    {
        ReleaseTcpSends(socket);
        StopTcp(socket);
        FreeSlotObject((int*)((nint)socket + 180));
        FreeSlotObject((int*)((nint)socket + 224));
        FreeSlotObject((int*)((nint)socket + 236));
        ReleaseAddressLock(GetAddress((NetSocketSimple*)socket));
        ReleaseAddressLock((NetAddress*)((nint)socket + 360));
        delete(socket);
    }

    internal static unsafe Socket SocketOf(NetSocketSimple* socket)
    {
        int handle = *(int*)((nint)socket + 96);
        return handle == -1 ? null : (Socket)GCHandle.FromIntPtr((IntPtr)handle).Target;
    }

    internal static unsafe uint NewSocketHandle(Socket socket) => (uint)(int)GCHandle.ToIntPtr(GCHandle.Alloc(socket));

    internal static unsafe void SetEndPoint(NetAddress* address, EndPoint endPoint)
    {
        IPEndPoint ip = (IPEndPoint)endPoint;
        LockSection((CriticalSection*)address);
        *(uint*)((nint)address + 28) = BitConverter.ToUInt32(ip.Address.GetAddressBytes(), 0);
        SetPort(address, (ushort)ip.Port);
        UnlockSection((CriticalSection*)address);
    }

    internal static unsafe IPEndPoint EndPointOf(NetAddress* address) => new IPEndPoint(new IPAddress(GetIpAddress(address)), GetPort(address));

    // A new System.Net.Sockets TCP socket bound to the profile's local address.
    internal static unsafe Socket NewBoundSocket(NetInstance* instance)
    {
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.NoDelay = ProfileByte(instance, 12) == 0;
        try
        {
            socket.Bind(new IPEndPoint(IPAddress.Parse(new string((sbyte*)((nint)instance + ProfileCopy + 18))), *(ushort*)((nint)instance + ProfileCopy + 14)));
        }
        catch
        {
            socket.Close();
            throw;
        }
        return socket;
    }

    // Copies the address the socket and the completion key are to be told of.
    internal static unsafe NetAddress* CopyAddressLocked(NetAddress* address, NetAddress* copyMe)
    {
        LockSection((CriticalSection*)address);
        LockSection((CriticalSection*)copyMe);
        memmove((void*)((nint)address + 24), (void*)((nint)copyMe + 24), 16u);
        UnlockSection((CriticalSection*)copyMe);
        UnlockSection((CriticalSection*)address);
        return address;
    }

    // The completion key: +0 the instance, +4 the client ID.
    internal static unsafe void SetKeyInstance(CompletionKey* key, NetInstance* instance)
    {
        *(NetInstance**)key = instance;
    }

    internal static unsafe void SetKeyClientId(CompletionKey* key, uint clientID)
    {
        *(uint*)((nint)key + 4) = clientID;
    }

    // Takes over a connected socket handle and its remote address.
    internal static unsafe void AdoptConnectedSocket(NetSocketSimple* socket, uint handle, NetAddress* addr)
    {
        *(uint*)((nint)socket + 96) = handle;
        CopyAddress(GetAddress(socket), addr);
        *(byte*)((nint)socket + 4) = 1;
        *(byte*)((nint)socket + 49) = 1;
        SetOperational(socket, true);
    }

    // After association: the local address, marked accepted.
    internal static unsafe void RecordLocalAddress(NetSocketTCP* socket)
    {
        Socket handle = SocketOf((NetSocketSimple*)socket);
        try
        {
            SetEndPoint((NetAddress*)((nint)socket + 360), handle.LocalEndPoint);
        }
        catch (ObjectDisposedException)
        {
        }
        *(byte*)((nint)socket + 352) = 1;
    }

    // Closes the socket for input and output; its pending operations end with an error.
    internal static unsafe void CloseSocket(NetSocketSimple* socket)
    {
        FinishTcpSends(socket);
        CloseSocketNow(socket);
    }

    // Marks the socket closing and closes it, as one step against BeginSocketIo: an operation
    // started on a socket as it closes would never complete (and its waiters never wake).
    internal static unsafe void CloseSocketNow(NetSocketSimple* socket)
    {
        Socket handle = SocketOf(socket);
        if (handle == null)
        {
            *(byte*)((nint)socket + 50) = 1;
            return;
        }
        lock (handle)
        {
            *(byte*)((nint)socket + 50) = 1;
            handle.Close();
        }
    }

    // Starts an operation on the socket unless it is closing (ObjectDisposedException then).
    internal static unsafe void BeginSocketIo(NetSocketSimple* socket, Socket handle, Action begin)
    {
        lock (handle)
        {
            if (IsClosing(socket))
            {
                throw new ObjectDisposedException("socket");
            }
            begin();
        }
    }

    // A new receive buffer of the given length; the one before is released with FreeBufferHandle first (as
    // CopySocket does).
    internal static unsafe void NewReceiveBuffer(NetSocket* socket, uint length)
    {
        *(uint*)((nint)socket + 208) = length;
        *(int*)((nint)socket + 212) = 0;
        GetSlotObject((int*)((nint)socket + 212), () => new byte[length == 0u ? 1024u : length]);
    }

    // Releases the socket handle and the receive buffer.
    internal static unsafe void FreeSocketHandles(NetSocket* socket)
    {
        int handle = *(int*)((nint)socket + 96);
        *(int*)((nint)socket + 96) = -1;
        GCHandle.FromIntPtr((IntPtr)handle).Free();
        FreeSlotObject((int*)((nint)socket + 212));
    }

    // The close's last step: the socket counts as closed.
    internal static unsafe void MarkSocketClosed(NetSocket* socket)
    {
        *(byte*)((nint)socket + 49) = 0;
        *(byte*)((nint)socket + 52) = 1;
    }

    // The close with a completion queue: nothing of this socket waits in the queue once its
    // I/O event is set, so the close finishes at once.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryFinishClose(NetSocket* socket)
    {
        MarkSocketClosed(socket);
        SignalCloseDone(socket);
        return true;
    }

    // Bookkeeping of a completion: true for a failed send (not the socket's own receive), so
    // that the queued sends are tried again.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsForeignOverlapped(NetSocket* socket, _OVERLAPPED* overlapped)
    {
        return !IsOverlappedOwner(socket, overlapped);
    }

    internal static unsafe NetAddress* GetSocketLocalAddress(NetSocketTCP* socket) => (NetAddress*)((nint)socket + 360);

    internal static unsafe NetAddress* GetListeningAddress(NetSocketListening* socket) => GetSocketLocalAddress(GetTcpSocket(socket));

    internal static unsafe NetUtility.ConnectionStatus GetLockedStatusValue(LockedStatus* status)
    {
        LockSection((CriticalSection*)status);
        NetUtility.ConnectionStatus value = *(NetUtility.ConnectionStatus*)((nint)status + 24);
        UnlockSection((CriticalSection*)status);
        return value;
    }

    internal static unsafe void SetLockedStatusValue(LockedStatus* status, NetUtility.ConnectionStatus value)
    {
        SetLockedStatus(status, &value);
    }

    internal static unsafe void SetCount(CountedLock* countedLock, uint count)
    {
        LockSection((CriticalSection*)countedLock);
        *(uint*)((nint)countedLock + 24) = count;
        UnlockSection((CriticalSection*)countedLock);
    }

    // ---- Completions ----

    // A worker's item for a TCP socket: the socket handle (posted by AssociateHandle) starts the
    // receive loop; the receive's overlapped is a finished receive.
    internal static unsafe void OnTcpQueueItem(NetSocket* socket, void* @object)
    {
        if (IsOverlappedOwner(socket, (_OVERLAPPED*)@object))
        {
            int received = *(int*)((nint)socket + 192);
            bool success = *(byte*)((nint)socket + 196) != 0 && received > 0;
            OnIoCompleted(socket, (_OVERLAPPED*)@object, success, IsClosing((NetSocketSimple*)socket));
            if (!success)
            {
                EndTcpReceive((NetSocketTCP*)socket);
                return;
            }
            OnTcpReceived((NetSocketTCP*)socket, received);
        }
        BeginTcpReceive((NetSocketTCP*)socket);
    }

    internal static unsafe void BeginTcpReceive(NetSocketTCP* socket)
    {
        Socket handle = SocketOf((NetSocketSimple*)socket);
        byte[] buffer = (byte[])GetSlotObject((int*)((nint)socket + 212), () => new byte[1024]);
        IntPtr at = (IntPtr)socket;
        try
        {
            BeginSocketIo((NetSocketSimple*)socket, handle, () => handle.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, result => OnReceiveDone(at, handle, result), null));
        }
        catch (Exception)
        {
            EndTcpReceive(socket);
        }
    }

    // On an I/O thread: the receive's result goes to the completion queue.
    internal static unsafe void OnReceiveDone(IntPtr at, Socket handle, IAsyncResult result)
    {
        NetSocket* socket = (NetSocket*)at;
        int received = 0;
        bool success = true;
        try
        {
            received = handle.EndReceive(result);
        }
        catch (Exception)
        {
            success = false;
        }
        *(int*)((nint)socket + 192) = received;
        *(byte*)((nint)socket + 196) = (byte)(success ? 1 : 0);
        PostQueueItem((void*)((nint)socket + 188), (CompletionKey*)((nint)socket + 100));
    }

    // Received bytes: a client takes its handshake from them; the rest is packet data for the
    // TCP mode at +356.
    internal static unsafe void OnTcpReceived(NetSocketTCP* socket, int received)
    {
        NetInstance* instance = *(NetInstance**)((nint)socket + 100);
        if (*(int*)instance == 1)
        {
            UpdateClientTimestamp(ClientOf((NetInstanceServer*)instance, *(uint*)((nint)socket + 104), null));
            FeedTcpMode(socket, (byte[])GetSlotObject((int*)((nint)socket + 212), null), 0, received);
            return;
        }
        byte[] buffer = (byte[])GetSlotObject((int*)((nint)socket + 212), null);
        int used = 0;
        LockSection((CriticalSection*)((nint)instance + 44));
        while (*(int*)((nint)instance + 128) == 0 && used < received)
        {
            int count = *(int*)((nint)socket + 400);
            *(byte*)((nint)socket + 404 + count) = buffer[used++];
            *(int*)((nint)socket + 400) = ++count;
            if (count == 4)
            {
                uint id = *(uint*)((nint)socket + 404);
                SetCount((CountedLock*)((nint)instance + 72), id);
                ConnectDone(instance, id == 0u ? 3 : 1);
            }
        }
        UnlockSection((CriticalSection*)((nint)instance + 44));
        FeedTcpMode(socket, buffer, used, received - used);
    }

    // The receive loop ended: the connection is over.
    internal static unsafe void EndTcpReceive(NetSocketTCP* socket)
    {
        NetInstance* instance = *(NetInstance**)((nint)socket + 100);
        DisconnectMode(GetTcpMode(socket));
        *(byte*)((nint)socket + 49) = 0;
        if (*(int*)instance == 1)
        {
            NetServerClient* client = ClientOf((NetInstanceServer*)instance, *(uint*)((nint)socket + 104), null);
            SetClientStatus(client, NetUtility.ConnectionStatus.NOT_CONNECTED);
            *(byte*)((nint)client + 93) = 1;
        }
        else
        {
            LockSection((CriticalSection*)((nint)instance + 44));
            ConnectDone(instance, -1);
            SetLockedStatusValue((LockedStatus*)((nint)instance + 44), NetUtility.ConnectionStatus.NOT_CONNECTED);
            UnlockSection((CriticalSection*)((nint)instance + 44));
        }
        SignalIoEvent((NetSocket*)socket);
    }

    // Settles a client's connect (under its status lock) unless it is settled already.
    internal static unsafe void ConnectDone(NetInstance* client, int result)
    {
        if (*(int*)((nint)client + 128) == 0)
        {
            *(int*)((nint)client + 128) = result;
            *(byte*)((nint)client + 168) = 0;
            SetLockedStatusValue((LockedStatus*)((nint)client + 44), result == 1 ? NetUtility.ConnectionStatus.CONNECTED : NetUtility.ConnectionStatus.NOT_CONNECTED);
        }
    }

    // ---- Servers ----

    internal static unsafe void BeginTcpAccept(NetSocketTCP* listening)
    {
        Socket handle = SocketOf((NetSocketSimple*)listening);
        IntPtr at = (IntPtr)listening;
        try
        {
            BeginSocketIo((NetSocketSimple*)listening, handle, () => handle.BeginAccept(result => OnTcpAccepted(at, handle, result), null));
        }
        catch (Exception)
        {
            SignalIoEvent((NetSocket*)listening);
        }
    }

    internal static unsafe void OnTcpAccepted(IntPtr at, Socket handle, IAsyncResult result)
    {
        NetSocketTCP* listening = (NetSocketTCP*)at;
        Socket accepted;
        try
        {
            accepted = handle.EndAccept(result);
        }
        catch (Exception)
        {
            SignalIoEvent((NetSocket*)listening);
            return;
        }
        AddServerClient(*(NetInstanceServer**)((nint)listening + 100), accepted);
        BeginTcpAccept(listening);
    }

    // Gives the accepted connection the first free ID, or refuses it when the server is full.
    internal static unsafe void AddServerClient(NetInstanceServer* server, Socket accepted)
    {
        NativeStandard.ClientVector* clients = (NativeStandard.ClientVector*)((nint)server + 44);
        bool handshake = ProfileByte((NetInstance*)server, 10) != 0;
        accepted.NoDelay = ProfileByte((NetInstance*)server, 12) == 0;
        LockSection((CriticalSection*)((nint)server + 20));
        uint id = 0u;
        for (uint index = 0u; id == 0u && index < GetClientVectorSize(clients); index++)
        {
            if (*GetClientVectorItem(clients, index) == null)
            {
                id = index + 1u;
            }
        }
        try
        {
            if (handshake)
            {
                accepted.Send(new byte[] { (byte)id, (byte)(id >> 8), (byte)(id >> 16), (byte)(id >> 24) });
            }
        }
        catch (SocketException)
        {
            id = 0u;
        }
        if (id == 0u)
        {
            UnlockSection((CriticalSection*)((nint)server + 20));
            accepted.Close();
            return;
        }
        NetServerClient* client = (NetServerClient*)calloc(1u, 160u);
        NetSocketTCP* socket = NewTcpSocket((NetInstance*)server, id);
        *(NetSocketTCP**)((nint)client + 12) = socket;
        *(uint*)((nint)client + 88) = id;
        SetEndPoint(GetAddress((NetSocketSimple*)socket), accepted.RemoteEndPoint);
        SetClientAddress(client, GetAddress((NetSocketSimple*)socket));
        SetClientStatus(client, NetUtility.ConnectionStatus.CONNECTED);
        UpdateClientTimestamp(client);
        *(byte*)((nint)client + 92) = 1;
        *GetClientVectorItem(clients, id - 1u) = client;
        NewReceiveBuffer((NetSocket*)socket, ProfileUInt((NetInstance*)server, 0));
        SetEventState((ConcurrencyEvent*)((nint)socket + 176), false);
        InitializeTcp(socket, NewSocketHandle(accepted), GetAddress((NetSocketSimple*)socket));
        UnlockSection((CriticalSection*)((nint)server + 20));
    }

    // The server's timer: drops the clients silent for longer than the server time-out.
    internal static unsafe void CheckServerTimeout(IntPtr at)
    {
        NetInstanceServer* server = (NetInstanceServer*)at;
        uint timeout = GetPollTimeout(server);
        if (timeout == 0u)
        {
            return;
        }
        ForEachClient(server, client =>
        {
            if (GetClientStatus(client) == NetUtility.ConnectionStatus.CONNECTED && (uint)(clock() - GetClientTimestamp(client)) > timeout)
            {
                // Closed at once: a silent client would not drain a graceful close's sends.
                MarkClientDisconnecting((NetServerClient*)((nint)client + 112), *(uint*)((nint)client + 88));
                CloseSocketNow((NetSocketSimple*)GetClientSocket(client));
            }
        });
    }

    // StartServer
    internal static unsafe int StartServer(ulong Instance, ulong MaxClients, long Profile)
    {
        if (MaxClients == 0ul || MaxClients > 1000000ul)
        {
            ReportNewError("StartServer", "The maximum number of clients is 0 or too large");
            return -1;
        }
        NetInstanceServer* server = (NetInstanceServer*)NewInstance(Instance, Profile, "StartServer", 1);
        if (server == null)
        {
            return -1;
        }
        NetSocketTCP* socket = NewTcpSocket((NetInstance*)server, 0u);
        NetSocketListening* listening = (NetSocketListening*)calloc(1u, 104u);
        *(int*)((nint)listening + 96) = -1;
        *(NetSocketTCP**)((nint)listening + 100) = socket;
        *(NetSocketListening**)((nint)server + 12) = listening;
        ResizeEntries((ServerClientEntry*)((nint)server + 16), (uint)MaxClients);
        *(uint*)((nint)server + 64) = (uint)MaxClients;
        SetPollTimeout(server, ProfileUInt((NetInstance*)server, 64));
        try
        {
            Socket handle = NewBoundSocket((NetInstance*)server);
            *(uint*)((nint)socket + 96) = NewSocketHandle(handle);
            handle.Listen((int)GetMaxPendingCount(server));
            SetEndPoint(GetSocketLocalAddress(socket), handle.LocalEndPoint);
        }
        catch (SocketException exception)
        {
            ReportNewError("StartServer", "Listening on the profile's local TCP address", exception.ErrorCode);
            DestroyNetInstance((NetInstance*)server);
            return -1;
        }
        if (StartUdp((NetInstance*)server, Profile, null, 0, "StartServer") != 0)
        {
            DestroyNetInstance((NetInstance*)server);
            return -1;
        }
        *(byte*)((nint)socket + 48) = 1;
        *(byte*)((nint)socket + 51) = 1;
        IntPtr at = (IntPtr)server;
        GetSlotObject((int*)((nint)server + 188), () => new System.Threading.Timer(state => CheckServerTimeout(at), null, 100, 100));
        PublishInstance(Instance, (NetInstance*)server);
        SetEventState((ConcurrencyEvent*)((nint)socket + 176), false);
        BeginTcpAccept(socket);
        return 0;
    }

    // SetServerTimeout
    internal static unsafe int SetServerTimeout(ulong Instance, ulong Timeout_in_seconds)
    {
        NetInstanceServer* server = (NetInstanceServer*)InstanceOf(Instance, "SetServerTimeout", 1);
        if (server == null)
        {
            return -1;
        }
        SetPollTimeout(server, (uint)Timeout_in_seconds * 1000u);
        return 0;
    }

    // GetServerTimeout (seconds)
    internal static unsafe ulong GetServerTimeout(ulong Instance)
    {
        NetInstanceServer* server = (NetInstanceServer*)InstanceOf(Instance, "GetServerTimeout", 1);
        return server == null ? 0ul : GetPollTimeout(server) / 1000u;
    }

    // GetMaxClients
    internal static unsafe ulong GetMaxClients(ulong Instance)
    {
        NetInstance* server = InstanceOf(Instance, "GetMaxClients", 1);
        return server == null ? 0ul : *(uint*)((nint)server + 64);
    }

    // ClientJoined: one joined client's ID per call, 0 when none.
    internal static unsafe uint ClientJoined(ulong Instance)
    {
        NetInstanceServer* server = (NetInstanceServer*)InstanceOf(Instance, "ClientJoined", 1);
        uint id = 0u;
        if (server != null)
        {
            ForEachClient(server, client =>
            {
                if (id == 0u && *(byte*)((nint)client + 92) != 0)
                {
                    *(byte*)((nint)client + 92) = 0;
                    id = *(uint*)((nint)client + 88);
                }
            });
        }
        return id;
    }

    // ClientLeft: one left client's ID per call, 0 when none; its ID is free again.
    internal static unsafe ulong ClientLeft(ulong Instance)
    {
        NetInstanceServer* server = (NetInstanceServer*)InstanceOf(Instance, "ClientLeft", 1);
        if (server == null)
        {
            return 0ul;
        }
        NetServerClient* left = null;
        ForEachClient(server, client =>
        {
            if (left == null && *(byte*)((nint)client + 93) != 0)
            {
                left = client;
                *GetClientVectorItem((NativeStandard.ClientVector*)((nint)server + 44), *(uint*)((nint)client + 88) - 1u) = null;
            }
        });
        if (left == null)
        {
            return 0ul;
        }
        uint id = *(uint*)((nint)left + 88);
        if (IsUdpEnabled((NetInstanceUDP*)server))
        {
            // Its UDP record goes with it: the next client with the ID starts empty.
            UdpModeHolder* holder = UdpHolderOf((NetInstance*)server);
            LockSection((CriticalSection*)holder);
            ResetRecord(GetMode(holder), RecordAt(GetMode(holder), id), null);
            UnlockSection((CriticalSection*)holder);
        }
        ResetServerClient(left);
        delete(left);
        return id;
    }

    // ClientConnected: 1 connected, 0 not (a client instance answers for itself).
    internal static unsafe int ClientConnected(ulong Instance, ulong ClientID)
    {
        NetInstance* instance = InstanceOf(Instance, "ClientConnected", 0);
        if (instance == null)
        {
            return -1;
        }
        if (*(int*)instance == 2)
        {
            return GetLockedStatusValue((LockedStatus*)((nint)instance + 44)) == NetUtility.ConnectionStatus.CONNECTED ? 1 : 0;
        }
        NetServerClient* client = ClientOf((NetInstanceServer*)instance, ClientID, "ClientConnected");
        if (client == null)
        {
            return ClientID == 0ul || ClientID > *(uint*)((nint)instance + 64) ? -1 : 0;
        }
        return GetClientStatus(client) == NetUtility.ConnectionStatus.CONNECTED ? 1 : 0;
    }

    // A connected client of the server, reported when there is none.
    internal static unsafe NetServerClient* ServerClientOf(ulong Instance, ulong ClientID, string command)
    {
        NetInstanceServer* server = (NetInstanceServer*)InstanceOf(Instance, command, 1);
        NetServerClient* client = server == null ? null : ClientOf(server, ClientID, command);
        if (server != null && client == null && ClientID != 0ul && ClientID <= *(uint*)((nint)server + 64))
        {
            ReportNewError(command, "No client has this ID");
        }
        return client;
    }

    // DisconnectClient: closes the client's connection now; ClientLeft then hands out its ID.
    internal static unsafe int DisconnectClient(ulong Instance, ulong ClientID)
    {
        NetServerClient* client = ServerClientOf(Instance, ClientID, "DisconnectClient");
        if (client == null)
        {
            return -1;
        }
        MarkClientDisconnecting((NetServerClient*)((nint)client + 112), (uint)ClientID);
        CloseSocket((NetSocketSimple*)GetClientSocket(client));
        return 0;
    }

    // ShutdownClient: stops sending to the client (a client instance: to its server); the
    // connection ends when the other side closes.
    internal static unsafe int ShutdownClient(ulong Instance, ulong Client)
    {
        NetInstance* instance = InstanceOf(Instance, "ShutdownClient", 0);
        NetSocketTCP* socket = null;
        if (instance != null && *(int*)instance == 2)
        {
            socket = *(NetSocketTCP**)((nint)instance + 12);
        }
        else if (instance != null)
        {
            NetServerClient* client = ServerClientOf(Instance, Client, "ShutdownClient");
            socket = client == null ? null : GetClientSocket(client);
        }
        try
        {
            SocketOf((NetSocketSimple*)socket).Shutdown(SocketShutdown.Send);
        }
        catch (Exception)
        {
            if (socket != null)
            {
                ReportNewError("ShutdownClient", "The connection is closed");
            }
            return -1;
        }
        return 0;
    }

    internal static unsafe sbyte* AddressText(NetAddress* address)
    {
        if (address == null)
        {
            return null;
        }
        sbyte* previous = tcpAddressText;
        tcpAddressText = NewNativeString(new IPAddress(GetIpAddress(address)).ToString());
        FreeMemory(previous);
        return tcpAddressText;
    }

    internal static unsafe NetAddress* ClientAddressOf(ulong Instance, ulong ClientID, string command)
    {
        NetServerClient* client = ServerClientOf(Instance, ClientID, command);
        return client == null ? null : GetClientAddress(client);
    }

    // The local address: a server's listening address, a client's own end.
    internal static unsafe NetAddress* LocalAddressOf(ulong Instance, string command)
    {
        NetInstance* instance = InstanceOf(Instance, command, 0);
        if (instance == null)
        {
            return null;
        }
        return *(int*)instance == 1 ? GetServerAddress((NetInstanceServer*)instance) : GetTcpLocalAddress((NetInstanceImplementedTCP*)instance);
    }

    internal static unsafe NetAddress* ConnectAddressOf(ulong Instance, string command)
    {
        NetInstance* client = InstanceOf(Instance, command, 2);
        return client == null ? null : (NetAddress*)((nint)client + 176);
    }

    // GetClientIPTCP
    internal static unsafe sbyte* GetClientIPTCP(ulong Instance, ulong ClientID) => AddressText(ClientAddressOf(Instance, ClientID, "GetClientIPTCP"));

    // GetClientPortTCP
    internal static unsafe ushort GetClientPortTCP(ulong Instance, ulong ClientID)
    {
        NetAddress* address = ClientAddressOf(Instance, ClientID, "GetClientPortTCP");
        return address == null ? (ushort)0 : GetPort(address);
    }

    // GetLocalIPTCP
    internal static unsafe sbyte* GetLocalIPTCP(ulong Instance) => AddressText(LocalAddressOf(Instance, "GetLocalIPTCP"));

    // GetLocalPortTCP
    internal static unsafe ushort GetLocalPortTCP(ulong Instance)
    {
        NetAddress* address = LocalAddressOf(Instance, "GetLocalPortTCP");
        return address == null ? (ushort)0 : GetPort(address);
    }

    // GetConnectIPTCP
    internal static unsafe sbyte* GetConnectIPTCP(ulong Instance) => AddressText(ConnectAddressOf(Instance, "GetConnectIPTCP"));

    // GetConnectPortTCP
    internal static unsafe ushort GetConnectPortTCP(ulong Instance)
    {
        NetAddress* address = ConnectAddressOf(Instance, "GetConnectPortTCP");
        return address == null ? (ushort)0 : GetPort(address);
    }

    // GetState: 0 inactive, 1 server, 2 client, -1 error.
    internal static unsafe sbyte GetState(ulong Instance)
    {
        NetInstanceContainer* slot = SlotOf(Instance, "GetState");
        return slot == null ? (sbyte)-1 : *(sbyte*)((nint)slot + 4);
    }

    internal static unsafe int ProfileAnswer(ulong Instance, string command, int offset)
    {
        NetInstance* instance = InstanceOf(Instance, command, 0);
        return instance == null ? -1 : ProfileByte(instance, offset);
    }

    // GetHandshakeEnabledTCP
    internal static unsafe int GetHandshakeEnabledTCP(ulong Instance) => ProfileAnswer(Instance, "GetHandshakeEnabledTCP", 10);

    // GetGracefulDisconnectEnabledTCP
    internal static unsafe int GetGracefulDisconnectEnabledTCP(ulong Instance) => ProfileAnswer(Instance, "GetGracefulDisconnectEnabledTCP", 11);

    // GetNagleEnabled
    internal static unsafe int GetNagleEnabled(ulong Instance) => ProfileAnswer(Instance, "GetNagleEnabled", 12);

    // GetModeTCP
    internal static unsafe SByte GetModeTCP(ulong Instance)
    {
        NetInstance* instance = InstanceOf(Instance, "GetModeTCP", 0);
        return instance == null ? (sbyte)-1 : (sbyte)ProfileUInt(instance, 52);
    }

    // GetSendTimeout
    internal static unsafe UInt32 GetSendTimeout(ulong Instance)
    {
        NetInstance* instance = InstanceOf(Instance, "GetSendTimeout", 0);
        return instance == null ? 0u : ProfileUInt(instance, 60);
    }

    // ---- Clients ----

    // Connect: 0 when connected (Block) or started (not Block), -1 on error.
    internal static unsafe int Connect(ulong Instance, string IP_TCP, ushort Port_TCP, string IP_UDP, ushort Port_UDP, ulong Timeout_seconds, [MarshalAs(UnmanagedType.U1)] bool Block, long Profile)
    {
        IPAddress ip;
        if (IP_TCP == null || !IPAddress.TryParse(IP_TCP, out ip) || ip.AddressFamily != AddressFamily.InterNetwork)
        {
            ReportNewError("Connect", "The TCP address is not an IPv4 address");
            return -1;
        }
        NetInstance* client = NewInstance(Instance, Profile, "Connect", 2);
        if (client == null)
        {
            return -1;
        }
        NetSocketTCP* socket = NewTcpSocket(client, 0u);
        *(NetSocketTCP**)((nint)client + 12) = socket;
        ClearAddress((NetAddress*)((nint)client + 176));
        SetEndPoint((NetAddress*)((nint)client + 176), new IPEndPoint(ip, Port_TCP));
        SetLockedStatusValue((LockedStatus*)((nint)client + 44), NetUtility.ConnectionStatus.ADDRESS_RECEIVED);
        *(byte*)((nint)client + 168) = 1;
        *(int*)((nint)client + 132) = Timeout_seconds == 0ul ? 0 : clock() + (int)Timeout_seconds * 1000;
        NewReceiveBuffer((NetSocket*)socket, ProfileUInt(client, 0));
        Socket handle;
        try
        {
            handle = NewBoundSocket(client);
        }
        catch (SocketException exception)
        {
            ReportNewError("Connect", "Binding to the profile's local TCP address", exception.ErrorCode);
            DestroyNetInstance(client);
            return -1;
        }
        *(uint*)((nint)socket + 96) = NewSocketHandle(handle);
        if (StartUdp(client, Profile, IP_UDP, Port_UDP, "Connect") != 0)
        {
            DestroyNetInstance(client);
            return -1;
        }
        PublishInstance(Instance, client);
        SetEventState((ConcurrencyEvent*)((nint)socket + 176), false);
        IntPtr at = (IntPtr)client;
        try
        {
            BeginSocketIo((NetSocketSimple*)socket, handle, () => handle.BeginConnect(new IPEndPoint(ip, Port_TCP), result => OnTcpConnected(at, handle, result), null));
        }
        catch (Exception)
        {
            SignalIoEvent((NetSocket*)socket);
            ConnectDone(client, -1);
        }
        if (!Block)
        {
            return 0;
        }
        int state;
        while ((state = PollClient(client)) == 0)
        {
            Sleep(1u);
        }
        if (state != 1)
        {
            ReportNewError("Connect", state == 2 ? "Connecting timed out" : state == 3 ? "The server is full" : "The connection failed");
            DeactivateSlot(SlotOf(Instance, "Connect"));
            return -1;
        }
        return 0;
    }

    internal static unsafe void OnTcpConnected(IntPtr at, Socket handle, IAsyncResult result)
    {
        NetInstance* client = (NetInstance*)at;
        NetSocketTCP* socket = *(NetSocketTCP**)((nint)client + 12);
        try
        {
            handle.EndConnect(result);
        }
        catch (Exception)
        {
            LockSection((CriticalSection*)((nint)client + 44));
            ConnectDone(client, -1);
            UnlockSection((CriticalSection*)((nint)client + 44));
            SignalIoEvent((NetSocket*)socket);
            return;
        }
        InitializeTcp(socket, *(uint*)((nint)socket + 96), (NetAddress*)((nint)client + 176));
        if (ProfileByte(client, 10) == 0)
        {
            LockSection((CriticalSection*)((nint)client + 44));
            ConnectDone(client, 1);
            UnlockSection((CriticalSection*)((nint)client + 44));
        }
    }

    // The connect's state, timing it out when its deadline passed.
    internal static unsafe int PollClient(NetInstance* client)
    {
        LockSection((CriticalSection*)((nint)client + 44));
        int deadline = *(int*)((nint)client + 132);
        if (*(int*)((nint)client + 128) == 0 && deadline != 0 && clock() - deadline >= 0)
        {
            ConnectDone(client, 2);
            CloseSocket((NetSocketSimple*)*(NetSocketTCP**)((nint)client + 12));
        }
        int state = *(int*)((nint)client + 128);
        UnlockSection((CriticalSection*)((nint)client + 44));
        return state;
    }

    // PollConnect: 0 still connecting, 1 connected, 2 timed out, 3 refused (server full), -1 error.
    internal static unsafe int PollConnect(ulong Instance)
    {
        NetInstance* client = InstanceOf(Instance, "PollConnect", 2);
        int state = client == null ? -1 : PollClient(client);
        if (client != null && state == -1)
        {
            ReportNewError("PollConnect", "The connection failed");
        }
        return state;
    }

    // StopConnect: ends the client's connect attempt; the instance is inactive again.
    internal static unsafe int StopConnect(ulong Instance)
    {
        NetInstance* client = InstanceOf(Instance, "StopConnect", 2);
        if (client == null)
        {
            return -1;
        }
        DeactivateSlot(SlotOf(Instance, "StopConnect"));
        return 0;
    }

    // GetConnecting
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetConnecting(ulong instanceID)
    {
        NetInstance* client = InstanceOf(instanceID, "GetConnecting", 2);
        return client != null && PollClient(client) == 0;
    }

    // GetClientID: the ID the server told the client (0 without handshake).
    internal static unsafe ulong GetClientID(ulong Instance)
    {
        NetInstance* client = InstanceOf(Instance, "GetClientID", 2);
        return client == null ? 0ul : GetCount((CountedLock*)((nint)client + 72));
    }

    // Releases a receive buffer (the handle that +212 held).
    internal static unsafe void FreeBufferHandle(int buffer)
    {
        if (buffer != 0)
        {
            GCHandle.FromIntPtr((IntPtr)buffer).Free();
        }
    }

    // ---- Copies of sockets and instances ----

    // Two simple sockets are the same when they hold the same socket handle.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SocketHandlesEqual(NetSocketSimple* socket, NetSocketSimple* compare)
    {
        return *(int*)((nint)socket + 96) == *(int*)((nint)compare + 96);
    }

    // Copies a simple socket: its state bytes, its remote address and its handle.
    internal static unsafe void AssignSocketSimple(NetSocketSimple* socket, NetSocketSimple* source)
    {
        *(short*)((nint)socket + 4) = *(short*)((nint)source + 4);
        CopyAddress(GetAddress(socket), GetAddress(source));
        memmove((void*)((nint)socket + 48), (void*)((nint)source + 48), 5u);
        *(int*)((nint)socket + 96) = *(int*)((nint)source + 96);
    }

    // The listening socket's TCP socket, from the word at +100.
    internal static unsafe NetSocketTCP* ToTcpSocket(int socket)
    {
        return (NetSocketTCP*)socket;
    }

    // How long the send in flight has waited so far, in ms (0 when none): the time stamp at +44
    // of the NetSend is taken when it is queued.
    internal static unsafe uint GetSocketLatency(NetSocketTCP* socket)
    {
        SendQueue* queue = SendQueueOf(socket);
        LockSection((CriticalSection*)((nint)queue + 4));
        NetSend* send = (NetSend*)GetHandleValue((LockHandle*)((nint)socket + 120));
        uint waited = send == null ? 0u : (uint)(clock() - *(int*)((nint)send + 44));
        UnlockSection((CriticalSection*)((nint)queue + 4));
        return waited;
    }

    internal static unsafe void CopyCountedLock(CountedLock* countedLock, CountedLock* copyMe)
    {
        SetCount(countedLock, GetCount(copyMe));
    }

    // The NetInstanceTCP base: +0 kind, +4 ID, +8 (the byte IsTcpActive reads).
    internal static unsafe void AssignTcpBaseInstance(NetInstanceTCP* self, NetInstanceTCP* other)
    {
        memmove(self, other, 12u);
    }
}
