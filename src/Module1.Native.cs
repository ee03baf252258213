using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;

// The native foundation: memory and the C runtime, critical sections and events. Objects live in
// native memory; the managed parts that a lock or an event needs (a monitor, a wait handle) are
// kept by GCHandle in the object's own bytes.
internal partial class Module1
{
    [DllImport("msvcrt", EntryPoint = "calloc")]
    private static extern unsafe void* crt_calloc(UIntPtr count, UIntPtr size);

    [DllImport("msvcrt", EntryPoint = "free")]
    private static extern unsafe void crt_free(void* memblock);

    [DllImport("msvcrt", EntryPoint = "memmove")]
    private static extern unsafe void* crt_memmove(void* dest, void* src, UIntPtr count);

    [DllImport("msvcrt", EntryPoint = "strlen")]
    private static extern unsafe UIntPtr crt_strlen(sbyte* str);

    [DllImport("msvcrt", EntryPoint = "strchr")]
    private static extern unsafe sbyte* crt_strchr(sbyte* str, int ch);

    [DllImport("msvcrt", EntryPoint = "inet_addr")]
    private static extern unsafe uint crt_inet_addr(sbyte* cp);

    internal static unsafe void* calloc(uint count, uint size)
    {
        return crt_calloc((UIntPtr)count, (UIntPtr)size);
    }

    internal static unsafe void free(void* memblock)
    {
        crt_free(memblock);
    }

    internal static unsafe void delete(void* pointer)
    {
        crt_free(pointer);
    }

    internal static unsafe void FreeMemory(void* memory)
    {
        crt_free(memory);
    }

    internal static unsafe void* memmove(void* dest, void* src, uint count)
    {
        return crt_memmove(dest, src, (UIntPtr)count);
    }

    internal static unsafe uint strlen(sbyte* str)
    {
        return (uint)crt_strlen(str);
    }

    // strcpy_s copies the string and its NUL when it fits in the destination; otherwise the
    // destination becomes the empty string.
    internal static unsafe void strcpy_s(sbyte* dest, uint size, sbyte* src)
    {
        uint length = strlen(src);
        if (length + 1u > size)
        {
            if (size > 0u)
            {
                *dest = 0;
            }
            return;
        }
        memmove(dest, src, length + 1u);
    }

    internal static unsafe void RtlSecureZeroMemory(void* destination, uint length)
    {
        byte* bytes = (byte*)destination;
        for (uint index = 0u; index < length; index++)
        {
            Volatile.Write(ref bytes[index], 0);
        }
    }

    internal static unsafe uint inet_addr(sbyte* cp)
    {
        return crt_inet_addr(cp);
    }

    internal static ushort htons(ushort hostshort)
    {
        return (ushort)IPAddress.HostToNetworkOrder((short)hostshort);
    }

    internal static ushort ntohs(ushort netshort)
    {
        return (ushort)IPAddress.NetworkToHostOrder((short)netshort);
    }

    // Milliseconds of wall time: the code measures time-outs with differences of clock().
    internal static int clock()
    {
        return Environment.TickCount;
    }

    internal static void Sleep(uint milliseconds)
    {
        Thread.Sleep((int)milliseconds);
    }

    // Keeps a managed object alive for native memory: the slot holds the GCHandle, 0 when none.
    // The object is made on first use, so a zero-filled object works without a constructor.
    internal static unsafe object GetSlotObject(int* slot, Func<object> make)
    {
        int handle = Volatile.Read(ref *slot);
        if (handle == 0)
        {
            GCHandle created = GCHandle.Alloc(make());
            handle = Interlocked.CompareExchange(ref *slot, (int)GCHandle.ToIntPtr(created), 0);
            if (handle == 0)
            {
                handle = (int)GCHandle.ToIntPtr(created);
            }
            else
            {
                created.Free();
            }
        }
        return GCHandle.FromIntPtr((IntPtr)handle).Target;
    }

    internal static unsafe void FreeSlotObject(int* slot)
    {
        int handle = Interlocked.Exchange(ref *slot, 0);
        if (handle != 0)
        {
            GCHandle.FromIntPtr((IntPtr)handle).Free();
        }
    }

    // A CriticalSection is 24 bytes; +0 holds the monitor. One thread may enter it again.
    internal static unsafe void InitializeSection(CriticalSection* section)
    {
        GetSlotObject((int*)section, () => new object());
    }

    internal static unsafe void ReleaseSection(CriticalSection* section)
    {
        FreeSlotObject((int*)section);
    }

    internal static unsafe void LockSection(CriticalSection* section)
    {
        Monitor.Enter(GetSlotObject((int*)section, () => new object()));
    }

    internal static unsafe void UnlockSection(CriticalSection* section)
    {
        Monitor.Exit(GetSlotObject((int*)section, () => new object()));
    }

    // A ConcurrencyEvent: +4 holds the wait handle (a manual-reset event), +8 the state byte.
    internal static unsafe ManualResetEvent GetEventObject(ConcurrencyEvent* ev)
    {
        return (ManualResetEvent)GetSlotObject((int*)((nint)ev + 4), () => new ManualResetEvent(false));
    }

    internal static unsafe void SetEventState(ConcurrencyEvent* ev, [MarshalAs(UnmanagedType.U1)] bool state)
    {
        ManualResetEvent handle = GetEventObject(ev);
        *(byte*)((nint)ev + 8) = state ? (byte)1 : (byte)0;
        if (state)
        {
            handle.Set();
        }
        else
        {
            handle.Reset();
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEventSet(ConcurrencyEvent* ev)
    {
        return Volatile.Read(ref *(byte*)((nint)ev + 8)) != 0;
    }

    // Waits until the event is set; answers true when the time-out passed first.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WaitForEvent(ConcurrencyEvent* ev, uint timeout)
    {
        return !GetEventObject(ev).WaitOne(timeout == uint.MaxValue ? Timeout.Infinite : (int)Math.Min(timeout, int.MaxValue));
    }

    internal static unsafe void WaitForEvent(ConcurrencyEvent* ev)
    {
        GetEventObject(ev).WaitOne();
    }

    // The iterators and containers are the release form of the standard library's: they keep no
    // list of their iterators, so adopting and orphaning record nothing.
    internal static unsafe void AdoptContainer(NativeStandard._Iterator_base0* iterator, void* container)
    {
    }

    internal static unsafe void OrphanIterator(NativeStandard._Iterator_base12* iterator)
    {
    }

    internal static unsafe void OrphanAllIterators(NativeStandard._Container_base0* container)
    {
    }

    internal static unsafe NativeStandard.HandleIterator* AdvanceIterator(NativeStandard.HandleIterator* iterator, int _Off)
    {
        *(int**)iterator += _Off;
        return iterator;
    }
}
