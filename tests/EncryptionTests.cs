/*
 * Checks block encryption of packets through both API surfaces: NetworkApi takes int handles and
 * NativeNetworkApi takes long handles. Helpers build a packet from bytes, read back every used
 * byte from cursor 0, and make 128-, 192- or 256-bit keys from 16, 24 or 32 counting bytes. The
 * cases cover known cipher text, a round trip that pads with zeros to a multiple of 16, operations
 * started without block and polled until finished, and the error for a length that is not a
 * multiple of 16.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

[Collection("native")]
public class EncryptionTests
{
    /// <summary>
    /// The memory size is set to the data length first, so each AddUnsignedByte has room and
    /// returns 0.
    /// </summary>
    static long MakePacket(byte[] data, int memory)
    {
        long packet = NativeNetworkApi.CreatePacket();
        NativeNetworkApi.SetMemorySize(packet, (ulong)memory);
        foreach (byte value in data)
        {
            Assert.Equal(0, NativeNetworkApi.AddUnsignedByte(packet, value));
        }
        return packet;
    }

    /// <summary>
    /// The cursor is rewound first, so all GetUsedSize bytes are read whatever the cursor was left
    /// at.
    /// </summary>
    static byte[] ReadPacket(long packet)
    {
        NativeNetworkApi.SetCursor(packet, 0);
        return Enumerable.Range(0, (int)NativeNetworkApi.GetUsedSize(packet)).Select(_ => NativeNetworkApi.GetUnsignedByte(packet)).ToArray();
    }

    /// <summary>
    /// bytes / 8 longs: 16 bytes give 2 parts, 24 give 3 and 32 give 4; part 0 holds bytes 0 to 7.
    /// </summary>
    static long[] KeyParts(int bytes)
    {
        // Key bytes 00 01 02 ...: each long holds the next 8 bytes, little-endian.
        return Enumerable.Range(0, bytes / 8).Select(part => BitConverter.ToInt64(Enumerable.Range(part * 8, 8).Select(b => (byte)b).ToArray(), 0)).ToArray();
    }

    /// <summary>
    /// The key size follows the part count: 2 gives 128 bits, 3 gives 192, and any other count
    /// takes four parts for 256 bits.
    /// </summary>
    static long CreateKey(long[] parts)
    {
        return parts.Length == 2 ? NativeNetworkApi.CreateKey128(parts[0], parts[1])
            : parts.Length == 3 ? NativeNetworkApi.CreateKey192(parts[0], parts[1], parts[2])
            : NativeNetworkApi.CreateKey256(parts[0], parts[1], parts[2], parts[3]);
    }

    /// <summary>
    /// Two hex digits make each byte, so a 32-digit string gives 16 bytes; an odd last digit is
    /// dropped.
    /// </summary>
    static byte[] Hex(string text)
    {
        return Enumerable.Range(0, text.Length / 2).Select(index => Convert.ToByte(text.Substring(index * 2, 2), 16)).ToArray();
    }

    // FIPS-197 appendix C: plaintext 00112233445566778899aabbccddeeff, key 00 01 02 ...
    [Theory]
    [InlineData(16, "69c4e0d86a7b0430d8cdb78070b4c55a")]
    [InlineData(24, "dda97ca4864cdfe06eaf70a0ec0d7191")]
    [InlineData(32, "8ea2b7ca516745bfeafc49904b496089")]
    public void EncryptGivesTheStandardsCipherText(int keyBytes, string cipher)
    {
        long[] parts = KeyParts(keyBytes);
        int key = parts.Length == 2 ? NetworkApi.CreateKey128(parts[0], parts[1])
            : parts.Length == 3 ? NetworkApi.CreateKey192(parts[0], parts[1], parts[2])
            : NetworkApi.CreateKey256(parts[0], parts[1], parts[2], parts[3]);
        // The long handle from MakePacket is narrowed to the int that NetworkApi takes.
        int packet = (int)MakePacket(Hex("00112233445566778899aabbccddeeff"), 16);
        // Exactly one 16-byte block, so no padding is added and the cipher text is 16 bytes long.
        Assert.Equal(0, NetworkApi.Encrypt(packet, key, true));
        Assert.Equal(Hex(cipher), ReadPacket(packet));
        Assert.Equal(0, NetworkApi.DeleteKey(key));
        NetworkApi.DeletePacket(packet);
    }

    [Theory]
    [InlineData(16)]
    [InlineData(24)]
    [InlineData(32)]
    public void DecryptGivesThePaddedPlainTextBack(int keyBytes)
    {
        // Each key part becomes part * 31 + 7, so these keys differ from the counting keys.
        long key = CreateKey(KeyParts(keyBytes).Select(part => part * 31 + 7).ToArray());
        // 20 bytes is not a multiple of 16: encryption pads it with 12 zero bytes to 32, which is
        // what padded builds.
        byte[] plain = Enumerable.Range(0, 20).Select(index => (byte)(index * 7 + 1)).ToArray();
        long packet = MakePacket(plain, 20);
        Assert.Equal(0, NativeNetworkApi.Encrypt(packet, key, true));
        byte[] padded = plain.Concat(new byte[12]).ToArray();
        byte[] cipher = ReadPacket(packet);
        Assert.Equal(32, cipher.Length);
        Assert.NotEqual(padded, cipher);
        Assert.Equal(0, NativeNetworkApi.Decrypt(packet, key, true));
        // Decrypt leaves the 12 padding zeros in place; the used size stays 32.
        Assert.Equal(padded, ReadPacket(packet));
        NativeNetworkApi.DeleteKey(key);
        NativeNetworkApi.DeletePacket(packet);
    }

    [Fact]
    public void WithoutBlockTheWorkersEncryptAndTheOperationFinishes()
    {
        long key = CreateKey(KeyParts(16));
        // 16 * 97 = 1552 bytes, an exact 97 blocks, so no padding is added.
        byte[] plain = Enumerable.Range(0, 16 * 97).Select(index => (byte)(index * 13)).ToArray();
        long expected = MakePacket(plain, plain.Length);
        // A blocking encryption of a second packet gives the cipher text that the workers' result
        // must match.
        NativeNetworkApi.Encrypt(expected, key, true);
        long packet = MakePacket(plain, plain.Length);
        foreach (bool encrypt in new[] { true, false })
        {
            // With false the call returns 0 straight away; the finished flag reads 0 while the
            // workers run and 1 once they are done, any other value fails the test, and the wait
            // is capped at 10 seconds.
            Assert.Equal(0, encrypt ? NativeNetworkApi.Encrypt(packet, key, false) : NativeNetworkApi.Decrypt(packet, key, false));
            Stopwatch watch = Stopwatch.StartNew();
            int finished;
            while ((finished = NativeNetworkApi.GetLastEncryptionOperationFinished(packet)) != 1)
            {
                Assert.Equal(0, finished);
                Assert.True(watch.ElapsedMilliseconds < 10000, "time-out");
            }
            Assert.Equal(encrypt ? ReadPacket(expected) : plain, ReadPacket(packet));
        }
        // The next operation on the packet starts when its workers are done with the last one.
        Assert.Equal(0, NativeNetworkApi.Encrypt(packet, key, false));
        // No poll comes between the two calls; getting the plain bytes back shows the decrypt saw
        // the finished cipher text.
        Assert.Equal(0, NativeNetworkApi.Decrypt(packet, key, true));
        Assert.Equal(plain, ReadPacket(packet));
        NativeNetworkApi.DeletePacket(expected);
        NativeNetworkApi.DeletePacket(packet);
        NativeNetworkApi.DeleteKey(key);
    }

    [Fact]
    public void DecryptNeedsAMultipleOf16()
    {
        long key = CreateKey(KeyParts(16));
        // 17 zero bytes: one more than a single block.
        long packet = MakePacket(new byte[17], 17);
        NativeNetworkApi.ClearErrorFlag();
        Assert.Equal(-1, NativeNetworkApi.Decrypt(packet, key, true));
        Assert.True(NativeNetworkApi.GetErrorFlag());
        Assert.Equal("Decrypt", NativeNetworkApi.GetErrorCommand());
        // The failed Decrypt leaves the packet's bytes as they were.
        Assert.Equal(new byte[17], ReadPacket(packet));
        // The flag is cleared again so later tests start without it.
        NativeNetworkApi.ClearErrorFlag();
        NativeNetworkApi.DeletePacket(packet);
        NativeNetworkApi.DeleteKey(key);
    }
}
