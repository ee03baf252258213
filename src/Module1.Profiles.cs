/*
 * Keeps instance settings in fixed 112-byte native blocks named by handle, and offers get and set
 * calls that reach each field by its byte offset through a few shared helpers. Every public call
 * first resolves its handle through InstanceProfileOf, which reports a null handle under the
 * public call's name. On a null handle, setters return -1 and getters return -1, 0 or null. The
 * only resource a block owns is the postfix packet at +68. Creation allocates it, copying keeps
 * each profile's own packet and moves the data into it, and deletion frees it before the block.
 */
using System;
using System.Runtime.InteropServices;

// Instance profiles. A profile is 112 bytes of native memory (calloc) and its handle is its
// address. Layout (the TCP and UDP instances read it):
//   +0   uint     receive buffer size TCP, bytes (1024)
//   +4   uint     receive buffer size UDP, bytes (1024)
//   +8   byte     UDP enabled (1)
//   +9   byte     TCP auto resize (1)
//   +10  byte     handshake enabled (1)
//   +11  byte     graceful disconnect enabled (0)
//   +12  byte     Nagle enabled TCP (1)
//   +13  byte     UDP reusable (0)
//   +14  ushort   local port TCP, host order (0: any free port)
//   +16  ushort   local port UDP, host order (0)
//   +18  char[16] local IP TCP, text ("0.0.0.0"); no public call sets the local addresses
//   +34  char[16] local IP UDP, text ("0.0.0.0")
//   +52  int      TCP mode (1 prefix), passes IsBasicProtocolMode
//   +56  int      UDP mode (1 catch-all), passes IsExtendedProtocolMode
//   +60  uint     send timeout, ms (0: no limit)
//   +64  uint     server timeout, ms (0: never)
//   +68  Packet*  TCP postfix, the profile's own packet (empty)
//   +72  EncryptKey* UDP decrypt key: arriving datagrams are decrypted with it (null: none)
//   +76  uint     number of UDP operations (1)
//   +80  uint     send memory limit TCP (0: none)   +84 send memory limit UDP
//   +88  uint     recv memory limit TCP (0: none)   +92 recv memory limit UDP
//   +96  uint     memory recycle TCP: number of packets (0: no recycling)   +100 memory size of packets
//   +104 uint     memory recycle UDP: number of packets (0)   +108 memory size of packets
internal partial class Module1
{
    /// <summary>
    /// Bytes in every profile block. CreateInstanceProfile allocates this many, CopyInstanceProfile
    /// moves this many and CompareInstanceProfile scans this many, so a field added past +108 needs
    /// this value raised.
    /// </summary>
    internal const uint InstanceProfileSize = 112u;

    // The profile behind a handle; a null handle is reported against the public call.
    internal static unsafe NetInstanceProfile* InstanceProfileOf(long handle, string command)
    {
        // The command string only names the public call in the error text. The null pointer is
        // still returned, so each caller can return its own failure value (-1, 0 or null).
        NetInstanceProfile* profile = ToNetInstanceProfile(handle);
        if (profile == null)
        {
            ReportNewError(command, "The profile handle is null");
        }
        return profile;
    }

    /// <summary>
    /// Stores 1 or 0 in the byte at offset and returns 0, or -1 after a null handle has been
    /// reported. Callers must pass a byte offset from the layout, because the offset is not
    /// compared with InstanceProfileSize.
    /// </summary>
    internal static unsafe int SetInstanceProfileByte(long handle, string command, int offset, bool option)
    {
        NetInstanceProfile* profile = InstanceProfileOf(handle, command);
        if (profile == null)
        {
            return -1;
        }
        *(byte*)((nint)profile + offset) = (byte)(option ? 1 : 0);
        return 0;
    }

    /// <summary>
    /// Returns the stored byte, which is 0 or 1 when it was written by SetInstanceProfileByte or
    /// CreateInstanceProfile. The -1 comes only from a null handle.
    /// </summary>
    internal static unsafe int GetInstanceProfileByte(long handle, string command, int offset)
    {
        NetInstanceProfile* profile = InstanceProfileOf(handle, command);
        if (profile == null)
        {
            return -1;
        }
        return *(byte*)((nint)profile + offset);
    }

