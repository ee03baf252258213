/*
 * Tests the UPnP port-map calls against the in-process router table. SetUpRouter empties the table
 * and adds two mappings, returning their router IDs, while the library names mappings by indexes
 * 0, 1 and so on in table order. StartNAT(true) loads the list before returning; with false the
 * work is polled through PollNAT, which answers 1 on success and -1 on a failure. Each test
 * finishes NAT in a finally; the last test stores error reports on one worker from two threads at
 * once.
 */
using System;
using System.Threading;
using Xunit;

[Collection("native")]
public class NatTests
{
    // The router's owner sets its table up: these mappings only.
    static int[] SetUpRouter()
    {
        // Mappings left by earlier tests are removed by ID so that indexes 0 and 1 are these two
        // mappings.
        foreach (UpnpRouter.PortMap map in UpnpRouter.List())
        {
            UpnpRouter.Remove(map.ID);
        }
        // The router's IDs keep counting up across tests, so tests compare against the IDs
        // returned here rather than fixed numbers.
        return new[]
        {
            UpnpRouter.Add("203.0.113.5", 8080, "TCP", "192.168.1.10", 80, true, "web"),
            UpnpRouter.Add("203.0.113.5", 5000, "UDP", "192.168.1.11", 5001, false, "game"),
        };
    }

    static int PollUntilDone()
    {
        return (int)Poll.WaitFor(() => NetworkApi.PollNAT());
    }

    [Fact]
    public void StartNATWithBlockListsTheRoutersMappings()
    {
        SetUpRouter();
        Assert.Equal(0, NetworkApi.StartNAT(true));
        try
        {
            // Index 0 is the TCP mapping and index 1 the UDP one, in the order the owner added
            // them; enabled reads as 1 or 0.
            Assert.Equal(2u, NetworkApi.GetPortMapAmount());
            Assert.Equal("203.0.113.5", NetworkApi.GetPortMapExternalIP(0));
            Assert.Equal(8080, NetworkApi.GetPortMapExternalPort(0));
            Assert.Equal("TCP", NetworkApi.GetPortMapProtocol(0));
            Assert.Equal("192.168.1.10", NetworkApi.GetPortMapInternalIP(0));
            Assert.Equal(80, NetworkApi.GetPortMapInternalPort(0));
            Assert.Equal(1, NetworkApi.GetPortMapEnabled(0));
            Assert.Equal("web", NetworkApi.GetPortMapDescription(0));
            Assert.Equal("UDP", NativeNetworkApi.GetPortMapProtocol(1UL));
            Assert.Equal(5000, NativeNetworkApi.GetPortMapExternalPort(1UL));
            Assert.Equal(5001, NativeNetworkApi.GetPortMapInternalPort(1UL));
            Assert.Equal(0, NativeNetworkApi.GetPortMapEnabled(1UL));
            Assert.Equal("game", NativeNetworkApi.GetPortMapDescription(1UL));
            // After a blocking start PollNAT already answers 1, and a second StartNAT is refused
            // with -1.
            Assert.Equal(1, NetworkApi.PollNAT());
            Assert.Equal(-1, NetworkApi.StartNAT(true));
            Assert.Equal("StartNAT", NetworkApi.GetErrorCommand());
        }
        finally
        {
            Assert.Equal(0, NetworkApi.FinishNAT());
        }
    }

    [Fact]
    public void PortMapCallsChangeTheRoutersTable()
    {
        int[] ids = SetUpRouter();
        Assert.Equal(0L, NativeNetworkApi.StartNAT(true));
        try
        {
            // The library takes its own indexes, not router IDs; after each call the router's
            // table and the library's values agree.
            Assert.Equal(0L, NativeNetworkApi.EnablePortMap(1UL, true));
            Assert.Equal(0L, NativeNetworkApi.DisablePortMap(0UL, true));
            Assert.Equal(0L, NativeNetworkApi.SetPortMapInternalPort(0UL, 9000, true));
            UpnpRouter.PortMap[] table = UpnpRouter.List();
            Assert.False(table[0].Enabled);
            Assert.Equal(9000, table[0].InternalPort);
            Assert.True(table[1].Enabled);
            Assert.Equal(0, NativeNetworkApi.GetPortMapEnabled(0UL));
            Assert.Equal(9000, NativeNetworkApi.GetPortMapInternalPort(0UL));
            Assert.Equal(1, NativeNetworkApi.GetPortMapEnabled(1UL));
            // Deleting index 0 removes the router's first mapping; the list shifts so index 0 now
            // names the former index 1, with external port 5000.
            Assert.Equal(0L, NativeNetworkApi.DeletePortMapA(0UL, true));
            Assert.Equal(ids[1], Assert.Single(UpnpRouter.List()).ID);
            Assert.Equal(1UL, NativeNetworkApi.GetPortMapAmount());
            Assert.Equal(5000, NativeNetworkApi.GetPortMapExternalPort(0UL));
        }
        finally
        {
            Assert.Equal(0L, NativeNetworkApi.FinishNAT());
        }
    }

