/*
 * Checks the native layer's error reporting: the process pointer size, what a failed
 * ToggleErrorMode records (flag, command, operation, source file and line), and that the exception
 * mode turns a -1 answer into a thrown exception. The collection definition makes every test
 * tagged "native" run one at a time.
 */
using System;
using Xunit;

// The tests share the native layer's global state (error modes, the started module), so they
// run one at a time.
[CollectionDefinition("native", DisableParallelization = true)]
public class NativeCollection { }

[Collection("native")]
public class ErrorTests
{
    [Fact]
    public void RunsInA32BitProcess()
    {
        Console.WriteLine("pointer size: " + IntPtr.Size + " bytes (" + (IntPtr.Size * 8) + "-bit process)");
        // Other tests cast native pointers to int, which needs 4-byte pointers.
        Assert.Equal(4, IntPtr.Size);
    }

    [Fact]
    public void AnUnknownModeIsReportedAndSaved()
    {
        NetworkApi.ClearErrorFlag();
        Assert.False(NetworkApi.GetErrorFlag());
        // Mode 7 is refused with -1 and sets the flag.
        Assert.Equal(-1, NetworkApi.ToggleErrorMode(7));
        Assert.True(NetworkApi.GetErrorFlag());
        Assert.Equal("ToggleErrorMode", NetworkApi.GetErrorCommand());
        Assert.Contains("ToggleErrorMode", NetworkApi.GetErrorFull());
        Assert.Contains(NetworkApi.GetErrorOperation(), NetworkApi.GetErrorFull());
        Assert.EndsWith(".cs", NetworkApi.GetErrorFile());
        Assert.True(NetworkApi.GetErrorLine() > 0);
        NetworkApi.ClearErrorFlag();
        Assert.False(NetworkApi.GetErrorFlag());
    }

    [Fact]
    public void TheExceptionModeThrows()
    {
        Assert.Equal(0, NativeNetworkApi.GetErrorMode(2));
        // Mode 2 starts off; toggling it answers its new state, 1.
        Assert.Equal(1, NativeNetworkApi.ToggleErrorMode(2));
        try
        {
            Exception thrown = Assert.Throws<Exception>(() => NativeNetworkApi.ToggleErrorMode(7));
            Assert.Contains("ToggleErrorMode", thrown.Message);
        }
        finally
        {
            // The finally turns mode 2 off again so later tests that expect -1 answers do not
            // throw.
            Assert.Equal(0, NativeNetworkApi.ToggleErrorMode(2));
        }
        Assert.Equal(1, NativeNetworkApi.GetErrorMode(1));
    }
}
