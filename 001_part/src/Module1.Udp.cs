using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // SendUDP
    internal static unsafe int oyq(ulong Instance, long Packet, ulong ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent)
    {
        throw new NotImplementedException();
    }

    // SendAllUDP
    internal static unsafe int oyu(ulong Instance, long Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, ulong Client_exclude)
    {
        throw new NotImplementedException();
    }

    // RecvUDP
    internal static unsafe ulong oyp(ulong Instance, long Packet, ulong ClientID, ulong OperationID)
    {
        throw new NotImplementedException();
    }

    // GetMaxOperations
    internal static unsafe ulong oxv(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetRecvSizeUDP
    internal static unsafe ulong oxw(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetModeUDP
    internal static unsafe sbyte oya(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetEnabledUDP
    internal static unsafe int oyb(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetLocalPortUDP
    internal static unsafe ushort ozn(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetConnectPortUDP
    internal static unsafe ushort oxp(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetClientPortUDP
    internal static unsafe ushort owm(ulong Instance, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // GetLocalIPUDP
    internal static unsafe sbyte* ozm(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetConnectIPUDP
    internal static unsafe sbyte* oxo(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetClientIPUDP
    internal static unsafe sbyte* owl(ulong Instance, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // FlushRecvUDP
    internal static unsafe int oww(ulong Instance, ulong Client)
    {
        throw new NotImplementedException();
    }

    // GetStoreAmountUDP
    internal static unsafe ulong oyk(ulong Instance, ulong Client)
    {
        throw new NotImplementedException();
    }

    // SetSendMemoryLimitUDP
    internal static unsafe int pdw(ulong instanceID, ulong newLimit)
    {
        throw new NotImplementedException();
    }

    // SetRecvMemoryLimitUDP
    internal static unsafe int pdx(ulong instanceID, ulong newLimit, ulong clientID)
    {
        throw new NotImplementedException();
    }

    // GetSendMemoryLimitUDP
    internal static unsafe ulong pdy(ulong instanceID)
    {
        throw new NotImplementedException();
    }

    // GetRecvMemoryLimitUDP
    internal static unsafe ulong pdz(ulong instanceID, ulong clientID)
    {
        throw new NotImplementedException();
    }

    // GetSendMemorySizeUDP
    internal static unsafe ulong pea(ulong instanceID)
    {
        throw new NotImplementedException();
    }

    // GetRecvMemorySizeUDP
    internal static unsafe ulong peb(ulong instanceID, ulong clientID)
    {
        throw new NotImplementedException();
    }
}
