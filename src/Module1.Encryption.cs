using System;
using System.Runtime.InteropServices;

// AES encryption of packets. EncryptOrDecryptAllBlocks, EncryptBlock, DecryptBlock, AddRoundKey
// and GaloisMultiply (Module1.cs) do the block work on a ThreadMessageItemEncrypt; this file makes
// the keys, the steps they call, and hands the items to the caller or to worker threads
// (Module1.EncryptionThreads.cs).
//
// EncryptKey (8 bytes): +0 number of rounds (10, 12 or 14), +4 the expanded round keys
// ((rounds + 1) * 16 bytes, column-major as AddRoundKey reads them).
// ThreadMessageItemEncrypt (92 bytes, a ThreadMessageItem of kind MessageKindEncrypt): +52 direction
// (1 encrypts), +56 data, +60 end limit in bytes, +64 key, +68 start block, +72 step in blocks, +76
// the 16-byte state.
// Packet: +40 the packet's last encryption operation (EncryptOperation below), 0 when none.
internal partial class Module1
{
    // Encrypt
    internal static unsafe int Encrypt(long Packet, long Key, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        Packet* packet = ToPacket(Packet);
        ReleaseEncryptOperation(packet);
        // Pads with zeros to a multiple of 16, growing the memory when the padded size passes it.
        uint used = PacketUsedSize(packet);
        uint padded = (used + 15u) & ~15u;
        if (padded > *(uint*)((nint)packet + 4))
        {
            ResizePacketMemory(packet, padded, true);
        }
        for (uint index = used; index < padded; index++)
        {
            PacketData(packet)[index] = 0;
        }
        *(uint*)((nint)packet + 8) = padded;
        StartEncryption(packet, ToEncryptKey(Key), 1, Block);
        return 0;
    }

    // Decrypt
    internal static unsafe int Decrypt(long Packet, long Key, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        Packet* packet = ToPacket(Packet);
        if ((PacketUsedSize(packet) & 15u) != 0u)
        {
            ReportNewError("Decrypt", "The used size is not a multiple of 16");
            return -1;
        }
        StartEncryption(packet, ToEncryptKey(Key), 0, Block);
        return 0;
    }

    // GetLastEncryptionOperationFinished
    internal static unsafe int GetLastEncryptionOperationFinished(long Packet)
    {
        int* operation = *(int**)((nint)(int)Packet + 40);
        for (int index = 1; operation != null && index <= operation[0]; index++)
        {
            if (IsFirstEventUnset((ThreadMessageItem*)operation[index]))
            {
                return 0;
            }
        }
        return 1;
    }

    // CreateKey256
    internal static unsafe long CreateKey256(long key1, long key2, long key3, long key4)
    {
        long* key = stackalloc long[] { key1, key2, key3, key4 };
        return (int)CreateEncryptKey((byte*)key, 8u);
    }

    // CreateKey192
    internal static unsafe long CreateKey192(long key1, long key2, long key3)
    {
        long* key = stackalloc long[] { key1, key2, key3 };
        return (int)CreateEncryptKey((byte*)key, 6u);
    }

    // CreateKey128
    internal static unsafe long CreateKey128(long key1, long key2)
    {
        // In memory the longs give key1's 8 bytes little-endian, then key2's: the key's bytes.
        long* key = stackalloc long[] { key1, key2 };
        return (int)CreateEncryptKey((byte*)key, 4u);
    }

    // DeleteKey
    internal static unsafe int DeleteKey(long Key)
    {
        DestroyEncryptKey(ToEncryptKey(Key), 1u);
        return 0;
    }

