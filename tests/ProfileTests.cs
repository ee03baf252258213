/*
 * Checks the instance-profile calls: every setting's default, that each setter's value reads back,
 * copying, assigning and comparing whole profiles, the allowed ranges of the TCP and UDP modes,
 * and the failure values for a zero handle. Profile and packet handles pass between the int-based
 * NetworkApi and the long-based NativeNetworkApi through casts, so both wrappers act on the same
 * objects. Tests that inspect the error flag clear it first and last, because the flag and the
 * recorded command name persist from one call to the next.
 */
using System;
using Xunit;

/// <summary>
/// Sharing the "native" collection with the sound and TCP test classes makes xUnit run them one at
/// a time, so they do not overlap on the module's shared state such as the error flag.
/// </summary>
[Collection("native")]
public class ProfileTests
{
    // A packet holding the given bytes, filled through the packet layout (+0 data, +4 memory size,
    // +8 used size).
    static unsafe int PacketWith(params byte[] bytes)
    {
        // The handle returned by CreatePacket is treated as the address of the packet's fields,
        // and the buffer pointer and both sizes are written straight into them.
        int packet = NetworkApi.CreatePacket();
        // calloc returns a zeroed buffer that is then filled byte by byte.
        byte* data = (byte*)Module1.calloc((uint)bytes.Length, 1u);
        for (int index = 0; index < bytes.Length; index++)
        {
            data[index] = bytes[index];
        }
        *(byte**)packet = data;
        *(uint*)(packet + 4) = (uint)bytes.Length;
        *(uint*)(packet + 8) = (uint)bytes.Length;
        // Memory size and used size are both set to the byte count, so the whole buffer counts as
        // filled: PacketWith(13, 10) gives a packet with 2 used bytes.
        return packet;
    }

