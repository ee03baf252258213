/*
 * Tests packets as byte buffers with a memory size, a used size and a cursor. Add calls write
 * little-endian values at the cursor and move it on, and Get calls read at the cursor. Further
 * cases erase and insert bytes, copy, append and compare packets, read strings up to a nul byte,
 * copy a port-map action whose embedded packets are partly zero-filled, and check that writes,
 * reads and cursor moves past the limits fail with a recorded error.
 */
using System;
using Xunit;

[Collection("native")]
public class PacketTests
{
    [Fact]
    public void BuildsAndReadsValuesAtTheCursor()
    {
        int p = NetworkApi.CreatePacket();
        // A memory size of 64 is set before any value is written.
        Assert.Equal(0, NetworkApi.SetMemorySize(p, 64));
        Assert.Equal(0, NetworkApi.AddInt(p, 0x01020304));
        NetworkApi.AddLong(p, -5L);
        NetworkApi.AddFloat(p, 1.5f);
        NetworkApi.AddUnsignedByte(p, 200);
        NetworkApi.AddDouble(p, -2.25);
        NetworkApi.AddUnsignedShort(p, 60000);
        NetworkApi.AddUnsignedInt(p, 4000000000u);
        NetworkApi.AddSizeT(p, 77u);
        NetworkApi.AddShort(p, -300);
        NetworkApi.AddByte(p, -7);
        NetworkApi.AddUnsignedLong(p, ulong.MaxValue - 1);
        // 46 bytes in all; the size_t takes 4 bytes here, as in a 32-bit process.
        Assert.Equal(4u + 8 + 4 + 1 + 8 + 2 + 4 + 4 + 2 + 1 + 8, NetworkApi.GetUsedSize(p));
        Assert.Equal(NetworkApi.GetUsedSize(p), NetworkApi.GetCursor(p));
        Assert.Equal(0, NetworkApi.SetCursor(p, 0));
        // The first byte is 4, the low byte of 0x01020304.
        Assert.Equal(4, NetworkApi.GetUnsignedByte(p)); // little-endian
        NetworkApi.SetCursor(p, 0);
        Assert.Equal(0x01020304, NetworkApi.GetInt(p));
        Assert.Equal(-5L, NetworkApi.GetLong(p));
        Assert.Equal(1.5f, NetworkApi.GetFloat(p));
        Assert.Equal(200, NetworkApi.GetUnsignedByte(p));
        Assert.Equal(-2.25, NetworkApi.GetDouble(p));
        Assert.Equal(60000, NetworkApi.GetUnsignedShort(p));
        Assert.Equal(4000000000u, NetworkApi.GetUnsignedInt(p));
        Assert.Equal(77u, NetworkApi.GetSizeT(p));
        Assert.Equal(-300, NetworkApi.GetShort(p));
        Assert.Equal(-7, NetworkApi.GetByte(p));
        // The remainder is used size minus cursor: 8 bytes before the final unsigned long and 0
        // after it.
        Assert.Equal(8u, NetworkApi.GetPacketRemainder(p));
        Assert.Equal(ulong.MaxValue - 1, NetworkApi.GetUnsignedLong(p));
        Assert.Equal(0u, NetworkApi.GetPacketRemainder(p));
        // Reading leaves the memory size at the 64 that was set.
        Assert.Equal(64u, NetworkApi.GetMemorySize(p));
        Assert.Equal(0, NetworkApi.DeletePacket(p));
    }

    [Fact]
    public void EditsCopiesAndCompares()
    {
        long p = NativeNetworkApi.CreatePacket();
        NativeNetworkApi.SetMemorySize(p, 16);
        for (byte b = 1; b <= 6; b++) NativeNetworkApi.AddUnsignedByte(p, b);
        Assert.Equal(0, NativeNetworkApi.Erase(p, 1, 2));               // 1 4 5 6, cursor 6 -> 4
        Assert.Equal(4UL, NativeNetworkApi.GetCursor(p));
        NativeNetworkApi.SetCursor(p, 1);
        // Insert opens two zero bytes at cursor 1 without moving it, and the next Add then writes
        // over them, so the used size stays 6.
        Assert.Equal(0, NativeNetworkApi.Insert(p, 2));                 // 1 0 0 4 5 6
        NativeNetworkApi.AddUnsignedShort(p, 0x0302);                   // 1 2 3 4 5 6
        Assert.Equal(6UL, NativeNetworkApi.GetUsedSize(p));
        NativeNetworkApi.SetCursor(p, 0);
        // 1 2 3 4 read little-endian is 0x04030201.
        Assert.Equal(0x04030201, NativeNetworkApi.GetInt(p));

        // The copy keeps p's cursor of 4 as well as its bytes, and compares as 1.
        long q = NativeNetworkApi.CreatePacketFromPacket(p);
        Assert.Equal(1, NativeNetworkApi.ComparePacket(p, q));
        Assert.Equal(4UL, NativeNetworkApi.GetCursor(q));
        // Shrinking the memory size to 4 cuts the used size to 4, and the packets now compare as
        // 0.
        Assert.Equal(0, NativeNetworkApi.ChangeMemorySize(q, 4));        // keeps 1 2 3 4
        Assert.Equal(4UL, NativeNetworkApi.GetUsedSize(q));
        Assert.Equal(0, NativeNetworkApi.ComparePacket(p, q));
        NativeNetworkApi.ChangeMemorySize(q, 12);
        // p's 6 used bytes follow q's 4, giving 10.
        NativeNetworkApi.AddPacket(q, p);                               // 1 2 3 4 1 2 3 4 5 6
        NativeNetworkApi.SetCursor(q, 4);
        Assert.Equal(0x04030201, NativeNetworkApi.GetInt(q));
        Assert.Equal(10UL, NativeNetworkApi.GetUsedSize(q));

        Assert.Equal(0, NativeNetworkApi.EqualPacket(q, p));
        Assert.Equal(1, NativeNetworkApi.ComparePacket(p, q));
        Assert.Equal(16UL, NativeNetworkApi.GetMemorySize(q));
        Assert.Equal(0, NativeNetworkApi.ClearPacket(q));
        Assert.Equal(0UL, NativeNetworkApi.GetUsedSize(q) + NativeNetworkApi.GetCursor(q));
        // Setting the memory size empties p's used bytes; with q cleared, two empty packets
        // compare as 1.
        Assert.Equal(0, NativeNetworkApi.SetMemorySize(p, 8));
        Assert.Equal(0UL, NativeNetworkApi.GetUsedSize(p));
        Assert.Equal(1, NativeNetworkApi.ComparePacket(p, q));
        NativeNetworkApi.DeletePacket(p);
        NativeNetworkApi.DeletePacket(q);
    }

