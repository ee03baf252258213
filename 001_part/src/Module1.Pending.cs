using System;
using System.Runtime.InteropServices;

// Members of the native layer that the given code calls and no issue has written yet. Each
// subsystem's issue moves its members out of this file and writes them for real.

internal partial class Module1
{

    internal static unsafe void AssignTcpBaseInstance(NetInstanceTCP* arg0, NetInstanceTCP* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void AssignUdpInstance(NetInstanceUDP* arg0, NetInstanceUDP* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CopyCountedLock(CountedLock* arg0, CountedLock* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetSocketLatency(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lib(NetSocketSimple* arg0, NetSocketSimple* arg1)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lic(NetSocketSimple* arg0, NetSocketSimple* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lke(NetSocket* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetSocketTCP* lor(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lpc(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void mot(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseUdpInstance(NetInstanceUDP* arg0)
    {
        throw new NotImplementedException();
    }

}
