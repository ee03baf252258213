using System;
using System.Runtime.InteropServices;

// Packets. A Packet is 148 bytes of native memory, zero-filled when made, so a packet embedded in
// another object (UpnpNatPortMapAction at 8, 164, 312, 464) works as it is: an empty packet with no
// memory. Its handle is its address. Layout (values little-endian, sizes 4 bytes):
//   +0  data pointer (calloc'd, null while the memory size is 0)
//   +4  memory size (bytes allocated at +0)
//   +8  used size (bytes of data)
//   +12 cursor (read and write position, never past the used size)
//   +16 client-from (client ID, set by receives)
//   +20 instance (instance ID, set by receives)
//   +24 operation (operation ID, set by receives)
//   +28 age time stamp (clock() in ms when a receive filled it)
//   +32 .. +39 unused
//   +40 last encryption operation (the Encryption subsystem's slot; 0 when none)
//   +44 .. +147 unused
// AssignPacket copies +0 to +31 (the data into memory of its own); +32 on stays the packet's own.
internal partial class Module1
{
    // GetString's buffer: the last one GetString made on this thread (ReplaceStoredBuffer frees the one
    // before), so that GetString on two threads does not free the other's buffer.
    [ThreadStatic]
    internal static unsafe sbyte* storedBuffer;

    internal static unsafe Packet* ToPacket(long intPtr)
    {
        return (Packet*)(int)intPtr;
    }

    // Helpers for other subsystems: the data and its used size.
    internal static unsafe byte* PacketData(Packet* packet)
    {
        return *(byte**)packet;
    }

    internal static unsafe uint PacketUsedSize(Packet* packet)
    {
        return *(uint*)((nint)packet + 8);
    }

    // Gives the packet memory of size bytes; keep keeps the data that fits (the used size and the
    // cursor are cut to it), otherwise the packet is empty.
    internal static unsafe void ResizePacketMemory(Packet* packet, uint size, [MarshalAs(UnmanagedType.U1)] bool keep)
    {
        byte* data = size == 0u ? null : (byte*)calloc(size, 1u);
        uint used = keep ? Math.Min(*(uint*)((nint)packet + 8), size) : 0u;
        if (used != 0u)
        {
            memmove(data, *(void**)packet, used);
        }
        free(*(void**)packet);
        *(byte**)packet = data;
        *(uint*)((nint)packet + 4) = size;
        *(uint*)((nint)packet + 8) = used;
        *(uint*)((nint)packet + 12) = Math.Min(*(uint*)((nint)packet + 12), used);
    }

    // For receives: the packet's data becomes length bytes from data (memory grows when needed),
    // the cursor goes to the start.
    internal static unsafe void SetPacketData(Packet* packet, byte* data, uint length)
    {
        if (*(uint*)((nint)packet + 4) < length)
        {
            ResizePacketMemory(packet, length, false);
        }
        if (length != 0u)
        {
            memmove(*(void**)packet, data, length);
        }
        *(uint*)((nint)packet + 8) = length;
        *(uint*)((nint)packet + 12) = 0u;
    }

    // For receives: target becomes a copy of a received packet's data (memory grows when needed)
    // and of where it came from, with the cursor at the start.
    internal static unsafe void SetPacketFromReceived(Packet* target, Packet* received)
    {
        SetPacketData(target, PacketData(received), PacketUsedSize(received));
        memmove((void*)((nint)target + 16), (void*)((nint)received + 16), 16u);
    }

    // For receives: where the data came from; stamps the age.
    internal static unsafe void SetPacketSource(Packet* packet, uint clientFrom, uint instance, uint operation)
    {
        *(uint*)((nint)packet + 16) = clientFrom;
        *(uint*)((nint)packet + 20) = instance;
        *(uint*)((nint)packet + 24) = operation;
        *(int*)((nint)packet + 28) = clock();
    }

    // Frees the packet's memory (not the packet): for packets embedded in other objects.
    internal static unsafe void ReleasePacketData(Packet* packet)
    {
        ResizePacketMemory(packet, 0u, false);
    }

    // Makes target a copy of source: the data in memory of the same size, the sizes, the cursor
    // and where it came from.
    internal static unsafe void AssignPacket(Packet* target, Packet* source)
    {
        if (target == source)
        {
            return;
        }
        ResizePacketMemory(target, *(uint*)((nint)source + 4), false);
        memmove(*(void**)target, *(void**)source, *(uint*)((nint)source + 8));
        memmove((void*)((nint)target + 8), (void*)((nint)source + 8), 24u);
    }

