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

    internal static unsafe void DestroyNetInstance(NetInstance* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void DisconnectMode(NetModeTcp* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetAddress* GetListeningAddress(NetSocketListening* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetUtility.ConnectionStatus GetLockedStatusValue(LockedStatus* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetModeIncomingCount(NetModeTcp* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetModeOutgoingCount(NetModeTcp* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetUtility.ConnectionStatus GetSocketConnectionStatus(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetSocketLatency(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetAddress* GetSocketLocalAddress(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetSocketQueuedBytes(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void hoo(MemoryUsageRestricted* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint hop(MemoryUsageRestricted* arg0)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsModeClientActive(NetModeTcp* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void kgv(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void kij(CompletionKey* arg0, NetInstance* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void kik(CompletionKey* arg0, uint arg1)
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

    internal static unsafe void lig(NetSocketSimple* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void liw(NetSocketSimple* arg0, uint arg1, NetAddress* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetAddress* ljh(NetAddress* arg0, NetAddress* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ljw(NetSocket* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ljx(NetSocket* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lke(NetSocket* arg0)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lki(NetSocket* socket, _OVERLAPPED* overlapped)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lkl(NetSocket* arg0)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lkm(NetSocket* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void llm(LockHandle* handle, LockHandle* other)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lln(LockHandle* handle)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetSocketTCP* lor(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void los(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lpc(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lro(NetSend* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void mot(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint ReadUdpCounter(NetInstanceUDP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseAddressComparator(ComparatorNetAddress* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseInstance(NetInstance* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseServerClientInstance(NetServerClient* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseServerInstance(NetInstanceServer* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseUdpInstance(NetInstanceUDP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void SetCount(CountedLock* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void SetLockedStatusValue(LockedStatus* arg0, NetUtility.ConnectionStatus arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void SetModeAutoResize(NetModeTcp* arg0, [MarshalAs(UnmanagedType.U1)] bool arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ShutdownTcpInstance(NetInstanceImplementedTCP* arg0)
    {
        throw new NotImplementedException();
    }

}