    [Fact]
    public void UpdateNATWithoutBlockIsPolledUntilDone()
    {
        SetUpRouter();
        Assert.Equal(0, NetworkApi.StartNAT(false));
        try
        {
            Assert.Equal(1, PollUntilDone());
            // The owner adds a third mapping; the library keeps its count of 2 until UpdateNAT
            // reads the table again.
            UpnpRouter.Add("203.0.113.5", 22, "TCP", "192.168.1.12", 22, true, "ssh");
            Assert.Equal(2u, NetworkApi.GetPortMapAmount());
            Assert.Equal(0, NetworkApi.UpdateNAT(false));
            Assert.Equal(1, PollUntilDone());
            Assert.Equal(3u, NetworkApi.GetPortMapAmount());
            // The router lists mappings in the order added, so the new one is index 2.
            Assert.Equal("ssh", NetworkApi.GetPortMapDescription(2));
        }
        finally
        {
            Assert.Equal(0, NetworkApi.FinishNAT());
        }
    }

    [Fact]
    public void AnIDPastGetPortMapAmountIsAnError()
    {
        SetUpRouter();
        NetworkApi.StartNAT(true);
        try
        {
            // Index 2 is past the amount of 2: getters answer 0 or null, EnablePortMap answers -1,
            // and the list is left unchanged.
            Assert.Equal(0, NetworkApi.GetPortMapExternalPort(2));
            Assert.Equal("GetPortMapExternalPort", NetworkApi.GetErrorCommand());
            Assert.Null(NetworkApi.GetPortMapExternalIP(2));
            Assert.Equal(-1, NetworkApi.EnablePortMap(2, true));
            Assert.Equal("EnablePortMap", NetworkApi.GetErrorCommand());
            Assert.Equal(2u, NetworkApi.GetPortMapAmount());
        }
        finally
        {
            Assert.Equal(0, NetworkApi.FinishNAT());
        }
        // After FinishNAT the amount reads 0 and the call records an error.
        Assert.Equal(0u, NetworkApi.GetPortMapAmount());
        Assert.Equal("GetPortMapAmount", NetworkApi.GetErrorCommand());
    }

    [Fact]
    public void AMappingTheOwnerRemovedIsAnErrorOfTheWorker()
    {
        int[] ids = SetUpRouter();
        NetworkApi.StartNAT(true);
        try
        {
            // The owner removes a mapping behind the library's back: the blocking call fails and
            // the library drops that entry, leaving an amount of 1.
            UpnpRouter.Remove(ids[1]);
            Assert.Equal(-1, NetworkApi.EnablePortMap(1, true));
            Assert.Equal("EnablePortMap", NetworkApi.GetErrorCommand());
            Assert.Equal(1u, NetworkApi.GetPortMapAmount());
            UpnpRouter.Remove(ids[0]);
            NetworkApi.ClearErrorFlag();
            // Without block the call answers 0 at once; the failure only shows when polling gives
            // -1 and the command DisablePortMap, and the amount falls to 0.
            Assert.Equal(0, NetworkApi.DisablePortMap(0, false));
            Assert.Equal(-1, PollUntilDone());
            Assert.Equal("DisablePortMap", NetworkApi.GetErrorCommand());
            Assert.Equal(0u, NetworkApi.GetPortMapAmount());
        }
        finally
        {
            Assert.Equal(0, NetworkApi.FinishNAT());
        }
    }

    [Fact]
    public unsafe void ErrorReportsStoredAtOnceOnTheWorkerAreFreedOnce()
    {
        // Two threads each store 100000 reports on the same worker at once; nothing is asserted,
        // so the test passes if the stores, the clear and the release all finish without a fault.
        ThreadSingle* worker = Module1.AllocateWorker();
        ThreadStart store = () =>
        {
            for (int i = 0; i < 100000; i++)
            {
                Module1.SetErrorReport(worker, Module1.NewErrorReport("EnablePortMap", "The router has no such port map"));
            }
        };
        Thread first = new Thread(store), second = new Thread(store);
        first.Start();
        second.Start();
        first.Join();
        second.Join();
        Module1.ClearErrorReport(worker);
        Module1.ReleaseWorker(worker);
    }
}