    // Writes count bytes at the cursor and moves it on; the used size follows the cursor.
    internal static unsafe int WritePacket(Packet* packet, void* bytes, uint count, string command)
    {
        uint cursor = *(uint*)((nint)packet + 12);
        if ((ulong)cursor + count > *(uint*)((nint)packet + 4))
        {
            ReportNewError(command, "Writing past the memory size");
            return -1;
        }
        memmove(*(byte**)packet + cursor, bytes, count);
        cursor += count;
        *(uint*)((nint)packet + 12) = cursor;
        if (cursor > *(uint*)((nint)packet + 8))
        {
            *(uint*)((nint)packet + 8) = cursor;
        }
        return 0;
    }

    // Reads count bytes at the cursor and moves it on; false (reported) past the used size.
    internal static unsafe bool ReadPacket(Packet* packet, void* bytes, uint count, string command)
    {
        uint cursor = *(uint*)((nint)packet + 12);
        if ((ulong)cursor + count > *(uint*)((nint)packet + 8))
        {
            ReportNewError(command, "Reading past the used size");
            return false;
        }
        memmove(bytes, *(byte**)packet + cursor, count);
        *(uint*)((nint)packet + 12) = cursor + count;
        return true;
    }

    // GetString's buffer: length characters at the cursor and a NUL; when nullTerminated the
    // packet's NUL after them is consumed too. Null on error.
    internal static unsafe sbyte* CreateStoredBuffer(int packet, uint length, [MarshalAs(UnmanagedType.U1)] bool nullTerminated)
    {
        Packet* self = (Packet*)packet;
        if ((ulong)*(uint*)((nint)self + 12) + length + (nullTerminated ? 1u : 0u) > *(uint*)((nint)self + 8))
        {
            ReportNewError("GetString", "Reading past the used size");
            return null;
        }
        sbyte* buffer = (sbyte*)calloc(length + 1u, 1u);
        ReadPacket(self, buffer, length, "GetString");
        *(uint*)((nint)self + 12) += nullTerminated ? 1u : 0u;
        return buffer;
    }

    // AddPacket
    internal static unsafe int AddPacket(long Destination, long From)
    {
        Packet* from = ToPacket(From);
        return WritePacket(ToPacket(Destination), *(void**)from, *(uint*)((nint)from + 8), "AddPacket");
    }

    // EqualPacket
    internal static unsafe int EqualPacket(long Destination, long From)
    {
        AssignPacket(ToPacket(Destination), ToPacket(From));
        return 0;
    }

    // ComparePacket
    internal static unsafe int ComparePacket(long Packet1, long Packet2)
    {
        Packet* first = ToPacket(Packet1);
        Packet* second = ToPacket(Packet2);
        uint used = *(uint*)((nint)first + 8);
        if (used != *(uint*)((nint)second + 8))
        {
            return 0;
        }
        for (uint index = 0u; index < used; index++)
        {
            if ((*(byte**)first)[index] != (*(byte**)second)[index])
            {
                return 0;
            }
        }
        return 1;
    }

