/*
 * Sends UDP datagrams between a server on instance 0 and client instances on 127.0.0.1. Packet
 * builds a packet with 64 bytes of memory and appends uints. StartAll starts clients + 1
 * instances, runs the server with four client slots and connects each client in blocking mode with
 * the server's TCP and UDP ports. Receive polls RecvUDP until it returns nonzero and reads the
 * first uint. The tests vary the profile's UDP mode, the number of operations, the decrypt key and
 * the memory limits, and each finally block calls Finish with uint.MaxValue and deletes the
 * packets and the profile.
 */
using System;
using System.Threading;
using Xunit;
using static Poll;

// UDP datagrams between a server and clients of this library on 127.0.0.1 in one process.
[Collection("native")]
public class UdpTests
{
    static int Packet(params uint[] values)
    {
        int packet = NetworkApi.CreatePacket();
        // The memory size stays 64 after a receive, as the mode test checks, so one packet can be
        // reused for sending and receiving.
        NetworkApi.SetMemorySize(packet, 64);
        foreach (uint value in values)
        {
            NetworkApi.AddUnsignedInt(packet, value);
        }
        return packet;
    }

    // Starts a server of the profile on instance 0 and connects clients 1 to n to it.
    static void StartAll(int profile, uint clients)
    {
        Assert.Equal(0, NetworkApi.Start(clients + 1, 2));
        Assert.Equal(0, NetworkApi.StartServer(0, 4, profile));
        ushort port = NetworkApi.GetLocalPortUDP(0);
        Assert.NotEqual(0, port);
        for (uint client = 1; client <= clients; client++)
        {
            // The client's UDP target is the server's UDP port; a port of 0 here, as in the TCP
            // tests, would leave UDP unused.
            Assert.Equal(0, NetworkApi.Connect(client, "127.0.0.1", NetworkApi.GetLocalPortTCP(0), "127.0.0.1", port, 5, true, profile));
        }
    }