    // Runs the packet's blocks through EncryptOrDecryptAllBlocks: in the caller when block, otherwise on the
    // encryption workers, one item per worker, each taking every n-th block.
    internal static unsafe void StartEncryption(Packet* packet, EncryptKey* key, byte direction, bool block)
    {
        ReleaseEncryptOperation(packet);
        uint blocks = PacketUsedSize(packet) / 16u;
        if (block)
        {
            byte* item = stackalloc byte[92];
            SetEncryptItem((ThreadMessageItemEncrypt*)item, packet, key, direction, 0, 1);
            EncryptOrDecryptAllBlocks((ThreadMessageItemEncrypt*)item);
            return;
        }
        int workers = (int)Math.Min((uint)GetEncryptWorkerCount(), blocks);
        // EncryptOperation: +0 count of items, then the item pointers.
        int* operation = (int*)calloc((uint)workers + 1u, 4u);
        operation[0] = workers;
        for (int index = 0; index < workers; index++)
        {
            ThreadMessageItem* item = (ThreadMessageItem*)calloc(1u, 92u);
            *(int*)item = MessageKindEncrypt;
            SetEncryptItem((ThreadMessageItemEncrypt*)item, packet, key, direction, index, workers);
            operation[index + 1] = (int)item;
            PostThreadMessage(encryptWorkers[index], item);
        }
        *(int**)((nint)packet + 40) = operation;
    }

    internal static unsafe void SetEncryptItem(ThreadMessageItemEncrypt* item, Packet* packet, EncryptKey* key, byte direction, int start, int step)
    {
        *((byte*)item + 52) = direction;
        *(byte**)((byte*)item + 56) = PacketData(packet);
        *(int*)((byte*)item + 60) = (int)PacketUsedSize(packet);
        *(int*)((byte*)item + 64) = (int)key;
        *(int*)((byte*)item + 68) = start;
        *(int*)((byte*)item + 72) = step;
    }

    // Releases the packet's last encryption operation, once its workers are done with it.
    // DeletePacket calls this too.
    internal static unsafe void ReleaseEncryptOperation(Packet* packet)
    {
        int* operation = *(int**)((nint)packet + 40);
        if (operation != null)
        {
            for (int index = 1; index <= operation[0]; index++)
            {
                // The worker is done with the packet's data before it is freed or used again.
                WaitFirstEvent((ThreadMessageItem*)operation[index]);
                ReleaseMessageItem((ThreadMessageItem*)operation[index]);
            }
            delete(operation);
            *(int**)((nint)packet + 40) = null;
        }
    }

    // AES key expansion (FIPS-197 5.2): words = number of 32-bit words of the key (4, 6 or 8).
    internal static unsafe EncryptKey* CreateEncryptKey(byte* keyBytes, uint words)
    {
        uint rounds = words + 6u;
        EncryptKey* key = (EncryptKey*)calloc(1u, 8u);
        byte* roundKey = (byte*)calloc((rounds + 1u) * 16u, 1u);
        *(int*)key = (int)rounds;
        *(byte**)((nint)key + 4) = roundKey;
        memmove(roundKey, keyBytes, words * 4u);
        byte rcon = 1;
        for (uint word = words; word < (rounds + 1u) * 4u; word++)
        {
            byte* previous = roundKey + (word - 1u) * 4u;
            byte* temp = stackalloc byte[] { previous[0], previous[1], previous[2], previous[3] };
            if (word % words == 0u)
            {
                // RotWord, SubWord, then the round constant on the first byte.
                byte first = temp[0];
                temp[0] = (byte)(SubstitutionBox[temp[1]] ^ rcon);
                temp[1] = SubstitutionBox[temp[2]];
                temp[2] = SubstitutionBox[temp[3]];
                temp[3] = SubstitutionBox[first];
                rcon = GaloisMultiply(null, rcon, 2);
            }
            else if (words > 6u && word % words == 4u)
            {
                for (int index = 0; index < 4; index++)
                {
                    temp[index] = SubstitutionBox[temp[index]];
                }
            }
            for (uint index = 0u; index < 4u; index++)
            {
                roundKey[word * 4u + index] = (byte)(roundKey[(word - words) * 4u + index] ^ temp[index]);
            }
        }
        return key;
    }

