using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // GetPortMapExternalIP
    internal static unsafe sbyte* pky(ulong PortMapID)
    {
        throw new NotImplementedException();
    }

    // GetPortMapProtocol
    internal static unsafe sbyte* plb(ulong PortMapID)
    {
        throw new NotImplementedException();
    }

    // GetPortMapInternalIP
    internal static unsafe sbyte* plc(ulong PortMapID)
    {
        throw new NotImplementedException();
    }

    // GetPortMapDescription
    internal static unsafe sbyte* ple(ulong PortMapID)
    {
        throw new NotImplementedException();
    }

    // PollNAT
    internal static unsafe int plk()
    {
        throw new NotImplementedException();
    }

    // StartNAT
    internal static unsafe long pko([MarshalAs(UnmanagedType.U1)] bool Block)
    {
        throw new NotImplementedException();
    }

    // FinishNAT
    internal static unsafe long pkp()
    {
        throw new NotImplementedException();
    }

    // UpdateNAT
    internal static unsafe long pkq([MarshalAs(UnmanagedType.U1)] bool Block)
    {
        throw new NotImplementedException();
    }

    // GetPortMapAmount
    internal static unsafe ulong pks()
    {
        throw new NotImplementedException();
    }

    // EnablePortMap
    internal static unsafe long pkt(ulong PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        throw new NotImplementedException();
    }

    // DisablePortMap
    internal static unsafe long pku(ulong PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        throw new NotImplementedException();
    }

    // SetPortMapInternalPort
    internal static unsafe long pkw(ulong PortMapID, int InternalPort, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        throw new NotImplementedException();
    }

    // GetPortMapExternalPort
    internal static unsafe int pkz(ulong PortMapID)
    {
        throw new NotImplementedException();
    }

    // GetPortMapInternalPort
    internal static unsafe int pla(ulong PortMapID)
    {
        throw new NotImplementedException();
    }

    // GetPortMapEnabled
    internal static unsafe int pld(ulong PortMapID)
    {
        throw new NotImplementedException();
    }

    // DeletePortMapA
    internal static unsafe long plf(ulong PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        throw new NotImplementedException();
    }
}
