// The smallest packet calls the encryption tests need, until the packets subsystem is merged
// (then this file goes). Packet (148 bytes): +0 data, +4 memory size, +8 used size, +12 cursor,
// +40 last encryption operation.
internal partial class Module1
{
    // CreatePacket
    internal static unsafe long pca()
    {
        return (int)calloc(1u, 148u);
    }

    // DeletePacket
    internal static unsafe int pcb(long Packet)
    {
        ReleaseEncryptOperation((Packet*)(int)Packet);
        delete(*GetPacketData((Packet*)(int)Packet));
        delete((void*)(int)Packet);
        return 0;
    }

    // SetMemorySize
    internal static unsafe int pcc(long Packet, ulong Size)
    {
        Packet* packet = (Packet*)(int)Packet;
        delete(*GetPacketData(packet));
        *GetPacketData(packet) = (byte*)calloc((uint)Size, 1u);
        *GetPacketSize(packet, 4) = (uint)Size;
        *GetPacketSize(packet, 8) = 0u;
        *GetPacketSize(packet, 12) = 0u;
        return 0;
    }

    // AddUnsignedByte
    internal static unsafe int pal(long Packet, byte Add)
    {
        Packet* packet = (Packet*)(int)Packet;
        uint cursor = *GetPacketSize(packet, 12);
        if (cursor >= *GetPacketSize(packet, 4))
        {
            ReportNewError("AddUnsignedByte", "Writing past the memory size");
            return -1;
        }
        (*GetPacketData(packet))[cursor] = Add;
        *GetPacketSize(packet, 12) = cursor + 1u;
        if (cursor + 1u > *GetPacketSize(packet, 8))
        {
            *GetPacketSize(packet, 8) = cursor + 1u;
        }
        return 0;
    }

    // GetUnsignedByte
    internal static unsafe byte pbc(long Packet)
    {
        Packet* packet = (Packet*)(int)Packet;
        uint cursor = *GetPacketSize(packet, 12);
        if (cursor >= *GetPacketSize(packet, 8))
        {
            ReportNewError("GetUnsignedByte", "Reading past the used size");
            return 0;
        }
        *GetPacketSize(packet, 12) = cursor + 1u;
        return (*GetPacketData(packet))[cursor];
    }

    // GetUsedSize
    internal static unsafe ulong pcf(long Packet)
    {
        return *GetPacketSize((Packet*)(int)Packet, 8);
    }

    // SetCursor
    internal static unsafe int pcg(long Packet, ulong Position)
    {
        *GetPacketSize((Packet*)(int)Packet, 12) = (uint)Position;
        return 0;
    }
}