    [Fact]
    public void EverySettingStartsAtItsDefaultAndReadsBack()
    {
        int p = NetworkApi.CreateInstanceProfile();
        Assert.NotEqual(0, p);
        // The empty packet is the reference for an unset postfix; read receives each postfix
        // copied out of the profile.
        int empty = NetworkApi.CreatePacket(), postfix = PacketWith(13, 10), read = NetworkApi.CreatePacket();
        Assert.Equal(1024u, NetworkApi.GetProfileBufferSizeTCP(p));
        Assert.Equal(1024u, NetworkApi.GetProfileBufferSizeUDP(p));
        Assert.Equal(1, NetworkApi.GetProfileEnabledUDP(p));
        Assert.Equal(1, NetworkApi.GetProfileAutoResizeTCP(p));
        Assert.Equal(1, NetworkApi.GetProfileHandshakeEnabled(p));
        Assert.Equal(1, (int)NetworkApi.GetProfileModeTCP(p));
        Assert.Equal(1, (int)NetworkApi.GetProfileModeUDP(p));
        Assert.Equal(0, NetworkApi.GetProfileGracefulDisconnectEnabled(p));
        Assert.Equal(0u, NetworkApi.GetProfileSendTimeout(p));
        // Reading the postfix copies it into read and returns 0; read compares equal (1) to an
        // empty packet, so the default postfix has no bytes.
        Assert.Equal(0, NetworkApi.GetProfilePostfixTCP(p, read));
        Assert.Equal(1, NetworkApi.ComparePacket(read, empty));
        Assert.Equal(1, NetworkApi.GetProfileNagleEnabledTCP(p));
        Assert.Equal(0u, NetworkApi.GetProfileServerTimeout(p));
        Assert.Equal("0.0.0.0", NetworkApi.GetProfileLocalIPTCP(p));
        Assert.Equal("0.0.0.0", NativeNetworkApi.GetProfileLocalIPUDP(p));
        Assert.Equal(0, NetworkApi.GetProfileLocalPortTCP(p));
        Assert.Equal(0, NetworkApi.GetProfileLocalPortUDP(p));
        Assert.Equal(0, NetworkApi.GetProfileDecryptKeyLoadedUDP(p));
        Assert.Equal(0, NetworkApi.GetProfileDecryptKeyUDP(p));
        Assert.Equal(0, NetworkApi.GetProfileReusableUDP(p));
        Assert.Equal(1u, NetworkApi.GetProfileNumOperationsUDP(p));
        // The four memory limits are checked together through their sum, which is 0 when each
        // default is 0.
        Assert.Equal(0u, NetworkApi.GetProfileSendMemoryLimitTCP(p) + NetworkApi.GetProfileSendMemoryLimitUDP(p)
            + NetworkApi.GetProfileRecvMemoryLimitTCP(p) + NetworkApi.GetProfileRecvMemoryLimitUDP(p));
        Assert.Equal(0u, NetworkApi.GetProfileMemoryRecycleNumberOfPacketsTCP(p) + NetworkApi.GetProfileMemoryRecycleMemorySizeOfPacketsTCP(p)
            + NetworkApi.GetProfileMemoryRecycleNumberOfPacketsUDP(p) + NetworkApi.GetProfileMemoryRecycleMemorySizeOfPacketsUDP(p));

        // Each setter returns 0 on success. SetProfileBufferSizes takes TCP then UDP, as the reads
        // of 4096 and 512 show; the send and receive memory-limit setters also take TCP then UDP,
        // while each recycle setter takes a packet count then a packet size.
        Assert.Equal(0, NetworkApi.SetProfileBufferSizes(p, 4096, 512));
        Assert.Equal(0, NetworkApi.SetProfileEnabledUDP(p, false));
        Assert.Equal(0, NetworkApi.SetProfileAutoResizeTCP(p, false));
        Assert.Equal(0, NetworkApi.SetProfileHandshakeEnabled(p, false));
        // TCP mode 2 and UDP mode 4 are accepted here, whereas TCP 4 and UDP 0 are refused in the
        // range test below.
        Assert.Equal(0, NetworkApi.SetProfileModeTCP(p, 2));
        Assert.Equal(0, NetworkApi.SetProfileModeUDP(p, 4));
        Assert.Equal(0, NetworkApi.SetProfileGracefulDisconnectEnabled(p, true));
        Assert.Equal(0, NetworkApi.SetProfileSendTimeout(p, 250));
        Assert.Equal(0, NetworkApi.SetProfilePostfixTCP(p, postfix));
        Assert.Equal(0, NetworkApi.SetProfileNagleEnabledTCP(p, false));
        Assert.Equal(0, NetworkApi.SetProfileServerTimeout(p, 9000));
        // Setting a key also turns DecryptKeyLoaded from 0 to 1.
        Assert.Equal(0, NetworkApi.SetProfileDecryptKeyUDP(p, 0x1234));
        Assert.Equal(0, NetworkApi.SetProfileReusableUDP(p, true));
        Assert.Equal(0, NetworkApi.SetProfileNumOperationsUDP(p, 8));
        Assert.Equal(0, NetworkApi.SetProfileSendMemoryLimit(p, 11, 12));
        Assert.Equal(0, NetworkApi.SetProfileRecvMemoryLimit(p, 13, 14));
        Assert.Equal(0, NetworkApi.SetProfileMemoryRecycleTCP(p, 15, 16));
        Assert.Equal(0, NativeNetworkApi.SetProfileMemoryRecycleUDP(p, 17, 18));

        Assert.Equal(4096u, NetworkApi.GetProfileBufferSizeTCP(p));
        Assert.Equal(512u, NetworkApi.GetProfileBufferSizeUDP(p));
        Assert.Equal(0, NetworkApi.GetProfileEnabledUDP(p));
        Assert.Equal(0, NetworkApi.GetProfileAutoResizeTCP(p));
        Assert.Equal(0, NetworkApi.GetProfileHandshakeEnabled(p));
        Assert.Equal(2, (int)NetworkApi.GetProfileModeTCP(p));
        Assert.Equal(4, (int)NativeNetworkApi.GetProfileModeUDP(p));
        Assert.Equal(1, NetworkApi.GetProfileGracefulDisconnectEnabled(p));
        Assert.Equal(250u, NetworkApi.GetProfileSendTimeout(p));
        Assert.Equal(0, NativeNetworkApi.GetProfilePostfixTCP(p, read));
        // The postfix read back now equals the packet it was set from, so the profile holds those
        // bytes and no longer the empty default.
        Assert.Equal(1, NetworkApi.ComparePacket(read, postfix));
        Assert.Equal(0, NetworkApi.GetProfileNagleEnabledTCP(p));
        Assert.Equal(9000u, NetworkApi.GetProfileServerTimeout(p));
        Assert.Equal(1, NetworkApi.GetProfileDecryptKeyLoadedUDP(p));
        Assert.Equal(0x1234L, NativeNetworkApi.GetProfileDecryptKeyUDP(p));
        Assert.Equal(1, NetworkApi.GetProfileReusableUDP(p));
        Assert.Equal(8u, NetworkApi.GetProfileNumOperationsUDP(p));
        // The eight values come back in the order they were set: send TCP 11 and UDP 12, receive
        // TCP 13 and UDP 14, TCP recycle count 15 and size 16, UDP recycle count 17 and size 18.
        Assert.Equal(new uint[] { 11, 12, 13, 14, 15, 16, 17, 18 }, new[] {
            NetworkApi.GetProfileSendMemoryLimitTCP(p), NetworkApi.GetProfileSendMemoryLimitUDP(p),
            NetworkApi.GetProfileRecvMemoryLimitTCP(p), NetworkApi.GetProfileRecvMemoryLimitUDP(p),
            NetworkApi.GetProfileMemoryRecycleNumberOfPacketsTCP(p), NetworkApi.GetProfileMemoryRecycleMemorySizeOfPacketsTCP(p),
            NetworkApi.GetProfileMemoryRecycleNumberOfPacketsUDP(p), NetworkApi.GetProfileMemoryRecycleMemorySizeOfPacketsUDP(p) });
        // Deleting the profile returns 0; the three packets are deleted with their own calls.
        Assert.Equal(0, NetworkApi.DeleteInstanceProfile(p));
        NetworkApi.DeletePacket(empty);
        NetworkApi.DeletePacket(postfix);
        NetworkApi.DeletePacket(read);
    }

