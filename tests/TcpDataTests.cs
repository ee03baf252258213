/*
 * Sends TCP packets between a server and its clients in one process and checks what arrives: each
 * mode with a postfix, sending to all but one client, packets larger than the receive buffer,
 * counting and flushing stored packets, sends to a missing or closed client, memory limits, and a
 * graceful disconnect. Open starts the module and joins the clients; Close, called from a finally
 * block, finishes it and deletes the profile and packets, so each test starts from a stopped
 * module. Packets arrive asynchronously, so receives are retried through WaitFor until they return
 * non-zero or five seconds pass.
 */
using System;
using System.Threading;
using Xunit;
using static Poll;

// TCP data between a server (instance 0) and clients (instances 1 on, client IDs 1 on) of this
// library on 127.0.0.1 in one process.
[Collection("native")]
public class TcpDataTests
{
    // Starts the module, a server with the profile and the clients, each connected and joined.
    static void Open(int profile, uint clients)
    {
        // One instance for the server plus one for each client.
        Assert.Equal(0, NetworkApi.Start(1 + clients, 2));
        Assert.Equal(0, NetworkApi.StartServer(0, 4, profile));
        // The port is read back from instance 0 and not fixed, because the profile leaves the
        // local port at 0.
        ushort port = NetworkApi.GetLocalPortTCP(0);
        for (uint client = 1; client <= clients; client++)
        {
            // ClientJoined(0) is polled until it returns the new client's ID, which must equal its
            // instance number, so clients join one at a time and in order.
            Assert.Equal(0, NetworkApi.Connect(client, "127.0.0.1", port, "127.0.0.1", 0, 5, true, profile));
            Assert.Equal(client, WaitFor(() => NetworkApi.ClientJoined(0)));
        }
    }

    static void Close(int profile, params int[] packets)
    {
        // Finishes the module, then deletes the profile and each packet given.
        NetworkApi.Finish(uint.MaxValue);
        NetworkApi.DeleteInstanceProfile(profile);
        foreach (int packet in packets)
        {
            NetworkApi.DeletePacket(packet);
        }
    }