    internal static unsafe void DestroyEncryptKeyMembers(EncryptKey* key)
    {
        delete(*(void**)((nint)key + 4));
        *(void**)((nint)key + 4) = null;
    }

    internal static unsafe byte GetNumRounds(int key)
    {
        return (byte)*(int*)key;
    }

    internal static unsafe byte* GetRoundKey(int key)
    {
        return *(byte**)(key + 4);
    }

    // The S-box (FIPS-197 5.1.1): the inverse in GF(2^8), then the affine transformation.
    internal static readonly byte[] SubstitutionBox = MakeSubstitutionBox(false);
    internal static readonly byte[] InverseSubstitutionBox = MakeSubstitutionBox(true);

    internal static unsafe byte[] MakeSubstitutionBox(bool inverse)
    {
        byte[] box = new byte[256];
        for (int value = 0; value < 256; value++)
        {
            int reciprocal = 0;
            for (int candidate = 1; candidate < 256 && value != 0 && reciprocal == 0; candidate++)
            {
                if (GaloisMultiply(null, (byte)value, (byte)candidate) == 1)
                {
                    reciprocal = candidate;
                }
            }
            int result = 0x63;
            for (int shift = 0; shift < 5; shift++)
            {
                result ^= ((reciprocal << shift) | (reciprocal >> (8 - shift))) & 0xFF;
            }
            if (inverse)
            {
                box[result] = (byte)value;
            }
            else
            {
                box[value] = (byte)result;
            }
        }
        return box;
    }

    internal static unsafe void SubstituteBytes(ThreadMessageItemEncrypt* item)
    {
        for (int index = 76; index < 92; index++)
        {
            *((byte*)item + index) = SubstitutionBox[*((byte*)item + index)];
        }
    }

    internal static unsafe void InverseSubstituteBytes(ThreadMessageItemEncrypt* item)
    {
        for (int index = 76; index < 92; index++)
        {
            *((byte*)item + index) = InverseSubstitutionBox[*((byte*)item + index)];
        }
    }

    // Row r of the row-major state turns r places left (right for the inverse).
    internal static unsafe void ShiftRows(ThreadMessageItemEncrypt* item, bool inverse)
    {
        byte* state = (byte*)item + 76;
        byte* row = stackalloc byte[4];
        for (int r = 1; r < 4; r++)
        {
            for (int c = 0; c < 4; c++)
            {
                row[c] = state[r * 4 + (inverse ? (c + 4 - r) % 4 : (c + r) % 4)];
            }
            memmove(state + r * 4, row, 4u);
        }
    }

    internal static unsafe void ShiftRows(ThreadMessageItemEncrypt* item)
    {
        ShiftRows(item, false);
    }

    internal static unsafe void InverseShiftRows(ThreadMessageItemEncrypt* item)
    {
        ShiftRows(item, true);
    }

    // Each column is multiplied by the circulant matrix whose first row is m0 m1 m2 m3.
    internal static unsafe void MixColumns(ThreadMessageItemEncrypt* item, byte m0, byte m1, byte m2, byte m3)
    {
        byte* state = (byte*)item + 76;
        byte* column = stackalloc byte[4];
        for (int c = 0; c < 4; c++)
        {
            for (int r = 0; r < 4; r++)
            {
                column[r] = state[r * 4 + c];
            }
            for (int r = 0; r < 4; r++)
            {
                state[r * 4 + c] = (byte)(GaloisMultiply(item, column[r], m0) ^ GaloisMultiply(item, column[(r + 1) % 4], m1)
                    ^ GaloisMultiply(item, column[(r + 2) % 4], m2) ^ GaloisMultiply(item, column[(r + 3) % 4], m3));
            }
        }
    }

    internal static unsafe void MixColumns(ThreadMessageItemEncrypt* item)
    {
        MixColumns(item, 2, 3, 1, 1);
    }

    internal static unsafe void InverseMixColumns(ThreadMessageItemEncrypt* item)
    {
        MixColumns(item, 14, 11, 13, 9);
    }
}
