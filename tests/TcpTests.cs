/*
 * Exercises the TCP side of the native network module in one process on 127.0.0.1. Each test
 * starts the module, creates an instance profile, and in most tests runs a server on instance 0
 * and connects further instances to it, then checks states, client IDs, join and leave counters
 * and error reporting. Results that arrive asynchronously are polled with WaitFor. Every test ends
 * in a finally block that calls Finish with uint.MaxValue and deletes the profile. The shared
 * "native" collection keeps xUnit from running these tests in parallel with other tests that touch
 * the same module.
 */
using System;
using System.Diagnostics;
using Xunit;
using static Poll;

// TCP servers and clients of this library on 127.0.0.1 in one process.
[Collection("native")]
public class TcpTests
{
    // Starts the module and a server of MaxClients on instance 0 at a free port.
    static int StartServer(uint instances, uint maxClients, out ushort port)
    {
        // Each step must return 0, so a failed start fails the calling test at once; the caller
        // owns the returned profile and must delete it.
        Assert.Equal(0, NetworkApi.Start(instances, 2));
        int profile = NetworkApi.CreateInstanceProfile();
        Assert.Equal(0, NetworkApi.StartServer(0, maxClients, profile));
        port = NetworkApi.GetLocalPortTCP(0);
        // A port of 0 would mean the server has no bound TCP socket to connect to.
        Assert.NotEqual(0, port);
        return profile;
    }

    [Fact]
    public void ABlockingClientLearnsItsIdAndIsDisconnected()
    {
        int profile = StartServer(2, 4, out ushort port);
        try
        {
            // The blocking connect (true) returns only after the handshake, so the state, ID and
            // counter checks below need no polling.
            Assert.Equal(0, NetworkApi.Connect(1, "127.0.0.1", port, "127.0.0.1", 0, 5, true, profile));
            // The server instance reports state 1 and the connected client instance reports state
            // 2.
            Assert.Equal(1, NetworkApi.GetState(0));
            Assert.Equal(2, NetworkApi.GetState(1));
            Assert.Equal(1u, NetworkApi.GetClientID(1));
            Assert.Equal(1, NetworkApi.GetHandshakeEnabledTCP(1));
            Assert.Equal(4u, NetworkApi.GetMaxClients(0));
            // Reading ClientJoined takes the pending count, so the next read gives 0.
            Assert.Equal(1L, WaitFor(() => NetworkApi.ClientJoined(0)));
            Assert.Equal(0u, NetworkApi.ClientJoined(0));
            Assert.Equal("127.0.0.1", NetworkApi.GetClientIPTCP(0, 1));
            // The server sees the client at the client's own local TCP port.
            Assert.Equal(NetworkApi.GetLocalPortTCP(1), NetworkApi.GetClientPortTCP(0, 1));
            Assert.Equal(1u, NetworkApi.ClientConnected(0, 1));
            // ID 2 was never handed out, so it reads 0; ID 5 is past MaxClients of 4 and reads
            // uint.MaxValue.
            Assert.Equal(0u, NetworkApi.ClientConnected(0, 2));
            Assert.Equal(0, NetworkApi.DisconnectClient(0, 1));
            Assert.Equal(1L, WaitFor(() => NetworkApi.ClientLeft(0)));
            Assert.Equal(0u, NetworkApi.ClientLeft(0));
            // The client's view of the server (ID 0) drops to 0 only after the disconnect reaches
            // it.
            Assert.Equal(1L, WaitFor(() => NetworkApi.ClientConnected(1, 0) == 0 ? 1 : 0));
            Assert.Equal(-1, NetworkApi.DisconnectClient(0, 1));
            Assert.Equal(uint.MaxValue, NetworkApi.ClientConnected(0, 5));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void APolledClientConnectsAndItsFinishIsALeave()
    {
        int profile = StartServer(2, 4, out ushort port);
        try
        {
            // With blocking set to false, Connect returns at once and PollConnect is checked until
            // it reports 1; it keeps reporting 1 afterwards.
            Assert.Equal(0, NativeNetworkApi.Connect(1, "127.0.0.1", port, "127.0.0.1", 0, 5, false, profile));
            Assert.Equal(1L, WaitFor(() => NativeNetworkApi.PollConnect(1)));
            Assert.Equal(1, NativeNetworkApi.PollConnect(1));
            Assert.False(NativeNetworkApi.GetConnecting(1));
            Assert.Equal("127.0.0.1", NativeNetworkApi.GetConnectIPTCP(1));
            Assert.Equal(port, NativeNetworkApi.GetConnectPortTCP(1));
            Assert.Equal(1L, WaitFor(() => (long)NativeNetworkApi.ClientJoined(0)));
            // Finishing the client resets its state to 0, and the server counts this as a leave.
            Assert.Equal(0, NativeNetworkApi.Finish(1));
            Assert.Equal(0, NativeNetworkApi.GetState(1));
            Assert.Equal(1L, WaitFor(() => (long)NativeNetworkApi.ClientLeft(0)));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void AClientPastMaxClientsIsRefused()
    {
        // With MaxClients 1, instance 1 takes the only slot and instance 2 is refused.
        int profile = StartServer(3, 1, out ushort port);
        try
        {
            Assert.Equal(0, NetworkApi.Connect(1, "127.0.0.1", port, "127.0.0.1", 0, 5, true, profile));
            Assert.Equal(0, NetworkApi.Connect(2, "127.0.0.1", port, "127.0.0.1", 0, 5, false, profile));
            // A refused non-blocking attempt polls as 3; StopConnect then clears it before the
            // blocking retry.
            Assert.Equal(3L, WaitFor(() => NetworkApi.PollConnect(2)));
            Assert.Equal(0, NetworkApi.StopConnect(2));
            // The blocking retry fails with -1, names "Connect" as the failing command and leaves
            // the state at 0.
            Assert.Equal(-1, NetworkApi.Connect(2, "127.0.0.1", port, "127.0.0.1", 0, 5, true, profile));
            Assert.Equal("Connect", NetworkApi.GetErrorCommand());
            Assert.Equal(0, NetworkApi.GetState(2));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void ASilentClientIsDroppedAfterTheServerTimeout()
    {
        int profile = StartServer(2, 4, out ushort port);
        try
        {
            // Timeout 1 and the 800 to 5000 ms range below show that the unit is seconds; the
            // lower bound shows that the client was not dropped early.
            Assert.Equal(0, NetworkApi.SetServerTimeout(0, 1));
            Assert.Equal(1u, NetworkApi.GetServerTimeout(0));
            Assert.Equal(0, NetworkApi.Connect(1, "127.0.0.1", port, "127.0.0.1", 0, 5, true, profile));
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Equal(1L, WaitFor(() => NetworkApi.ClientLeft(0)));
            Assert.InRange(watch.ElapsedMilliseconds, 800, 5000);
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }

    [Fact]
    public void StartServerPastTheInstanceCountFails()
    {
        Assert.Equal(0, NetworkApi.Start(2, 1));
        int profile = NetworkApi.CreateInstanceProfile();
        try
        {
            // Start(2, 1) creates instances 0 and 1 only, so instance 2 is out of range.
            Assert.Equal(-1, NetworkApi.StartServer(2, 4, profile));
            Assert.Equal("StartServer", NetworkApi.GetErrorCommand());
            // Instance 0 was never told to connect, so PollConnect gives -1.
            Assert.Equal(-1, NetworkApi.PollConnect(0));
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }
}