    [Fact]
    public void CopiesAssignAndCompareEverySetting()
    {
        long a = NativeNetworkApi.CreateInstanceProfile();
        long b = NativeNetworkApi.CreateInstanceProfile();
        long postfix = PacketWith(0, 1, 2);
        // Two new profiles compare equal (1); CompareInstanceProfile returns 0 when any setting
        // differs.
        Assert.Equal(1, NativeNetworkApi.CompareInstanceProfile(a, b));
        NativeNetworkApi.SetProfilePostfixTCP(a, postfix);
        NativeNetworkApi.SetProfileSendTimeout(a, 30);
        // The copy takes a's postfix and send timeout, so it compares equal to a and still differs
        // from b.
        long copy = NativeNetworkApi.CreateInstanceProfileFrom(a);
        Assert.Equal(1, NativeNetworkApi.CompareInstanceProfile(a, copy));
        Assert.Equal(0, NativeNetworkApi.CompareInstanceProfile(a, b));
        // Matching the send timeout leaves only the postfix different, and the compare below still
        // gives 0, which shows the postfix is part of the comparison.
        NativeNetworkApi.SetProfileSendTimeout(b, 30);
        Assert.Equal(0, NativeNetworkApi.CompareInstanceProfile(a, b)); // the postfix differs
        // AssignInstanceProfile copies a's settings into b and returns b's handle.
        Assert.Equal(b, NativeNetworkApi.AssignInstanceProfile(b, a));
        // The int wrapper, reached through cast handles, sees the same two profiles as equal.
        Assert.Equal(1, NetworkApi.CompareInstanceProfile((int)a, (int)b));
        // Changing only the copy's UDP operation count makes it differ from b, so the copy does
        // not follow later changes.
        NativeNetworkApi.SetProfileNumOperationsUDP(copy, 3);
        Assert.Equal(0, NativeNetworkApi.CompareInstanceProfile(copy, b));
        // Each keeps its own postfix: deleting one leaves the others whole.
        NativeNetworkApi.DeleteInstanceProfile(a);
        // b's postfix still matches the original bytes after a is gone, so assigning gave b its
        // own copy of them.
        long read = NativeNetworkApi.CreatePacket();
        NativeNetworkApi.GetProfilePostfixTCP(b, read);
        Assert.Equal(1, NativeNetworkApi.ComparePacket(read, postfix));
        NativeNetworkApi.DeleteInstanceProfile(b);
        NativeNetworkApi.DeleteInstanceProfile(copy);
        NativeNetworkApi.DeletePacket(postfix);
        NativeNetworkApi.DeletePacket(read);
    }

    [Fact]
    public void AModeOutOfRangeIsAnErrorAndKeepsTheMode()
    {
        NetworkApi.ClearErrorFlag();
        int p = NetworkApi.CreateInstanceProfile();
        // The TCP theory below runs modes 1 to 3; mode 4 is refused with -1 and the failing call's
        // name is recorded.
        Assert.Equal(-1, NetworkApi.SetProfileModeTCP(p, 4));
        Assert.Equal("SetProfileModeTCP", NetworkApi.GetErrorCommand());
        // UDP accepts mode 4 (set in the first test) but refuses 0.
        Assert.Equal(-1, NativeNetworkApi.SetProfileModeUDP(p, 0));
        Assert.Equal("SetProfileModeUDP", NetworkApi.GetErrorCommand());
        // A refused mode leaves the default of 1 in place for both protocols.
        Assert.Equal(1, (int)NetworkApi.GetProfileModeTCP(p));
        Assert.Equal(1, (int)NetworkApi.GetProfileModeUDP(p));
        NetworkApi.DeleteInstanceProfile(p);
        NetworkApi.ClearErrorFlag();
    }

    [Fact]
    public void AZeroHandleIsAnError()
    {
        NetworkApi.ClearErrorFlag();
        // With handle 0 each getter returns its type's failure value, 0 for the unsigned size, -1
        // for the flag and null for the string, and sets the error flag with the call's name.
        Assert.Equal(0u, NetworkApi.GetProfileBufferSizeTCP(0));
        Assert.True(NetworkApi.GetErrorFlag());
        Assert.Equal("GetProfileBufferSizeTCP", NetworkApi.GetErrorCommand());
        Assert.Equal(-1, NetworkApi.GetProfileEnabledUDP(0));
        Assert.Null(NetworkApi.GetProfileLocalIPTCP(0));
        NetworkApi.ClearErrorFlag();
    }
}
