using System;
using System.Runtime.InteropServices;

internal partial class Module1
{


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









    // GetRecvSizeTCP
    internal static unsafe ulong oyd(ulong Instance, ulong ClientID)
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