    /// <summary>
    /// Each value is cut to its low 32 bits, so 4294967297 stores 1. The second field is written
    /// only when offset2 is 0 or more, and a null handle leaves both fields untouched, so a pair
    /// such as the two buffer sizes never ends up half set.
    /// </summary>
    internal static unsafe int SetInstanceProfileUInt(long handle, string command, int offset, ulong value1, int offset2 = -1, ulong value2 = 0)
    {
        NetInstanceProfile* profile = InstanceProfileOf(handle, command);
        if (profile == null)
        {
            return -1;
        }
        *(uint*)((nint)profile + offset) = (uint)value1;
        if (offset2 >= 0)
        {
            *(uint*)((nint)profile + offset2) = (uint)value2;
        }
        return 0;
    }

    /// <summary>
    /// A null handle gives 0, which is also a valid stored value (no timeout, no limit, port any).
    /// Only the reported error tells the two cases apart.
    /// </summary>
    internal static unsafe ulong GetInstanceProfileUInt(long handle, string command, int offset)
    {
        NetInstanceProfile* profile = InstanceProfileOf(handle, command);
        if (profile == null)
        {
            return 0;
        }
        return *(uint*)((nint)profile + offset);
    }

    /// <summary>
    /// Chooses IsExtendedProtocolMode for the UDP field and IsBasicProtocolMode for the TCP field.
    /// A mode that fails the check is reported with its value and the stored mode stays as it was.
    /// An accepted sbyte is widened to a full int at offset.
    /// </summary>
    internal static unsafe int SetInstanceProfileMode(long handle, string command, int offset, sbyte mode, bool extended)
    {
        NetInstanceProfile* profile = InstanceProfileOf(handle, command);
        if (profile == null)
        {
            return -1;
        }
        if (!(extended ? IsExtendedProtocolMode((NetMode.ProtocolMode)mode) : IsBasicProtocolMode((NetMode.ProtocolMode)mode)))
        {
            ReportNewError(command, "The mode is out of range", mode);
            return -1;
        }
        *(int*)((nint)profile + offset) = mode;
        return 0;
    }

    // SetProfileBufferSizes
    internal static unsafe int SetProfileBufferSizes(long profile, ulong recvSizeTCP, ulong recvSizeUDP)
    {
        // Sets the TCP size at +0 and the UDP size at +4 in a single guarded call.
        return SetInstanceProfileUInt(profile, "SetProfileBufferSizes", 0, recvSizeTCP, 4, recvSizeUDP);
    }

    // SetProfileEnabledUDP
    internal static unsafe int SetProfileEnabledUDP(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        return SetInstanceProfileByte(profile, "SetProfileEnabledUDP", 8, option);
    }

    // SetProfileAutoResizeTCP
    internal static unsafe int SetProfileAutoResizeTCP(long profile, [MarshalAs(UnmanagedType.U1)] bool autoResize)
    {
        return SetInstanceProfileByte(profile, "SetProfileAutoResizeTCP", 9, autoResize);
    }

    // SetProfileHandshakeEnabled
    internal static unsafe int SetProfileHandshakeEnabled(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        return SetInstanceProfileByte(profile, "SetProfileHandshakeEnabled", 10, option);
    }

    // SetProfileModeTCP
    internal static unsafe int SetProfileModeTCP(long profile, sbyte modeTCP)
    {
        return SetInstanceProfileMode(profile, "SetProfileModeTCP", 52, modeTCP, false);
    }

    // SetProfileGracefulDisconnectEnabled
    internal static unsafe int SetProfileGracefulDisconnectEnabled(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        return SetInstanceProfileByte(profile, "SetProfileGracefulDisconnectEnabled", 11, option);
    }

    // SetProfileSendTimeout
    internal static unsafe int SetProfileSendTimeout(long profile, UInt32 timeoutMilliseconds)
    {
        // The UInt32 argument fits the 32-bit field as is, unlike the ulong arguments of the other
        // setters.
        return SetInstanceProfileUInt(profile, "SetProfileSendTimeout", 60, timeoutMilliseconds);
    }