    [Fact]
    public unsafe void PacketsEmbeddedZeroFilledAreCopied()
    {
        // Two zero-filled 612-byte blocks serve as port-map actions; the packet at byte 164 of the
        // source gets an 8-byte memory size and one int.
        UpnpNatPortMapAction* source = (UpnpNatPortMapAction*)Module1.calloc(1u, 612u);
        UpnpNatPortMapAction* target = (UpnpNatPortMapAction*)Module1.calloc(1u, 612u);
        // The pointer is narrowed to int, which holds it in a 32-bit process.
        long request = (int)source + 164;
        NetworkApi.SetMemorySize((int)request, 8);
        NetworkApi.AddInt((int)request, 42);
        Module1.CopyPortMapAction(target, source);
        // The copy at byte 164 of the target matches the source packet, while the zero-filled
        // packet at byte 8 copies with memory size 0.
        Assert.Equal(1, NativeNetworkApi.ComparePacket((int)target + 164, request));
        Assert.Equal(0UL, NativeNetworkApi.GetMemorySize((int)target + 8));
        // Each packet's data is released separately before the blocks are freed.
        Module1.ReleasePacketData((Packet*)request);
        Module1.ReleasePacketData((Packet*)((int)target + 164));
        Module1.free(source);
        Module1.free(target);
    }

    [Fact]
    public void ReadsStringsWithAndWithoutTheirNul()
    {
        long p = NativeNetworkApi.CreatePacket();
        NativeNetworkApi.SetMemorySize(p, 8);
        // Six bytes, a b c, a nul and d e, with no nul after e.
        foreach (char c in "abc\0de") NativeNetworkApi.AddUnsignedByte(p, (byte)c);
        NativeNetworkApi.SetCursor(p, 0);
        // The size counts from the cursor up to the nul, 3, and leaves the cursor at 0.
        Assert.Equal(3UL, NativeNetworkApi.GetStringSize(p));
        // With true the nul is consumed too, so the cursor ends at 4, not 3.
        Assert.Equal("abc", NativeNetworkApi.GetString(p, 3, true));
        Assert.Equal(4UL, NativeNetworkApi.GetCursor(p));
        Assert.Equal(2u, NetworkApi.GetStringSize((int)p));
        // "de" ends at the used size; with false nothing more is consumed, and the cursor ends at
        // 6.
        Assert.Equal("de", NetworkApi.GetString((int)p, 2, false));
        Assert.Equal(6u, NetworkApi.GetCursor((int)p));
        NativeNetworkApi.DeletePacket(p);
    }

    [Fact]
    public void ReportsReadsWritesAndCursorsPastTheirLimits()
    {
        int p = NetworkApi.CreatePacket();
        NetworkApi.SetMemorySize(p, 6);
        NetworkApi.AddInt(p, 9);
        NetworkApi.ClearErrorFlag();
        // One int already uses 4 of the 6 bytes; a second needs 8, so it fails and the used size
        // stays 4.
        Assert.Equal(-1, NetworkApi.AddInt(p, 1));
        Assert.True(NetworkApi.GetErrorFlag());
        Assert.Equal("AddInt", NetworkApi.GetErrorCommand());
        Assert.Equal("Writing past the memory size", NetworkApi.GetErrorOperation());
        Assert.Equal(4u, NetworkApi.GetUsedSize(p));

        NetworkApi.SetCursor(p, 2);
        // From cursor 2 an int needs bytes 2 to 5 but only 4 are used: it answers 0 and the cursor
        // stays at 2.
        Assert.Equal(0, NetworkApi.GetInt(p));
        Assert.Equal("GetInt", NetworkApi.GetErrorCommand());
        Assert.Equal("Reading past the used size", NetworkApi.GetErrorOperation());
        Assert.Equal(2u, NetworkApi.GetCursor(p));
        Assert.Null(NetworkApi.GetString(p, 2, true));
        Assert.Equal("GetString", NetworkApi.GetErrorCommand());

        // 5 is past the used size of 4, so the cursor cannot be set there.
        Assert.Equal(-1, NetworkApi.SetCursor(p, 5));
        Assert.Equal("SetCursor", NetworkApi.GetErrorCommand());
        Assert.Equal("Cursor past the used size", NetworkApi.GetErrorOperation());
        NetworkApi.ClearErrorFlag();
        NetworkApi.DeletePacket(p);
    }
}