    /// <summary>
    /// Reserves size bytes, then appends each value as a 4-byte int, so NewPacket(16, 1234, -5) has
    /// 8 used bytes out of 16 reserved.
    /// </summary>
    static int NewPacket(int size, params int[] values)
    {
        int packet = NetworkApi.CreatePacket();
        NetworkApi.SetMemorySize(packet, (uint)size);
        foreach (int value in values)
        {
            NetworkApi.AddInt(packet, value);
        }
        return packet;
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void APacketGoesEachWayInTheMode(sbyte mode)
    {
        int profile = NetworkApi.CreateInstanceProfile();
        int postfix = NewPacket(8, 0x0A0D7E7E);
        int packet = NewPacket(16, 1234, -5);
        int received = NetworkApi.CreatePacket();
        // Mode and postfix are set on the profile before Open, so the connections take them; the
        // theory covers TCP modes 1, 2 and 3.
        Assert.Equal(0, NetworkApi.SetProfileModeTCP(profile, mode));
        Assert.Equal(0, NetworkApi.SetProfilePostfixTCP(profile, postfix));
        try
        {
            Open(profile, 1);
            Assert.Equal(mode, NetworkApi.GetModeTCP(1));
            // GetPostfixTCP copies the connection's postfix into received, where it must match the
            // packet the profile was given.
            Assert.Equal(0, NetworkApi.GetPostfixTCP(1, received));
            Assert.Equal(1, NetworkApi.ComparePacket(received, postfix));
            // The server (0) sends to client 1; with the fourth argument true the packet is kept,
            // so it can be sent again below.
            Assert.Equal(0, NetworkApi.SendTCP(0, packet, 1, true, true));
            // RecvTCP returns how many packets were stored including the one it takes, so 1 means
            // exactly this packet arrived.
            Assert.Equal(1L, WaitFor(() => NetworkApi.RecvTCP(1, received, 0)));
            Assert.Equal(1, NetworkApi.ComparePacket(received, packet));
            // The received packet records the receiving instance (1) and the sender's client ID (0
            // for the server).
            Assert.Equal(1u, NetworkApi.GetInstance(received));
            Assert.Equal(0u, NetworkApi.GetClientFrom(received));
            // Client 1 sends to the server with the fourth argument false, and afterwards the
            // packet is empty.
            Assert.Equal(0, NativeNetworkApi.SendTCP(1, packet, 0, false, true));
            Assert.Equal(0u, NetworkApi.GetUsedSize(packet));
            // On the server the third argument is the sending client's ID, 1; the ints come out in
            // the order they were added.
            Assert.Equal(1L, WaitFor(() => (long)NativeNetworkApi.RecvTCP(0, received, 1)));
            Assert.Equal(1234, NetworkApi.GetInt(received));
            Assert.Equal(-5, NetworkApi.GetInt(received));
            Assert.Equal(1u, NetworkApi.GetClientFrom(received));
            Assert.Equal(0u, NetworkApi.GetInstance(received));
        }
        finally
        {
            Close(profile, postfix, packet, received);
        }
    }

    [Fact]
    public void SendAllLeavesTheExcludedClientOut()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        int packet = NewPacket(4, 77);
        int received = NetworkApi.CreatePacket();
        try
        {
            Open(profile, 3);
            // Sent to every client except ID 2, with the fourth argument false, so the packet is
            // emptied.
            Assert.Equal(0, NativeNetworkApi.SendAllTCP(0, packet, false, true, 2));
            Assert.Equal(0u, NetworkApi.GetUsedSize(packet));
            Assert.Equal(1L, WaitFor(() => NetworkApi.RecvTCP(1, received, 0)));
            Assert.Equal(77, NetworkApi.GetInt(received));
            Assert.Equal(1L, WaitFor(() => NetworkApi.RecvTCP(3, received, 0)));
            // The 50 ms pause gives a stray packet time to reach client 2 before checking that
            // nothing came.
            Thread.Sleep(50);
            Assert.Equal(0u, NetworkApi.RecvTCP(2, received, 0));
        }
        finally
        {
            Close(profile, packet, received);
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void APacketLargerThanTheReceiveBuffer(bool autoResize)
    {
        int profile = NetworkApi.CreateInstanceProfile();
        // 3000 reserved bytes, all marked used, larger than the receive size of 1024.
        int packet = NewPacket(3000);
        int received = NetworkApi.CreatePacket();
        NetworkApi.SetUsedSize(packet, 3000);
        Assert.Equal(0, NetworkApi.SetProfileAutoResizeTCP(profile, autoResize));
        try
        {
            Open(profile, 1);
            // Client 1's connection starts at the profile's default 1024-byte receive size.
            Assert.Equal(1024u, NetworkApi.GetRecvSizeTCP(1, 0));
            Assert.Equal(autoResize ? 1 : 0, NetworkApi.GetAutoResizeTCP(1, 0));
            Assert.Equal(0, NetworkApi.SendTCP(0, packet, 1, true, true));
            if (autoResize)
            {
                Assert.Equal(1L, WaitFor(() => NetworkApi.RecvTCP(1, received, 0)));
                Assert.Equal(1, NetworkApi.ComparePacket(received, packet));
                // With auto-resize the receive size grows to the packet's 3000 bytes.
                Assert.Equal(3000u, NetworkApi.GetRecvSizeTCP(1, 0));
            }
            else
            {
                // The connection is in error: the client is closed and leaves the server.
                Assert.Equal(1L, WaitFor(() => NetworkApi.ClientLeft(0)));
                // ClientConnected(1, 0) drops to 0 once the client side has closed, and nothing
                // was stored for it.
                Assert.Equal(1L, WaitFor(() => NetworkApi.ClientConnected(1, 0) == 0 ? 1 : 0));
                Assert.Equal(0u, NetworkApi.RecvTCP(1, received, 0));
            }
        }
        finally
        {
            Close(profile, packet, received);
        }
    }

    [Fact]
    public void StoredPacketsAreCountedAndFlushed()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        int packet = NewPacket(4, 9);
        int received = NewPacket(4, 5);
        // Memory recycling is set to 2 packets of 64 bytes, a count then a size.
        Assert.Equal(0, NetworkApi.SetProfileMemoryRecycleTCP(profile, 2, 64));
        try
        {
            Open(profile, 1);
            for (int index = 0; index < 3; index++)
            {
                // Client 1 sends the same 4-byte packet to the server three times, keeping it each
                // time.
                Assert.Equal(0, NetworkApi.SendTCP(1, packet, 0, true, false));
            }
            Assert.Equal(1L, WaitFor(() => NetworkApi.GetStoreAmountTCP(0, 1) == 3 ? 1 : 0));
            // Three 4-byte packets make 12 stored bytes.
            Assert.Equal(12u, NetworkApi.GetRecvMemorySizeTCP(0, 1));
            // RecvTCP returns 3, the count before it took one, leaving 2 stored.
            Assert.Equal(3u, NetworkApi.RecvTCP(0, received, 1));
            Assert.Equal(2u, NetworkApi.GetStoreAmountTCP(0, 1));
            // FlushRecvTCP discards the remaining packets, and both count and bytes return to 0.
            Assert.Equal(0, NetworkApi.FlushRecvTCP(0, 1));
            Assert.Equal(0u, NetworkApi.GetStoreAmountTCP(0, 1));
            Assert.Equal(0u, NetworkApi.GetRecvMemorySizeTCP(0, 1));
            NetworkApi.ClearPacket(received);
            // With nothing stored, RecvTCP returns 0 and received stays empty.
            Assert.Equal(0u, NetworkApi.RecvTCP(0, received, 1));
            Assert.Equal(0u, NetworkApi.GetUsedSize(received));
        }
        finally
        {
            Close(profile, packet, received);
        }
    }

    [Fact]
    public void SendingToAClientThatIsNotConnectedIsAnError()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        int packet = NewPacket(4, 1);
        try
        {
            Open(profile, 1);
            NetworkApi.ClearErrorFlag();
            // Only client ID 1 exists, so ID 2 fails; the failed send keeps the packet's 4 bytes
            // even with the fourth argument false.
            Assert.Equal(-1, NetworkApi.SendTCP(0, packet, 2, false, true));
            Assert.Equal("SendTCP", NetworkApi.GetErrorCommand());
            Assert.Equal(4u, NetworkApi.GetUsedSize(packet));
            Assert.Equal(0, NetworkApi.DisconnectClient(0, 1));
            // The same ID that worked before now fails because its connection was closed.
            Assert.Equal(-1, NetworkApi.SendTCP(0, packet, 1, false, true));
            Assert.Equal("The connection is not open", NetworkApi.GetErrorOperation());
            NetworkApi.ClearErrorFlag();
        }
        finally
        {
            Close(profile, packet);
        }
    }