    // SetProfilePostfixTCP
    internal static unsafe int SetProfilePostfixTCP(long profile, long packet)
    {
        // The profile handle is checked before the packet handle, so with both null only the
        // profile error is reported.
        NetInstanceProfile* target = InstanceProfileOf(profile, "SetProfilePostfixTCP");
        if (target == null)
        {
            return -1;
        }
        // Only the low 32 bits of the packet handle are tested, the same width ToPacket and the
        // stored pointers use.
        if ((int)packet == 0)
        {
            ReportNewError("SetProfilePostfixTCP", "The packet handle is null");
            return -1;
        }
        // The profile's own packet at +68 is the destination and the argument is the source. The
        // pointer at +68 never changes, so the caller's packet stays the caller's to delete.
        AssignPacket(*(Packet**)((nint)target + 68), ToPacket(packet));
        return 0;
    }

    // SetProfileNagleEnabledTCP
    internal static unsafe int SetProfileNagleEnabledTCP(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        return SetInstanceProfileByte(profile, "SetProfileNagleEnabledTCP", 12, option);
    }

    // SetProfileServerTimeout
    internal static unsafe int SetProfileServerTimeout(long profile, ulong timeoutMilliseconds)
    {
        // The ulong timeout is cut to the 32-bit field.
        return SetInstanceProfileUInt(profile, "SetProfileServerTimeout", 64, timeoutMilliseconds);
    }

    // SetProfileModeUDP
    internal static unsafe int SetProfileModeUDP(long profile, sbyte modeUDP)
    {
        return SetInstanceProfileMode(profile, "SetProfileModeUDP", 56, modeUDP, true);
    }

