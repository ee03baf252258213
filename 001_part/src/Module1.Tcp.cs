using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // DisconnectClient
    internal static unsafe int owr(ulong Instance, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // ClientConnected
    internal static unsafe int ows(ulong Instance, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // GetPercentTCP
    internal static unsafe double oyc(ulong Instance, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // SendTCP
    internal static unsafe int oys(ulong Instance, long Packet, ulong ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent)
    {
        throw new NotImplementedException();
    }

    // SendAllTCP
    internal static unsafe int oyt(ulong Instance, long Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, ulong Client_exclude)
    {
        throw new NotImplementedException();
    }

    // RecvTCP
    internal static unsafe ulong oyo(ulong Instance, long Packet, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // StartServer
    internal static unsafe int owb(ulong Instance, ulong MaxClients, long Profile)
    {
        throw new NotImplementedException();
    }

    // SetServerTimeout
    internal static unsafe int owd(ulong Instance, ulong Timeout_in_seconds)
    {
        throw new NotImplementedException();
    }

    // GetServerTimeout
    internal static unsafe ulong owe(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // ClientJoined
    internal static unsafe uint owh(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // ClientLeft
    internal static unsafe ulong owi(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // PollConnect
    internal static unsafe int oxq(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // StopConnect
    internal static unsafe int oxs(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetMaxClients
    internal static unsafe ulong oxu(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetRecvSizeTCP
    internal static unsafe ulong oyd(ulong Instance, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // GetState
    internal static unsafe sbyte oxz(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetLocalPortTCP
    internal static unsafe ushort ozk(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetConnectPortTCP
    internal static unsafe ushort oxm(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetClientPortTCP
    internal static unsafe ushort owk(ulong Instance, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // GetClientID
    internal static unsafe ulong oxt(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetLocalIPTCP
    internal static unsafe sbyte* ozj(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetConnectIPTCP
    internal static unsafe sbyte* oxl(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetClientIPTCP
    internal static unsafe sbyte* owj(ulong Instance, ulong ClientID)
    {
        throw new NotImplementedException();
    }

    // FlushRecvTCP
    internal static unsafe int owv(ulong Instance, ulong Client)
    {
        throw new NotImplementedException();
    }

    // ChangeBufferSizeTCP
    internal static unsafe int owx(ulong Instance, ulong Client, ulong iSize)
    {
        throw new NotImplementedException();
    }

    // SetAutoResizeTCP
    internal static unsafe int owy(ulong Instance, ulong Client, [MarshalAs(UnmanagedType.U1)] bool bAutoResize)
    {
        throw new NotImplementedException();
    }

    // GetAutoResizeTCP
    internal static unsafe int oyn(ulong Instance, ulong Client)
    {
        throw new NotImplementedException();
    }

    // GetBytesTCP
    internal static unsafe ulong oye(ulong Instance, ulong Client)
    {
        throw new NotImplementedException();
    }

    // GetHandshakeEnabledTCP
    internal static unsafe int oyf(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetModeTCP
    internal static unsafe SByte oyg(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // ShutdownClient
    internal static unsafe int owq(ulong Instance, ulong Client)
    {
        throw new NotImplementedException();
    }

    // GetGracefulDisconnectEnabledTCP
    internal static unsafe int oyh(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetSendTimeout
    internal static unsafe UInt32 oyi(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetStoreAmountTCP
    internal static unsafe ulong oyj(ulong Instance, ulong Client)
    {
        throw new NotImplementedException();
    }

    // GetPostfixTCP
    internal static unsafe int oyl(ulong Instance, long Packet)
    {
        throw new NotImplementedException();
    }

    // GetNagleEnabled
    internal static unsafe int oym(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetConnecting
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool oxr(ulong instanceID)
    {
        throw new NotImplementedException();
    }

    // SetSendMemoryLimitTCP
    internal static unsafe int pec(ulong instanceID, ulong clientID, ulong newLimit)
    {
        throw new NotImplementedException();
    }

    // SetRecvMemoryLimitTCP
    internal static unsafe int ped(ulong instanceID, ulong clientID, ulong newLimit)
    {
        throw new NotImplementedException();
    }

    // GetSendMemoryLimitTCP
    internal static unsafe ulong pee(ulong instanceID, ulong clientID)
    {
        throw new NotImplementedException();
    }

    // GetRecvMemoryLimitTCP
    internal static unsafe ulong pef(ulong instanceID, ulong clientID)
    {
        throw new NotImplementedException();
    }

    // GetSendMemorySizeTCP
    internal static unsafe ulong peg(ulong instanceID, ulong clientID)
    {
        throw new NotImplementedException();
    }

    // GetRecvMemorySizeTCP
    internal static unsafe ulong peh(ulong instanceID, ulong clientID)
    {
        throw new NotImplementedException();
    }
}