    [Fact]
    public void MemoryLimitsRefuseSendsAndDropPackets()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        int packet = NewPacket(8, 3);
        int empty = NetworkApi.CreatePacket();
        // The profile gets a TCP receive limit of 8 and a UDP limit of 0; client 1's connection
        // takes the 8.
        Assert.Equal(0, NetworkApi.SetProfileRecvMemoryLimit(profile, 8, 0));
        try
        {
            Open(profile, 1);
            Assert.Equal(8u, NetworkApi.GetRecvMemoryLimitTCP(1, 0));
            // A send limit of 7 on the server's link to client 1 makes the send fail with -1.
            Assert.Equal(0, NetworkApi.SetSendMemoryLimitTCP(0, 1, 7));
            Assert.Equal(7u, NetworkApi.GetSendMemoryLimitTCP(0, 1));
            Assert.Equal(-1, NetworkApi.SendTCP(0, packet, 1, true, true));
            Assert.Equal("The send memory limit is reached", NetworkApi.GetErrorOperation());
            NetworkApi.ClearErrorFlag();
            // With the limit set back to 0 the sends below succeed.
            Assert.Equal(0, NetworkApi.SetSendMemoryLimitTCP(0, 1, 0));
            for (int index = 0; index < 3; index++)
            {
                Assert.Equal(0, NetworkApi.SendTCP(0, packet, 1, true, true));
            }
            // The empty packet follows the three 4-byte ones.
            Assert.Equal(0, NetworkApi.SendTCP(0, empty, 1, true, true));
            Assert.Equal(0u, NetworkApi.GetSendMemorySizeTCP(0, 1));
            // The third packet would pass the client's limit of 8 bytes: it is dropped.
            Assert.Equal(1L, WaitFor(() => NetworkApi.GetStoreAmountTCP(1, 0) == 3 ? 1 : 0));
            // The first two 4-byte packets reach the 8-byte limit exactly, the third is dropped,
            // and the empty packet is still stored, giving 3 entries totalling 8 bytes.
            Assert.Equal(8u, NetworkApi.GetRecvMemorySizeTCP(1, 0));
            uint[] sizes = new uint[3];
            for (int index = 0; index < 3; index++)
            {
                NetworkApi.RecvTCP(1, empty, 0);
                sizes[index] = NetworkApi.GetUsedSize(empty);
            }
            // Used sizes of the three receives: 4, 4, then 0 for the empty packet.
            Assert.Equal(new uint[] { 4, 4, 0 }, sizes);
        }
        finally
        {
            Close(profile, packet, empty);
        }
    }

    [Fact]
    public void AGracefulDisconnectLetsQueuedSendsFinish()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        // Three 200000-byte packets are queued under a graceful disconnect and a send timeout of
        // 5000 before the server disconnects the client.
        int packet = NewPacket(200000);
        int received = NetworkApi.CreatePacket();
        NetworkApi.SetUsedSize(packet, 200000);
        Assert.Equal(0, NetworkApi.SetProfileGracefulDisconnectEnabled(profile, true));
        Assert.Equal(0, NetworkApi.SetProfileSendTimeout(profile, 5000));
        try
        {
            Open(profile, 1);
            for (int index = 0; index < 3; index++)
            {
                Assert.Equal(0, NetworkApi.SendTCP(0, packet, 1, true, false));
            }
            Assert.Equal(0, NetworkApi.DisconnectClient(0, 1));
            // Once client 1 sees its connection closed, all three packets are stored, so the
            // disconnect let the queued sends finish.
            Assert.Equal(1L, WaitFor(() => NetworkApi.ClientConnected(1, 0) == 0 ? 1 : 0));
            Assert.Equal(3u, NetworkApi.GetStoreAmountTCP(1, 0));
            Assert.Equal(3u, NetworkApi.RecvTCP(1, received, 0));
            Assert.Equal(1, NetworkApi.ComparePacket(received, packet));
        }
        finally
        {
            Close(profile, packet, received);
        }
    }
}
