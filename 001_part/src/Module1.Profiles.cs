using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // SetProfileBufferSizes
    internal static unsafe int owt(long profile, ulong recvSizeTCP, ulong recvSizeUDP)
    {
        throw new NotImplementedException();
    }

    // SetProfileEnabledUDP
    internal static unsafe int owu(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        throw new NotImplementedException();
    }

    // SetProfileAutoResizeTCP
    internal static unsafe int owz(long profile, [MarshalAs(UnmanagedType.U1)] bool autoResize)
    {
        throw new NotImplementedException();
    }

    // SetProfileHandshakeEnabled
    internal static unsafe int oxa(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        throw new NotImplementedException();
    }

    // SetProfileModeTCP
    internal static unsafe int oxb(long profile, sbyte modeTCP)
    {
        throw new NotImplementedException();
    }

    // SetProfileGracefulDisconnectEnabled
    internal static unsafe int oxd(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        throw new NotImplementedException();
    }

    // SetProfileSendTimeout
    internal static unsafe int oxe(long profile, UInt32 timeoutMilliseconds)
    {
        throw new NotImplementedException();
    }

    // SetProfilePostfixTCP
    internal static unsafe int oxf(long profile, long packet)
    {
        throw new NotImplementedException();
    }

    // SetProfileNagleEnabledTCP
    internal static unsafe int oxg(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        throw new NotImplementedException();
    }

    // SetProfileServerTimeout
    internal static unsafe int owf(long profile, ulong timeoutMilliseconds)
    {
        throw new NotImplementedException();
    }

    // SetProfileModeUDP
    internal static unsafe int oxc(long profile, sbyte modeUDP)
    {
        throw new NotImplementedException();
    }

    // GetProfileBufferSizeTCP
    internal static unsafe ulong ozq(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileBufferSizeUDP
    internal static unsafe ulong ozr(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileEnabledUDP
    internal static unsafe int ozs(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileAutoResizeTCP
    internal static unsafe int ozt(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileModeTCP
    internal static unsafe NetMode.ProtocolMode ozv(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileHandshakeEnabled
    internal static unsafe int ozu(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileGracefulDisconnectEnabled
    internal static unsafe int ozx(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileSendTimeout
    internal static unsafe ulong ozy(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfilePostfixTCP
    internal static unsafe int ozz(long profile, long destination)
    {
        throw new NotImplementedException();
    }

    // GetProfileNagleEnabledTCP
    internal static unsafe int paa(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileServerTimeout
    internal static unsafe ulong owg(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileLocalIPTCP
    internal static unsafe sbyte* oza(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileLocalPortTCP
    internal static unsafe ushort ozb(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileLocalIPUDP
    internal static unsafe sbyte* ozd(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileLocalPortUDP
    internal static unsafe ushort oze(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileModeUDP
    internal static unsafe NetMode.ProtocolMode ozw(long profile)
    {
        throw new NotImplementedException();
    }

    // CreateInstanceProfile
    internal static unsafe long pab()
    {
        throw new NotImplementedException();
    }

    // CreateInstanceProfileFrom
    internal static unsafe long pad(long profile)
    {
        throw new NotImplementedException();
    }

    // DeleteInstanceProfile
    internal static unsafe int pac(long profile)
    {
        throw new NotImplementedException();
    }

    // AssignInstanceProfile
    internal static unsafe long pae(long dest, long source)
    {
        throw new NotImplementedException();
    }

    // CompareInstanceProfile
    internal static unsafe int paf(long profile1, long profile2)
    {
        throw new NotImplementedException();
    }

    // GetProfileDecryptKeyLoadedUDP
    internal static unsafe int pel(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileDecryptKeyUDP
    internal static unsafe long pem(long profile)
    {
        throw new NotImplementedException();
    }

    // SetProfileDecryptKeyUDP
    internal static unsafe int pen(long profile, long key)
    {
        throw new NotImplementedException();
    }

    // SetProfileReusableUDP
    internal static unsafe int peo(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        throw new NotImplementedException();
    }

    // GetProfileReusableUDP
    internal static unsafe int pep(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileNumOperationsUDP
    internal static unsafe ulong peq(long profile)
    {
        throw new NotImplementedException();
    }

    // SetProfileNumOperationsUDP
    internal static unsafe int per(long profile, ulong numOperations)
    {
        throw new NotImplementedException();
    }

    // SetProfileSendMemoryLimit
    internal static unsafe int pdk(long profile, ulong memoryLimitTCP, ulong memoryLimitUDP)
    {
        throw new NotImplementedException();
    }

    // SetProfileRecvMemoryLimit
    internal static unsafe int pdl(long profile, ulong memoryLimitTCP, ulong memoryLimitUDP)
    {
        throw new NotImplementedException();
    }

    // GetProfileSendMemoryLimitTCP
    internal static unsafe ulong pdm(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileRecvMemoryLimitTCP
    internal static unsafe ulong pdn(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileSendMemoryLimitUDP
    internal static unsafe ulong pdo(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileRecvMemoryLimitUDP
    internal static unsafe ulong pdp(long profile)
    {
        throw new NotImplementedException();
    }

    // SetProfileMemoryRecycleTCP
    internal static unsafe int pdq(long profile, ulong numberOfPackets, ulong memorySizeOfPackets)
    {
        throw new NotImplementedException();
    }

    // SetProfileMemoryRecycleUDP
    internal static unsafe int pdr(long profile, ulong numberOfPackets, ulong memorySizeOfPackets)
    {
        throw new NotImplementedException();
    }

    // GetProfileMemoryRecycleNumberOfPacketsTCP
    internal static unsafe ulong pds(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileMemoryRecycleMemorySizeOfPacketsTCP
    internal static unsafe ulong pdt(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileMemoryRecycleNumberOfPacketsUDP
    internal static unsafe ulong pdu(long profile)
    {
        throw new NotImplementedException();
    }

    // GetProfileMemoryRecycleMemorySizeOfPacketsUDP
    internal static unsafe ulong pdv(long profile)
    {
        throw new NotImplementedException();
    }
}
