using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // AddPacket
    internal static unsafe int pbx(long Destination, long From)
    {
        throw new NotImplementedException();
    }

    // EqualPacket
    internal static unsafe int pby(long Destination, long From)
    {
        throw new NotImplementedException();
    }

    // ComparePacket
    internal static unsafe int pbz(long Packet1, long Packet2)
    {
        throw new NotImplementedException();
    }

    // AddInt
    internal static unsafe int pah(long Packet, int Add)
    {
        throw new NotImplementedException();
    }

    // AddLong
    internal static unsafe int paj(long Packet, long Add)
    {
        throw new NotImplementedException();
    }

    // AddFloat
    internal static unsafe int pak(long Packet, float Add)
    {
        throw new NotImplementedException();
    }

    // AddDouble
    internal static unsafe int pao(long Packet, double Add)
    {
        throw new NotImplementedException();
    }

    // AddUnsignedShort
    internal static unsafe int par(long Packet, ushort Add)
    {
        throw new NotImplementedException();
    }

    // AddUnsignedInt
    internal static unsafe int pag(long Packet, UInt32 Add)
    {
        throw new NotImplementedException();
    }

    // GetClientFrom
    internal static unsafe ulong own(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetInt
    internal static unsafe int pay(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetLong
    internal static unsafe long pba(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetDouble
    internal static unsafe double pbf(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetUnsignedShort
    internal static unsafe ushort pbi(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetUnsignedInt
    internal static unsafe ulong pax(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetAge
    internal static unsafe ulong pbt(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetPacketRemainder
    internal static unsafe ulong paw(long Packet)
    {
        throw new NotImplementedException();
    }

    // ClearPacket
    internal static unsafe int pbw(long Packet)
    {
        throw new NotImplementedException();
    }

    // AddSizeT
    internal static unsafe int pas(long Packet, ulong Data)
    {
        throw new NotImplementedException();
    }

    // GetSizeT
    internal static unsafe ulong pbs(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetMemorySize
    internal static unsafe ulong pcd(long Packet)
    {
        throw new NotImplementedException();
    }

    // SetUsedSize
    internal static unsafe int pce(long Packet, ulong Size)
    {
        throw new NotImplementedException();
    }

    // GetCursor
    internal static unsafe ulong pch(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetOperation
    internal static unsafe ulong pbu(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetInstance
    internal static unsafe ulong pbv(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetUnsignedLong
    internal static unsafe ulong pbr(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetByte
    internal static unsafe SByte pbd(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetShort
    internal static unsafe Int16 pbh(long Packet)
    {
        throw new NotImplementedException();
    }

    // AddUnsignedLong
    internal static unsafe int pau(long Packet, ulong Add)
    {
        throw new NotImplementedException();
    }

    // AddByte
    internal static unsafe int pam(long Packet, SByte Add)
    {
        throw new NotImplementedException();
    }

    // AddShort
    internal static unsafe int paq(long Packet, Int16 Add)
    {
        throw new NotImplementedException();
    }

    // GetFloat
    internal static unsafe float pbb(long Packet)
    {
        throw new NotImplementedException();
    }

    // GetString
    internal static unsafe sbyte* pbn(long Packet, ulong Length, [MarshalAs(UnmanagedType.U1)] bool NullTerminated)
    {
        throw new NotImplementedException();
    }

    // GetString
    internal static unsafe void srr(sbyte* freeMe)
    {
        throw new NotImplementedException();
    }

    // Erase
    internal static unsafe int pci(long Packet, ulong StartPos, ulong Amount)
    {
        throw new NotImplementedException();
    }

    // Insert
    internal static unsafe int pcj(long Packet, ulong Amount)
    {
        throw new NotImplementedException();
    }

    // CreatePacketFromPacket
    internal static unsafe long pck(long FromPacket)
    {
        throw new NotImplementedException();
    }

    // ChangeMemorySize
    internal static unsafe int pcn(long Packet, ulong Size)
    {
        throw new NotImplementedException();
    }

    // GetStringSize
    internal static unsafe ulong pbj(long packet)
    {
        throw new NotImplementedException();
    }
}