    // GetProfileBufferSizeTCP
    internal static unsafe ulong GetProfileBufferSizeTCP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileBufferSizeTCP", 0);
    }

    // GetProfileBufferSizeUDP
    internal static unsafe ulong GetProfileBufferSizeUDP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileBufferSizeUDP", 4);
    }

    // GetProfileEnabledUDP
    internal static unsafe int GetProfileEnabledUDP(long profile)
    {
        return GetInstanceProfileByte(profile, "GetProfileEnabledUDP", 8);
    }

    // GetProfileAutoResizeTCP
    internal static unsafe int GetProfileAutoResizeTCP(long profile)
    {
        return GetInstanceProfileByte(profile, "GetProfileAutoResizeTCP", 9);
    }

    // GetProfileModeTCP (0, no mode, on error)
    internal static unsafe NetMode.ProtocolMode GetProfileModeTCP(long profile)
    {
        // The int stored at +52 is read as a uint and cast back to the mode type.
        return (NetMode.ProtocolMode)GetInstanceProfileUInt(profile, "GetProfileModeTCP", 52);
    }

    // GetProfileHandshakeEnabled
    internal static unsafe int GetProfileHandshakeEnabled(long profile)
    {
        return GetInstanceProfileByte(profile, "GetProfileHandshakeEnabled", 10);
    }

    // GetProfileGracefulDisconnectEnabled
    internal static unsafe int GetProfileGracefulDisconnectEnabled(long profile)
    {
        return GetInstanceProfileByte(profile, "GetProfileGracefulDisconnectEnabled", 11);
    }

    // GetProfileSendTimeout
    internal static unsafe ulong GetProfileSendTimeout(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileSendTimeout", 60);
    }

    // GetProfilePostfixTCP
    internal static unsafe int GetProfilePostfixTCP(long profile, long destination)
    {
        // The source profile is checked before the destination packet, so only one error is
        // reported when both are null.
        NetInstanceProfile* source = InstanceProfileOf(profile, "GetProfilePostfixTCP");
        if (source == null)
        {
            return -1;
        }
        if ((int)destination == 0)
        {
            ReportNewError("GetProfilePostfixTCP", "The packet handle is null");
            return -1;
        }
        // The caller's packet receives the postfix data. The profile's packet at +68 is not
        // changed.
        AssignPacket((Packet*)(int)destination, *(Packet**)((nint)source + 68));
        return 0;
    }

    // GetProfileNagleEnabledTCP
    internal static unsafe int GetProfileNagleEnabledTCP(long profile)
    {
        return GetInstanceProfileByte(profile, "GetProfileNagleEnabledTCP", 12);
    }

    // GetProfileServerTimeout
    internal static unsafe ulong GetProfileServerTimeout(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileServerTimeout", 64);
    }

    // GetProfileLocalIPTCP (the profile's own text)
    internal static unsafe sbyte* GetProfileLocalIPTCP(long profile)
    {
        NetInstanceProfile* source = InstanceProfileOf(profile, "GetProfileLocalIPTCP");
        // Points into the profile block itself, so the text is valid only until
        // DeleteInstanceProfile and must not be freed by the caller. The field holds at most 15
        // characters plus the terminator.
        return source == null ? null : (sbyte*)((nint)source + 18);
    }

    // GetProfileLocalPortTCP
    internal static unsafe ushort GetProfileLocalPortTCP(long profile)
    {
        NetInstanceProfile* source = InstanceProfileOf(profile, "GetProfileLocalPortTCP");
        // The port at +14 is in host order, and 0 means both "any free port" and a null handle.
        return source == null ? (ushort)0 : *(ushort*)((nint)source + 14);
    }

    // GetProfileLocalIPUDP
    internal static unsafe sbyte* GetProfileLocalIPUDP(long profile)
    {
        NetInstanceProfile* source = InstanceProfileOf(profile, "GetProfileLocalIPUDP");
        // This is the same kind of pointer into the block as the TCP address, here at +34.
        return source == null ? null : (sbyte*)((nint)source + 34);
    }

    // GetProfileLocalPortUDP
    internal static unsafe ushort GetProfileLocalPortUDP(long profile)
    {
        NetInstanceProfile* source = InstanceProfileOf(profile, "GetProfileLocalPortUDP");
        // A null handle and the default both give 0.
        return source == null ? (ushort)0 : *(ushort*)((nint)source + 16);
    }

    // GetProfileModeUDP (0, no mode, on error)
    internal static unsafe NetMode.ProtocolMode GetProfileModeUDP(long profile)
    {
        return (NetMode.ProtocolMode)GetInstanceProfileUInt(profile, "GetProfileModeUDP", 56);
    }

    // CreateInstanceProfile: a profile with the defaults of the layout above.
    internal static unsafe long CreateInstanceProfile()
    {
        // calloc zero-fills the block, so the fields whose default is 0 (+11, +13, ports,
        // timeouts, decrypt key, limits, recycle counts) need no write below.
        byte* profile = (byte*)calloc(1u, InstanceProfileSize);
        *(uint*)profile = 1024u;
        *(uint*)(profile + 4) = 1024u;
        profile[8] = 1;
        profile[9] = 1;
        profile[10] = 1;
        profile[12] = 1;
        sbyte* any = NewNativeString("0.0.0.0");
        strcpy_s((sbyte*)(profile + 18), 16u, any);
        strcpy_s((sbyte*)(profile + 34), 16u, any);
        // The temporary native string is freed because each field now holds its own copy.
        delete(any);
        *(int*)(profile + 52) = 1;
        *(int*)(profile + 56) = 1;
        *(int*)(profile + 68) = (int)CreatePacket();
        *(uint*)(profile + 76) = 1u;
        // The handle is the block's address as a 32-bit int, which is what ToNetInstanceProfile
        // and the (int) casts elsewhere expect.
        return (int)profile;
    }

    // CreateInstanceProfileFrom
    internal static unsafe long CreateInstanceProfileFrom(long profile)
    {
        // A null source is reported and returns 0 before anything is allocated.
        if (InstanceProfileOf(profile, "CreateInstanceProfileFrom") == null)
        {
            return 0;
        }
        // The new profile is made first so that it owns a fresh postfix packet.
        // CopyInstanceProfile then needs a valid packet at target +68 to copy the source's data
        // into.
        long copy = CreateInstanceProfile();
        CopyInstanceProfile((byte*)(int)copy, (byte*)(int)profile);
        return copy;
    }

    // DeleteInstanceProfile
    internal static unsafe int DeleteInstanceProfile(long profile)
    {
        NetInstanceProfile* target = InstanceProfileOf(profile, "DeleteInstanceProfile");
        if (target == null)
        {
            return -1;
        }
        // The packet is deleted before the block because its pointer lives inside the block. The
        // decrypt key at +72 is not deleted here.
        DeletePacket(*(int*)((nint)target + 68));
        delete(target);
        return 0;
    }

    // Copies every setting; the target keeps its own postfix packet and gets a copy of the data.
    internal static unsafe void CopyInstanceProfile(byte* target, byte* source)
    {
        // The target's postfix pointer is saved because memmove overwrites it with the source's.
        // Restoring it keeps one packet per profile, so deleting each profile frees a different
        // packet.
        Packet* postfix = *(Packet**)(target + 68);
        // After this the decrypt key pointer at +72 is shared as is, so both profiles refer to the
        // same key object.
        memmove(target, source, InstanceProfileSize);
        *(Packet**)(target + 68) = postfix;
        AssignPacket(postfix, *(Packet**)(source + 68));
    }

    // AssignInstanceProfile: dest <- source; returns dest, 0 on error.
    internal static unsafe long AssignInstanceProfile(long dest, long source)
    {
        // With `||`, a null dest stops the check, so only the dest error is reported even when the
        // source is also null.
        if (InstanceProfileOf(dest, "AssignInstanceProfile") == null || InstanceProfileOf(source, "AssignInstanceProfile") == null)
        {
            return 0;
        }
        // Assigning a profile to itself does nothing and still returns the handle.
        if ((int)dest != (int)source)
        {
            CopyInstanceProfile((byte*)(int)dest, (byte*)(int)source);
        }
        return dest;
    }

    // CompareInstanceProfile: 1 when every setting is equal (the postfix by its data), 0 if not.
    internal static unsafe int CompareInstanceProfile(long profile1, long profile2)
    {
        // Both lookups run before the test, so two null handles report two errors.
        byte* first = (byte*)InstanceProfileOf(profile1, "CompareInstanceProfile");
        byte* second = (byte*)InstanceProfileOf(profile2, "CompareInstanceProfile");
        if (first == null || second == null)
        {
            // Unlike the 1 or 0 results, -1 means a handle was null.
            return -1;
        }
        for (int offset = 0; offset < InstanceProfileSize; offset++)
        {
            // Bytes 68 to 71 hold the postfix pointer, which differs between any two profiles
            // because each owns its packet. Every other byte is compared, including the key
            // pointer at +72, so profiles with different key objects are unequal even when the
            // keys match.
            if ((offset < 68 || offset >= 72) && first[offset] != second[offset])
            {
                return 0;
            }
        }
        // Reached only when all other bytes match, so the result of comparing the packets' data
        // decides, returned as it is.
        return ComparePacket(*(int*)(first + 68), *(int*)(second + 68));
    }

    // GetProfileDecryptKeyLoadedUDP
    internal static unsafe int GetProfileDecryptKeyLoadedUDP(long profile)
    {
        NetInstanceProfile* source = InstanceProfileOf(profile, "GetProfileDecryptKeyLoadedUDP");
        if (source == null)
        {
            return -1;
        }
        // This tests only whether a key pointer is stored, not what the key holds.
        return *(int*)((nint)source + 72) != 0 ? 1 : 0;
    }

    // GetProfileDecryptKeyUDP (0 when none is set)
    internal static unsafe long GetProfileDecryptKeyUDP(long profile)
    {
        // The stored address comes back as the key handle, 0 both for no key and for a null
        // profile.
        return (int)GetInstanceProfileUInt(profile, "GetProfileDecryptKeyUDP", 72);
    }

    // SetProfileDecryptKeyUDP (a key handle, 0 for none)
    internal static unsafe int SetProfileDecryptKeyUDP(long profile, long key)
    {
        // Only the key's address is stored. The profile does not free it on deletion, so the key
        // must stay alive while the profile is used, and 0 clears it.
        return SetInstanceProfileUInt(profile, "SetProfileDecryptKeyUDP", 72, (uint)(int)ToEncryptKey(key));
    }

    // SetProfileReusableUDP
    internal static unsafe int SetProfileReusableUDP(long profile, [MarshalAs(UnmanagedType.U1)] bool option)
    {
        return SetInstanceProfileByte(profile, "SetProfileReusableUDP", 13, option);
    }

    // GetProfileReusableUDP
    internal static unsafe int GetProfileReusableUDP(long profile)
    {
        return GetInstanceProfileByte(profile, "GetProfileReusableUDP", 13);
    }

    // GetProfileNumOperationsUDP
    internal static unsafe ulong GetProfileNumOperationsUDP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileNumOperationsUDP", 76);
    }

    // SetProfileNumOperationsUDP
    internal static unsafe int SetProfileNumOperationsUDP(long profile, ulong numOperations)
    {
        // The ulong count is cut to the 32-bit field at +76.
        return SetInstanceProfileUInt(profile, "SetProfileNumOperationsUDP", 76, numOperations);
    }

    // SetProfileSendMemoryLimit
    internal static unsafe int SetProfileSendMemoryLimit(long profile, ulong memoryLimitTCP, ulong memoryLimitUDP)
    {
        // TCP goes to +80 and UDP to +84, written together or not at all.
        return SetInstanceProfileUInt(profile, "SetProfileSendMemoryLimit", 80, memoryLimitTCP, 84, memoryLimitUDP);
    }

    // SetProfileRecvMemoryLimit
    internal static unsafe int SetProfileRecvMemoryLimit(long profile, ulong memoryLimitTCP, ulong memoryLimitUDP)
    {
        // TCP goes to +88 and UDP to +92, written together or not at all.
        return SetInstanceProfileUInt(profile, "SetProfileRecvMemoryLimit", 88, memoryLimitTCP, 92, memoryLimitUDP);
    }

    // GetProfileSendMemoryLimitTCP
    internal static unsafe ulong GetProfileSendMemoryLimitTCP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileSendMemoryLimitTCP", 80);
    }

    // GetProfileRecvMemoryLimitTCP
    internal static unsafe ulong GetProfileRecvMemoryLimitTCP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileRecvMemoryLimitTCP", 88);
    }

    // GetProfileSendMemoryLimitUDP
    internal static unsafe ulong GetProfileSendMemoryLimitUDP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileSendMemoryLimitUDP", 84);
    }

    // GetProfileRecvMemoryLimitUDP
    internal static unsafe ulong GetProfileRecvMemoryLimitUDP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileRecvMemoryLimitUDP", 92);
    }

    // SetProfileMemoryRecycleTCP
    internal static unsafe int SetProfileMemoryRecycleTCP(long profile, ulong numberOfPackets, ulong memorySizeOfPackets)
    {
        // The count goes to +96 and the size to +100, both cut to 32 bits.
        return SetInstanceProfileUInt(profile, "SetProfileMemoryRecycleTCP", 96, numberOfPackets, 100, memorySizeOfPackets);
    }

    // SetProfileMemoryRecycleUDP
    internal static unsafe int SetProfileMemoryRecycleUDP(long profile, ulong numberOfPackets, ulong memorySizeOfPackets)
    {
        // The count goes to +104 and the size to +108, both cut to 32 bits.
        return SetInstanceProfileUInt(profile, "SetProfileMemoryRecycleUDP", 104, numberOfPackets, 108, memorySizeOfPackets);
    }

    // GetProfileMemoryRecycleNumberOfPacketsTCP
    internal static unsafe ulong GetProfileMemoryRecycleNumberOfPacketsTCP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileMemoryRecycleNumberOfPacketsTCP", 96);
    }

    // GetProfileMemoryRecycleMemorySizeOfPacketsTCP
    internal static unsafe ulong GetProfileMemoryRecycleMemorySizeOfPacketsTCP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileMemoryRecycleMemorySizeOfPacketsTCP", 100);
    }

    // GetProfileMemoryRecycleNumberOfPacketsUDP
    internal static unsafe ulong GetProfileMemoryRecycleNumberOfPacketsUDP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileMemoryRecycleNumberOfPacketsUDP", 104);
    }

    // GetProfileMemoryRecycleMemorySizeOfPacketsUDP
    internal static unsafe ulong GetProfileMemoryRecycleMemorySizeOfPacketsUDP(long profile)
    {
        return GetInstanceProfileUInt(profile, "GetProfileMemoryRecycleMemorySizeOfPacketsUDP", 108);
    }
}
