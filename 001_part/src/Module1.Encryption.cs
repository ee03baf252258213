using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // Encrypt
    internal static unsafe int pbk(long Packet, long Key, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        throw new NotImplementedException();
    }

    // Decrypt
    internal static unsafe int pbl(long Packet, long Key, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        throw new NotImplementedException();
    }

    // GetLastEncryptionOperationFinished
    internal static unsafe int pbm(long Packet)
    {
        throw new NotImplementedException();
    }

    // CreateKey256
    internal static unsafe long pdb(long key1, long key2, long key3, long key4)
    {
        throw new NotImplementedException();
    }

    // CreateKey192
    internal static unsafe long pdc(long key1, long key2, long key3)
    {
        throw new NotImplementedException();
    }

    // CreateKey128
    internal static unsafe long pdd(long key1, long key2)
    {
        throw new NotImplementedException();
    }

    // DeleteKey
    internal static unsafe int pdh(long Key)
    {
        throw new NotImplementedException();
    }
}
