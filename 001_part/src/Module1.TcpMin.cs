using NativeStandard;

// The smallest client-vector members the server's client table needs (ResizeEntries from empty),
// until the containers issue lands its own; drop this file at that merge.
internal partial class Module1
{
    internal static unsafe NetServerClient** AllocateClientArray(uint count, int hint) => (NetServerClient**)calloc(count, 4u);

    internal static unsafe uint GetClientAllocatorMaxSize(ClientAllocator* allocator) => 1073741823u;

    internal static unsafe void DestroyClientRange(NetServerClient** _First, NetServerClient** _Last, ClientAllocator* allocator) { }

    // Grows an empty vector to _Newsize null slots.
    internal static unsafe void ResizeClientVector(ClientVector* vector, uint _Newsize)
    {
        if (*(int*)vector == 0 && ReserveClientVector(vector, _Newsize))
        {
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 8);
        }
    }
}