    // AddInt
    internal static unsafe int AddInt(long Packet, int Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 4u, "AddInt");
    }

    // AddLong
    internal static unsafe int AddLong(long Packet, long Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 8u, "AddLong");
    }

    // AddFloat
    internal static unsafe int AddFloat(long Packet, float Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 4u, "AddFloat");
    }

    // AddUnsignedByte
    internal static unsafe int AddUnsignedByte(long Packet, byte Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 1u, "AddUnsignedByte");
    }

    // AddDouble
    internal static unsafe int AddDouble(long Packet, double Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 8u, "AddDouble");
    }

    // AddUnsignedShort
    internal static unsafe int AddUnsignedShort(long Packet, ushort Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 2u, "AddUnsignedShort");
    }

    // AddUnsignedInt
    internal static unsafe int AddUnsignedInt(long Packet, UInt32 Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 4u, "AddUnsignedInt");
    }

    // GetClientFrom
    internal static unsafe ulong GetClientFrom(long Packet)
    {
        return *(uint*)((nint)ToPacket(Packet) + 16);
    }

    // GetInt
    internal static unsafe int GetInt(long Packet)
    {
        int value = 0;
        ReadPacket(ToPacket(Packet), &value, 4u, "GetInt");
        return value;
    }

    // GetLong
    internal static unsafe long GetLong(long Packet)
    {
        long value = 0;
        ReadPacket(ToPacket(Packet), &value, 8u, "GetLong");
        return value;
    }

    // GetUnsignedByte
    internal static unsafe byte GetUnsignedByte(long Packet)
    {
        byte value = 0;
        ReadPacket(ToPacket(Packet), &value, 1u, "GetUnsignedByte");
        return value;
    }

    // GetDouble
    internal static unsafe double GetDouble(long Packet)
    {
        double value = 0;
        ReadPacket(ToPacket(Packet), &value, 8u, "GetDouble");
        return value;
    }

    // GetUnsignedShort
    internal static unsafe ushort GetUnsignedShort(long Packet)
    {
        ushort value = 0;
        ReadPacket(ToPacket(Packet), &value, 2u, "GetUnsignedShort");
        return value;
    }

    // GetUnsignedInt
    internal static unsafe ulong GetUnsignedInt(long Packet)
    {
        uint value = 0u;
        ReadPacket(ToPacket(Packet), &value, 4u, "GetUnsignedInt");
        return value;
    }

    // GetAge
    internal static unsafe ulong GetAge(long Packet)
    {
        return (uint)(clock() - *(int*)((nint)ToPacket(Packet) + 28));
    }

    // GetPacketRemainder
    internal static unsafe ulong GetPacketRemainder(long Packet)
    {
        Packet* packet = ToPacket(Packet);
        return *(uint*)((nint)packet + 8) - *(uint*)((nint)packet + 12);
    }

    // ClearPacket
    internal static unsafe int ClearPacket(long Packet)
    {
        *(uint*)((nint)ToPacket(Packet) + 8) = 0u;
        *(uint*)((nint)ToPacket(Packet) + 12) = 0u;
        return 0;
    }

    // AddSizeT
    internal static unsafe int AddSizeT(long Packet, ulong Data)
    {
        uint value = (uint)Data;
        return WritePacket(ToPacket(Packet), &value, 4u, "AddSizeT");
    }

    // GetSizeT
    internal static unsafe ulong GetSizeT(long Packet)
    {
        uint value = 0u;
        ReadPacket(ToPacket(Packet), &value, 4u, "GetSizeT");
        return value;
    }

    // CreatePacket
    internal static unsafe long CreatePacket()
    {
        return (int)calloc(1u, 148u);
    }

    // DeletePacket
    internal static unsafe int DeletePacket(long Packet)
    {
        Packet* packet = ToPacket(Packet);
        ReleaseEncryptOperation(packet);
        ReleasePacketData(packet);
        delete(packet);
        return 0;
    }

    // SetMemorySize
    internal static unsafe int SetMemorySize(long Packet, ulong Size)
    {
        ResizePacketMemory(ToPacket(Packet), (uint)Size, false);
        return 0;
    }

    // GetMemorySize
    internal static unsafe ulong GetMemorySize(long Packet)
    {
        return *(uint*)((nint)ToPacket(Packet) + 4);
    }

    // SetUsedSize
    internal static unsafe int SetUsedSize(long Packet, ulong Size)
    {
        Packet* packet = ToPacket(Packet);
        if (Size > *(uint*)((nint)packet + 4))
        {
            ReportNewError("SetUsedSize", "Used size past the memory size");
            return -1;
        }
        *(uint*)((nint)packet + 8) = (uint)Size;
        *(uint*)((nint)packet + 12) = Math.Min(*(uint*)((nint)packet + 12), (uint)Size);
        return 0;
    }

    // GetUsedSize
    internal static unsafe ulong GetUsedSize(long Packet)
    {
        return PacketUsedSize(ToPacket(Packet));
    }

    // SetCursor
    internal static unsafe int SetCursor(long Packet, ulong Position)
    {
        Packet* packet = ToPacket(Packet);
        if (Position > *(uint*)((nint)packet + 8))
        {
            ReportNewError("SetCursor", "Cursor past the used size");
            return -1;
        }
        *(uint*)((nint)packet + 12) = (uint)Position;
        return 0;
    }

    // GetCursor
    internal static unsafe ulong GetCursor(long Packet)
    {
        return *(uint*)((nint)ToPacket(Packet) + 12);
    }

    // GetOperation
    internal static unsafe ulong GetOperation(long Packet)
    {
        return *(uint*)((nint)ToPacket(Packet) + 24);
    }

    // GetInstance
    internal static unsafe ulong GetInstance(long Packet)
    {
        return *(uint*)((nint)ToPacket(Packet) + 20);
    }

    // GetUnsignedLong
    internal static unsafe ulong GetUnsignedLong(long Packet)
    {
        ulong value = 0uL;
        ReadPacket(ToPacket(Packet), &value, 8u, "GetUnsignedLong");
        return value;
    }

    // GetByte
    internal static unsafe SByte GetByte(long Packet)
    {
        sbyte value = 0;
        ReadPacket(ToPacket(Packet), &value, 1u, "GetByte");
        return value;
    }

    // GetShort
    internal static unsafe Int16 GetShort(long Packet)
    {
        short value = 0;
        ReadPacket(ToPacket(Packet), &value, 2u, "GetShort");
        return value;
    }

    // AddUnsignedLong
    internal static unsafe int AddUnsignedLong(long Packet, ulong Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 8u, "AddUnsignedLong");
    }

    // AddByte
    internal static unsafe int AddByte(long Packet, SByte Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 1u, "AddByte");
    }

    // AddShort
    internal static unsafe int AddShort(long Packet, Int16 Add)
    {
        return WritePacket(ToPacket(Packet), &Add, 2u, "AddShort");
    }

    // GetFloat
    internal static unsafe float GetFloat(long Packet)
    {
        float value = 0f;
        ReadPacket(ToPacket(Packet), &value, 4u, "GetFloat");
        return value;
    }

    // GetString
    internal static unsafe sbyte* GetString(long Packet, ulong Length, [MarshalAs(UnmanagedType.U1)] bool NullTerminated)
    {
        return ReplaceStoredBuffer((int)Packet, (uint)Length, NullTerminated);
    }

    // GetString: frees a string buffer; when it is storedBuffer, ReplaceStoredBuffer must not free
    // it again.
    internal static unsafe void delete_IdxString(sbyte* freeMe)
    {
        if (freeMe == storedBuffer)
        {
            storedBuffer = null;
        }
        FreeMemory(freeMe);
    }

    // Erase
    internal static unsafe int Erase(long Packet, ulong StartPos, ulong Amount)
    {
        Packet* packet = ToPacket(Packet);
        uint used = *(uint*)((nint)packet + 8);
        if (StartPos + Amount > used)
        {
            ReportNewError("Erase", "Erasing past the used size");
            return -1;
        }
        uint start = (uint)StartPos;
        uint amount = (uint)Amount;
        byte* data = *(byte**)packet;
        memmove(data + start, data + start + amount, used - start - amount);
        *(uint*)((nint)packet + 8) = used - amount;
        uint cursor = *(uint*)((nint)packet + 12);
        // A cursor behind the erased bytes moves with its data; one inside them goes to their start.
        *(uint*)((nint)packet + 12) = cursor >= start + amount ? cursor - amount : Math.Min(cursor, start);
        return 0;
    }

    // Insert
    internal static unsafe int Insert(long Packet, ulong Amount)
    {
        Packet* packet = ToPacket(Packet);
        uint used = *(uint*)((nint)packet + 8);
        if (used + Amount > *(uint*)((nint)packet + 4))
        {
            ReportNewError("Insert", "Inserting past the memory size");
            return -1;
        }
        uint amount = (uint)Amount;
        byte* at = *(byte**)packet + *(uint*)((nint)packet + 12);
        memmove(at + amount, at, used - *(uint*)((nint)packet + 12));
        for (uint index = 0u; index < amount; index++)
        {
            at[index] = 0;
        }
        *(uint*)((nint)packet + 8) = used + amount;
        return 0;
    }

    // CreatePacketFromPacket
    internal static unsafe long CreatePacketFromPacket(long FromPacket)
    {
        Packet* packet = (Packet*)calloc(1u, 148u);
        AssignPacket(packet, ToPacket(FromPacket));
        return (int)packet;
    }

    // ChangeMemorySize
    internal static unsafe int ChangeMemorySize(long Packet, ulong Size)
    {
        ResizePacketMemory(ToPacket(Packet), (uint)Size, true);
        return 0;
    }

    // GetStringSize
    internal static unsafe ulong GetStringSize(long packet)
    {
        Packet* self = ToPacket(packet);
        uint cursor = *(uint*)((nint)self + 12);
        uint end = cursor;
        while (end < *(uint*)((nint)self + 8) && (*(byte**)self)[end] != 0)
        {
            end++;
        }
        return end - cursor;
    }
}
