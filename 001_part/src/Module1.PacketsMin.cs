using System;

// The smallest real versions of the four packet functions the profiles need (CreatePacket,
// DeletePacket, ComparePacket and AssignPacket), for the profiles branch's tests only. The packets
// subsystem writes the real ones in Module1.Packets.cs; this file is dropped at the merge.
// Packet (148 bytes): +0 data pointer, +4 memory size, +8 used size, +12 cursor.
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
        void* packet = (void*)(int)Packet;
        delete(*(void**)packet);
        delete(packet);
        return 0;
    }

    // ComparePacket
    internal static unsafe int pbz(long Packet1, long Packet2)
    {
        byte* packet1 = (byte*)(int)Packet1;
        byte* packet2 = (byte*)(int)Packet2;
        uint used = *(uint*)(packet1 + 8);
        if (used != *(uint*)(packet2 + 8))
        {
            return 0;
        }
        for (uint index = 0; index < used; index++)
        {
            if ((*(byte**)packet1)[index] != (*(byte**)packet2)[index])
            {
                return 0;
            }
        }
        return 1;
    }

    internal static unsafe void AssignPacket(Packet* arg0, Packet* arg1)
    {
        uint size = *(uint*)((nint)arg1 + 4);
        byte* data = (byte*)calloc(size, 1u);
        memmove(data, *(void**)arg1, *(uint*)((nint)arg1 + 8));
        delete(*(void**)arg0);
        *(byte**)arg0 = data;
        *(uint*)((nint)arg0 + 4) = size;
        *(uint*)((nint)arg0 + 8) = *(uint*)((nint)arg1 + 8);
        *(uint*)((nint)arg0 + 12) = *(uint*)((nint)arg1 + 12);
    }
}
