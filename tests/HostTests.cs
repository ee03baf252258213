/*
 * Tests starting and finishing the native runtime: Start(instances, threads) sets the counts it
 * reports, along with the host name, IPv4 local interfaces and a version string. Every test ends
 * with Finish(uint.MaxValue) in a finally, since a second Start while the runtime runs is refused
 * and the next test must be able to start it again.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Xunit;

[Collection("native")]
public class HostTests
{
    [Fact]
    public void StartAnswersItsCountsHostAndVersion()
    {
        try
        {
            // Start takes the instance count first and the thread count second: 3 instances, 2
            // threads.
            Assert.Equal(0, NetworkApi.Start(3, 2));
            Assert.Equal(2u, NetworkApi.GetThreads());
            Assert.Equal(3u, NetworkApi.GetNumInstances());
            // The logical CPU count is checked against the CPU count the process sees.
            Assert.Equal((uint)Environment.ProcessorCount, NetworkApi.GetLogicalCPU());
            Assert.Equal(Dns.GetHostName(), NativeNetworkApi.GetHostName());
            uint amount = NetworkApi.GetLocalInterfaceAmount();
            Assert.True(amount > 0u);
            for (uint number = 0; number < amount; number++)
            {
                Assert.Equal(AddressFamily.InterNetwork, IPAddress.Parse(NetworkApi.GetLocalInterface(number)).AddressFamily);
            }
            // ToString(3) keeps the first three version fields, major.minor.build.
            Assert.Equal(typeof(NetworkApi).Assembly.GetName().Version.ToString(3), NetworkApi.GetVersion());
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
        }
    }

    [Fact]
    public void ZeroThreadsMeansOnePerLogicalCpu()
    {
        try
        {
            Assert.Equal(0, NativeNetworkApi.Start(1, 0));
            // 0 threads gives one thread per logical CPU.
            Assert.Equal((ulong)Environment.ProcessorCount, NativeNetworkApi.GetThreads());
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
        }
    }

    [Fact]
    public void FinishOfEverythingEndsTheRuntimeAndStartWorksAgain()
    {
        try
        {
            Assert.Equal(0, NetworkApi.Start(2, 1));
            // ulong.MaxValue on the long surface finishes everything, as uint.MaxValue does;
            // afterwards the counts read 0 and the host name reads null.
            Assert.Equal(0, NativeNetworkApi.Finish(ulong.MaxValue));
            Assert.Equal(0u, NetworkApi.GetNumInstances());
            Assert.Equal(0u, NetworkApi.GetThreads());
            Assert.Null(NetworkApi.GetHostName());
            // A new Start after finishing everything succeeds and sets the new instance count.
            Assert.Equal(0, NetworkApi.Start(4, 1));
            Assert.Equal(4u, NetworkApi.GetNumInstances());
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
        }
    }

    [Fact]
    public void FinishOfOneInstanceChecksItsId()
    {
        try
        {
            Assert.Equal(0, NetworkApi.Start(2, 1));
            // With two instances started, ID 1 is accepted and ID 2 is refused with command
            // Finish; the instance count still reads 2 after both calls.
            Assert.Equal(0, NetworkApi.Finish(1));
            NetworkApi.ClearErrorFlag();
            Assert.Equal(-1, NetworkApi.Finish(2));
            Assert.Equal("Finish", NetworkApi.GetErrorCommand());
            Assert.Equal(2u, NetworkApi.GetNumInstances());
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
        }
    }

    [Fact]
    public void StartingTwiceIsAnError()
    {
        try
        {
            Assert.Equal(0, NetworkApi.Start(1, 1));
            NetworkApi.ClearErrorFlag();
            Assert.Equal(-1, NetworkApi.Start(1, 1));
            Assert.True(NetworkApi.GetErrorFlag());
            Assert.Equal("Start", NetworkApi.GetErrorCommand());
            // The refused Start leaves the first Start's single instance.
            Assert.Equal(1u, NetworkApi.GetNumInstances());
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.ClearErrorFlag();
        }
    }

    [Fact]
    public void AnInterfacePastTheCountIsNull()
    {
        try
        {
            Assert.Equal(0, NetworkApi.Start(1, 1));
            NetworkApi.ClearErrorFlag();
            // The interface count itself is one past the last valid index, so it gives null and
            // records GetLocalInterface.
            Assert.Null(NativeNetworkApi.GetLocalInterface(NativeNetworkApi.GetLocalInterfaceAmount()));
            Assert.Equal("GetLocalInterface", NetworkApi.GetErrorCommand());
        }
        finally
        {
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.ClearErrorFlag();
        }
    }
}
