using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // Start
    internal static unsafe int ovx(ulong Number_of_instances, ulong Number_of_threads)
    {
        throw new NotImplementedException();
    }

    // GetLogicalCPU
    internal static unsafe ulong pdj()
    {
        throw new NotImplementedException();
    }

    // Finish
    internal static unsafe int ovy(ulong Instance)
    {
        throw new NotImplementedException();
    }

    // GetLocalInterface
    internal static unsafe sbyte* rmk(sbyte* stringIndex)
    {
        throw new NotImplementedException();
    }

    // GetLocalInterface
    internal static unsafe sbyte* oyw(ulong Number)
    {
        throw new NotImplementedException();
    }
}