    // Receives on the instance until a datagram comes; answers its first uint.
    static uint Receive(uint instance, int packet, uint client = 0, uint operation = 0)
    {
        // Reads continue from the packet's cursor, so a later GetUnsignedInt returns the second
        // value; with Packet(0, 7) this gives 0 and then 7.
        Assert.NotEqual(0L, WaitFor(() => NetworkApi.RecvUDP(instance, packet, client, operation)));
        return NetworkApi.GetUnsignedInt(packet);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void ADatagramGoesEachWayInEachMode(sbyte mode)
    {
        int profile = NetworkApi.CreateInstanceProfile();
        NetworkApi.SetProfileModeUDP(profile, mode);
        int packet = Packet(0, 7);
        try
        {
            StartAll(profile, 1);
            // The client instance takes its UDP mode from the profile.
            Assert.Equal(mode, NetworkApi.GetModeUDP(1));
            Assert.Equal(1, NetworkApi.GetEnabledUDP(0));
            Assert.Equal(NetworkApi.GetLocalPortUDP(0), NetworkApi.GetConnectPortUDP(1));
            // With the fourth argument false, a successful send leaves the packet with used size
            // 0, so Receive can refill it.
            Assert.Equal(0, NetworkApi.SendUDP(1, packet, 0, false, true));
            Assert.Equal(0u, NetworkApi.GetUsedSize(packet));
            Assert.Equal(0u, Receive(0, packet, 1));
            Assert.Equal(64u, NetworkApi.GetMemorySize(packet));
            Assert.Equal(7u, NetworkApi.GetUnsignedInt(packet));
            // The received packet records the sending client ID (1) and the receiving instance
            // (0).
            Assert.Equal(1u, NetworkApi.GetClientFrom(packet));
            Assert.Equal(0u, NetworkApi.GetInstance(packet));
            Assert.Equal("127.0.0.1", NetworkApi.GetClientIPUDP(0, 1));
            Assert.Equal(NetworkApi.GetLocalPortUDP(1), NetworkApi.GetClientPortUDP(0, 1));
            // Resets the cursor so the received bytes are sent again from the start; the send with
            // true keeps them in the packet.
            NativeNetworkApi.SetCursor(packet, 0);
            Assert.Equal(0, NativeNetworkApi.SendUDP(0, packet, 1, true, true));
            Assert.Equal(0u, Receive(1, packet));
            Assert.Equal(7u, NetworkApi.GetUnsignedInt(packet));
            Assert.Equal(0u, NetworkApi.GetClientFrom(packet));
            Assert.Equal(1u, NetworkApi.GetInstance(packet));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeletePacket(packet);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void PerClientPerOperationKeepsOnlyTheNewest()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        // Mode 4 keeps one datagram per client and operation; the first uint of each datagram is
        // read back as its operation.
        NetworkApi.SetProfileModeUDP(profile, 4);
        NetworkApi.SetProfileNumOperationsUDP(profile, 2);
        int packet = Packet();
        try
        {
            StartAll(profile, 1);
            // Two datagrams for operation 0 and one for operation 1; the second operation 0
            // datagram replaces the first, so two are stored and not three.
            foreach (uint[] data in new[] { new uint[] { 0, 1 }, new uint[] { 0, 2 }, new uint[] { 1, 3 } })
            {
                int send = Packet(data);
                Assert.Equal(0, NetworkApi.SendUDP(1, send, 0, false, true));
                NetworkApi.DeletePacket(send);
            }
            Assert.Equal(2L, WaitFor(() => NetworkApi.GetStoreAmountUDP(0, 1) == 2 ? 2 : 0));
            // Returns 2 while two datagrams are stored and 1 later when only one is left, and the
            // packet holds the newest operation 0 datagram: 0, then 2.
            Assert.Equal(2u, NetworkApi.RecvUDP(0, packet, 1, 0));
            Assert.Equal(0u, NetworkApi.GetOperation(packet));
            Assert.Equal(0u, NetworkApi.GetUnsignedInt(packet));
            Assert.Equal(2u, NetworkApi.GetUnsignedInt(packet));
            Assert.Equal(0u, NetworkApi.RecvUDP(0, packet, 1, 0));
            Assert.Equal(2u, NetworkApi.GetMaxOperations(0));
            // The flag is cleared first so that it reflects only this call; operation 2 is past
            // the two operations, so nothing is read and the flag is set.
            NetworkApi.ClearErrorFlag();
            Assert.Equal(0u, NetworkApi.RecvUDP(0, packet, 1, 2));
            Assert.True(NetworkApi.GetErrorFlag());
            Assert.Equal("Operation ID past the number of operations", NetworkApi.GetErrorOperation());
            Assert.Equal(1u, NetworkApi.RecvUDP(0, packet, 1, 1));
            Assert.Equal(1u, NetworkApi.GetOperation(packet));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeletePacket(packet);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void AClientGivenAFreedIDFindsNoDatagramsOfTheOneBefore()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        // Mode 3 stores both identical datagrams under client 1.
        NetworkApi.SetProfileModeUDP(profile, 3);
        int packet = Packet(8);
        try
        {
            StartAll(profile, 1);
            Assert.Equal(0, NetworkApi.SendUDP(1, packet, 0, true, true));
            Assert.Equal(0, NetworkApi.SendUDP(1, packet, 0, true, true));
            Assert.Equal(2L, WaitFor(() => NetworkApi.GetStoreAmountUDP(0, 1) == 2 ? 2 : 0));
            // After the leave, the reconnecting instance gets ID 1 again, yet the server holds
            // nothing stored for it.
            Assert.Equal(0, NetworkApi.Finish(1));
            Assert.Equal(1L, WaitFor(() => NetworkApi.ClientLeft(0)));
            Assert.Equal(0, NetworkApi.Connect(1, "127.0.0.1", NetworkApi.GetLocalPortTCP(0), "127.0.0.1", NetworkApi.GetLocalPortUDP(0), 5, true, profile));
            Assert.Equal(1u, NetworkApi.GetClientID(1));
            Assert.Equal(0u, NetworkApi.GetStoreAmountUDP(0, 1));
            Assert.Equal(0u, NetworkApi.RecvUDP(0, packet, 1, 0));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeletePacket(packet);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void SendAllReachesEveryClientButTheExcludedOne()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        int packet = Packet(5);
        try
        {
            StartAll(profile, 2);
            // The last argument excludes client 2, so only client 1 receives 5.
            Assert.Equal(0, NetworkApi.SendAllUDP(0, packet, true, true, 2));
            // Overwrites the first uint with 6 for a second send that excludes ID 0, which reaches
            // both clients.
            NetworkApi.SetCursor(packet, 0);
            NetworkApi.AddUnsignedInt(packet, 6);
            Assert.Equal(0, NetworkApi.SendAllUDP(0, packet, true, true, 0));
            Assert.Equal(5u, Receive(1, packet));
            Assert.Equal(6u, Receive(1, packet));
            Assert.Equal(6u, Receive(2, packet));
            // Nothing remains on instance 2, so the 5 never reached it.
            Assert.Equal(0u, NetworkApi.GetStoreAmountUDP(2, 0));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeletePacket(packet);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void AnEncryptedDatagramArrivesDecryptedWithTheProfilesKey()
    {
        long profile = NativeNetworkApi.CreateInstanceProfile();
        // The key is built from two 64-bit halves and is also set as the profile's decrypt key, so
        // the server decrypts with the key the client encrypted with.
        long key = NativeNetworkApi.CreateKey128(0x0123456789ABCDEF, 0x1122334455667788);
        NativeNetworkApi.SetProfileDecryptKeyUDP(profile, key);
        int packet = Packet(42);
        try
        {
            StartAll((int)profile, 1);
            Assert.Equal(0, NativeNetworkApi.Encrypt(packet, key, true));
            // Encrypting in place changes the stored bytes, so the first uint no longer reads 42.
            Assert.NotEqual(42u, NetworkApi.GetUnsignedInt(packet));
            Assert.Equal(0, NativeNetworkApi.SendUDP(1, packet, 0, true, true));
            Assert.Equal(42u, Receive(0, packet));
            // The decrypted packet uses 16 bytes, the size of the 128-bit key, although only one
            // uint was added.
            Assert.Equal(16u, NetworkApi.GetUsedSize(packet));
        }
        finally
        {
            NativeNetworkApi.Finish(ulong.MaxValue);
            NetworkApi.DeletePacket(packet);
            NativeNetworkApi.DeleteKey(key);
            NativeNetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void DatagramsPastTheRecvMemoryLimitAreDropped()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        int packet = Packet(9);
        try
        {
            StartAll(profile, 1);
            // An 8-byte limit on queue 0 holds two of the three one-uint datagrams.
            Assert.Equal(0, NetworkApi.SetRecvMemoryLimitUDP(0, 8, 0));
            Assert.Equal(8u, NetworkApi.GetRecvMemoryLimitUDP(0, 0));
            for (int index = 0; index < 3; index++)
            {
                Assert.Equal(0, NetworkApi.SendUDP(1, packet, 0, true, true));
            }
            Assert.Equal(2L, WaitFor(() => NetworkApi.GetStoreAmountUDP(0, 0) == 2 ? 2 : 0));
            // Waits a little longer so a third datagram would have arrived; the count stays 2,
            // showing that it was dropped.
            Thread.Sleep(100);
            Assert.Equal(2u, NetworkApi.GetStoreAmountUDP(0, 0));
            Assert.Equal(8u, NetworkApi.GetRecvMemorySizeUDP(0, 0));
            Assert.Equal(0, NetworkApi.FlushRecvUDP(0, 0));
            Assert.Equal(0u, NetworkApi.GetRecvMemorySizeUDP(0, 0));
            // A 2-byte send limit is below one uint, so the send fails and the packet keeps its
            // data even with the fourth argument false.
            Assert.Equal(0, NetworkApi.SetSendMemoryLimitUDP(1, 2));
            Assert.Equal(-1, NetworkApi.SendUDP(1, packet, 0, false, true));
            Assert.NotEqual(0u, NetworkApi.GetUsedSize(packet));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeletePacket(packet);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }
}
