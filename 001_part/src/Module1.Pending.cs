using System;
using System.Runtime.InteropServices;

// Members of the native layer that the given code calls and no issue has written yet. Each
// subsystem's issue moves its members out of this file and writes them for real.

internal partial class Module1
{
    internal static unsafe sbyte* storedBuffer;

    internal static unsafe NetServerClient** AddressOfClient(NetServerClient** value)
    {
        throw new NotImplementedException();
    }

    internal static unsafe DxElement** AddressOfHandle(DxElement** value)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetInstanceClient** AddressOfHandle(NetInstanceClient** value)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThreadMessageItem** AddressOfItem(ThreadMessageItem** value)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThreadSingleMessageKeepLast** AddressOfKeepLast(ThreadSingleMessageKeepLast** value)
    {
        throw new NotImplementedException();
    }

    internal static unsafe DxElement** AllocateDxPointerBlock(uint arg0, void* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int* AllocateIntArray(uint arg0, int arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThreadMessageItem** AllocateItemPointerBlock(uint arg0, void* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThreadSingleMessageKeepLast** AllocateKeepLastPointerBlock(uint arg0, void* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe UpnpNatPortMapAction** AllocatePointerArray(uint arg0, int arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint* AllocateUints(uint arg0, void* arg1)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsEqual(NativeStandard.HandleIterator* arg0, NativeStandard.HandleIterator* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void AssignTcpBaseInstance(NetInstanceTCP* arg0, NetInstanceTCP* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void AssignUdpInstance(NetInstanceUDP* arg0, NetInstanceUDP* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint CalculateHandleGrowCapacity(NativeStandard.HandleVector* vector, uint _Count)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructClient(NativeStandard.ClientAllocator* arg0, NetServerClient** arg1, NetServerClient** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructClientAt(NativeStandard.ClientAllocator* arg0, NetServerClient** arg1, NetServerClient** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructCopyElement(NativeStandard.VectorAllocator2* arg0, UpnpNatPortMapAction** arg1, UpnpNatPortMapAction** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructDxIterator(NativeStandard.DxIterator* arg0, DxElement** arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructDxIteratorWrapper(NativeStandard.DxIteratorWrapper* arg0, DxElement** arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructDxPointer(NativeStandard.DxAllocator* arg0, DxElement** arg1, DxElement** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructHandle(NativeStandard.DxAllocator* arg0, DxElement** arg1, DxElement** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructHandle(NativeStandard.HandleAllocator* arg0, NetInstanceClient** arg1, NetInstanceClient** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructHandleAt(NativeStandard.HandleAllocator* arg0, NetInstanceClient** arg1, NetInstanceClient** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructHandleFromElement(NativeStandard.DxAllocator* arg0, DxElement** arg1, DxElement** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructItem(NativeStandard.ItemPointerAllocator* arg0, ThreadMessageItem** arg1, ThreadMessageItem** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructItemFromElement(NativeStandard.ItemPointerAllocator* arg0, ThreadMessageItem** arg1, ThreadMessageItem** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructItemPointer(NativeStandard.ItemPointerAllocator* arg0, ThreadMessageItem** arg1, ThreadMessageItem** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructKeepLast(NativeStandard.KeepLastAllocator* arg0, ThreadSingleMessageKeepLast** arg1, ThreadSingleMessageKeepLast** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructKeepLastFromElement(NativeStandard.KeepLastAllocator* arg0, ThreadSingleMessageKeepLast** arg1, ThreadSingleMessageKeepLast** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructKeepLastPointer(NativeStandard.KeepLastAllocator* arg0, ThreadSingleMessageKeepLast** arg1, ThreadSingleMessageKeepLast** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructMessageItemCursor(NativeStandard.MessageItemCursor* arg0, ThreadMessageItem** arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructMessageItemIterator(NativeStandard.MessageItemIterator* arg0, ThreadMessageItem** arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructPointerAt(UpnpNatPortMapAction** arg0, UpnpNatPortMapAction** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ConstructUintIterator(NativeStandard.UintIteratorWrapper* arg0, uint* arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetServerClient** CopyClientRange(NetServerClient** _First, NetServerClient** _Last, NetServerClient** _Dest)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void CopyCountedLock(CountedLock* arg0, CountedLock* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe sbyte* CreateStoredBuffer(int packet, uint length, [MarshalAs(UnmanagedType.U1)] bool nullTerminated)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void DeallocateHandleBlock(NativeStandard.HandleAllocator* arg0, NetInstanceClient** arg1, uint arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void DeallocateHandleRange(NativeStandard.HandleVector* arg0, NetInstanceClient** arg1, NetInstanceClient** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void DeallocateItems(NativeStandard.ItemPointerAllocator* arg0, ThreadMessageItem** arg1, uint arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void DestroyEncryptKeyMembers(EncryptKey* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void DestroyItemRange(NativeStandard.MessageItemVector* arg0, ThreadMessageItem** arg1, ThreadMessageItem** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void DestroyUintRange(uint* arg0, uint* arg1, NativeStandard.UintAllocator* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void DisconnectMode(NetModeTcp* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void EraseClientVector(NativeStandard.ClientVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void FillDxPointersCore(DxElement** arg0, uint arg1, DxElement** arg2, NativeStandard.DxAllocator* arg3, DxElement** arg4, NativeStandard._Scalar_ptr_iterator_tag arg5)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void FillItemPointersCore(ThreadMessageItem** arg0, uint arg1, ThreadMessageItem** arg2, NativeStandard.ItemPointerAllocator* arg3, ThreadMessageItem** arg4, NativeStandard._Scalar_ptr_iterator_tag arg5)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void FillKeepLastPointersCore(ThreadSingleMessageKeepLast** arg0, uint arg1, ThreadSingleMessageKeepLast** arg2, NativeStandard.KeepLastAllocator* arg3, ThreadSingleMessageKeepLast** arg4, NativeStandard._Scalar_ptr_iterator_tag arg5)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void FlushThreadMessages(ThreadSingleMessage* arg0, [MarshalAs(UnmanagedType.U1)] bool arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetAllocatorMaxSize(NativeStandard.PointerAllocator* allocator)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetAllocatorMaxSize(NativeStandard.UintAllocator* allocator)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint** GetEventNodeBack(NativeStandard.EventNodeBase* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint** GetEventNodeFront(NativeStandard.EventNodeBase* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint** GetEventNodeFrontAlt(NativeStandard.EventNodeBase* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetHandleAllocatorCapacity(NativeStandard.HandleVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetHandleVectorCapacity(NativeStandard.HandleVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetItemsCapacity(NativeStandard.MessageItemVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetItemsGrowth(NativeStandard.MessageItemVector* items, uint _Count)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetItemsMaxSize(NativeStandard.MessageItemVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe int GetMessageA(tagMSG* arg0, HWND__* arg1, uint arg2, uint arg3)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetModeIncomingCount(NetModeTcp* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetModeOutgoingCount(NetModeTcp* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe byte GetNumRounds(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe byte* GetRoundKey(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetUtility.ConnectionStatus GetSocketConnectionStatus(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetSocketLatency(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint GetSocketQueuedBytes(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint him(NativeStandard.fp* container)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void hja(NativeStandard.fp* arg0, ThreadSingle** arg1, ThreadSingle** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void hjd(NativeStandard.ia* arg0, ThreadSingle** arg1, uint arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NativeStandard._Scalar_ptr_iterator_tag hjr(ThreadSingle** arg0, ThreadSingle** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void hoo(MemoryUsageRestricted* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint hop(MemoryUsageRestricted* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void InitClientConstIterator(NativeStandard.ClientConstIterator* arg0, NetServerClient** arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void InitClientIterator(NativeStandard.ClientIterator* arg0, NetServerClient** arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void InitEventNodes(NativeStandard.EventNodeBase* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void InitHandleConstIterator(NativeStandard.HandleVectorConstIterator* arg0, NetInstanceClient** arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void InitHandleIterator(NativeStandard.HandleVectorIterator* arg0, NetInstanceClient** arg1, NativeStandard._Container_base0* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void InverseMixColumns(ThreadMessageItemEncrypt* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void InverseShiftRows(ThreadMessageItemEncrypt* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void InverseSubstituteBytes(ThreadMessageItemEncrypt* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void irl(ConcurrencyEvent* arg0, [MarshalAs(UnmanagedType.U1)] bool arg1)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHandleInRange(NativeStandard.DxVector* vector, DxElement** _Ptr)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeepLastInRange(NativeStandard.KeepLastVector* vector, ThreadSingleMessageKeepLast** _Ptr)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsModeClientActive(NetModeTcp* arg0)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsThreadRunning(ThreadSingle* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jdf(ThreadMessageItem* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jeq(WorkQueue* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jgc(ThreadSingle* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jge(ThreadSingle* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe ThreadSingle* jgl()
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jgm(void* arg0)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool jhk(ThreadSingleMessage* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jhs()
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jkw(AddressQueue* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jmu(NativeStandard.fq* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jna(NativeStandard.fq* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jnj(NativeStandard.fw* arg0)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool jnz(NativeStandard.at* arg0, NativeStandard.at* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NativeStandard.az* joa(NativeStandard.az* iterator, int offset)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetAddress** jod(NetAddress** value)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void joe(NativeStandard.ic* arg0, NetAddress** arg1, NetAddress** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jof(NativeStandard.ic* arg0, NetAddress** arg1, NetAddress** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void joh(NativeStandard.it* arg0, NetInstanceContainer** arg1, NetInstanceContainer** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void jom(NetAddress** arg0, NetAddress** arg1, NativeStandard.ic* arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetAddress** jop(uint arg0, void* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lib(NetSocketSimple* arg0, NetSocketSimple* arg1)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lic(NetSocketSimple* arg0, NetSocketSimple* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lke(NetSocket* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void llm(LockHandle* handle, LockHandle* other)
    {
        throw new NotImplementedException();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lln(LockHandle* handle)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetSend* llq(SendQueue* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void llr(SendQueue* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lni(NativeStandard.NetSendVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lnm(NativeStandard.NetSendVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetSend** lnz(uint arg0, int arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void loc(NativeStandard.VectorAllocator* arg0, NetSend** arg1, NetSend** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void log(NetSend** arg0, NetSend** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetSocketTCP* lor(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lpc(NetSocketTCP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void lro(NetSend* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe UpnpNatCommunication* lze()
    {
        throw new NotImplementedException();
    }

    internal static unsafe void MixColumns(ThreadMessageItemEncrypt* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void mot(int arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void NoOpHandles(NativeStandard.DxVector* arg0, DxElement** arg1, DxElement** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void NoOpKeepLast(NativeStandard.KeepLastVector* arg0, ThreadSingleMessageKeepLast** arg1, ThreadSingleMessageKeepLast** arg2)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void PopEventNode(NativeStandard.EventNodeBase* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void PostThreadMessage(ThreadSingleMessage* arg0, ThreadMessageItem* arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void PushEventNode(NativeStandard.EventNodeBase* arg0, uint** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe uint ReadUdpCounter(NetInstanceUDP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReallocateClientVector(NativeStandard.ClientVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReallocateHandleVector(NativeStandard.HandleVector* vector, uint _Count)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReallocateItems(NativeStandard.MessageItemVector* items, uint _Count)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReallocateVector(NativeStandard.PointerVector2* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReallocateVector(NativeStandard.PointerVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseAddressComparator(ComparatorNetAddress* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseEventNodes(NativeStandard.EventNodeBase* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseInstance(NetInstance* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseLastMessage(ThreadSingleMessageKeepLast* arg0, ThreadMessageItem** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseMessageItem(ThreadMessageItem* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseServerClientInstance(NetServerClient* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseServerInstance(NetInstanceServer* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReleaseUdpInstance(NetInstanceUDP* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void RemoveBufferItem(PendingBuffer* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void RemoveEntry(ServerClientEntry* arg0, int arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void RemoveHandle(HandleEntry* arg0, int arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void RemoveHandleItem(DxElement* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void RemoveQueueItem(PendingQueue* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void RemoveQueueMessage(SyncMessageQueue* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReportLengthError(NativeStandard.PointerVector2* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReserveDx(NativeStandard.DxVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReserveHandleCapacity(NativeStandard.DxVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReserveKeepLast(NativeStandard.KeepLastVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ReserveKeepLastCapacity(NativeStandard.KeepLastVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ResizeItems(NativeStandard.MessageItemVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ResizeKeepLastVector(NativeStandard.KeepLastVector* arg0, uint arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NativeStandard._Scalar_ptr_iterator_tag SelectMessageCopyTag(ThreadSingleMessageKeepLast** arg0, ThreadSingleMessageKeepLast** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void SetModeAutoResize(NetModeTcp* arg0, [MarshalAs(UnmanagedType.U1)] bool arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ShiftRows(ThreadMessageItemEncrypt* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void StoreDxPointer(DxElement** arg0, DxElement** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void StoreItemPointer(ThreadMessageItem** arg0, ThreadMessageItem** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void StoreKeepLastPointer(ThreadSingleMessageKeepLast** arg0, ThreadSingleMessageKeepLast** arg1)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void SubstituteBytes(ThreadMessageItemEncrypt* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ThrowClientVectorLength(NativeStandard.ClientVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ThrowDxTooLong(NativeStandard.DxVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ThrowHandleVectorLength(NativeStandard.HandleVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ThrowItemsLength(NativeStandard.MessageItemVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ThrowKeepLastTooLong(NativeStandard.KeepLastVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void ThrowVectorLength(NativeStandard.PointerVector* arg0)
    {
        throw new NotImplementedException();
    }

    internal static unsafe NetServerClient** UninitializedCopyClients(NativeStandard.ClientVector* vector, NetServerClient** _First, NetServerClient** _Last, NetServerClient** _Dest)
    {
        throw new NotImplementedException();
    }

    internal static unsafe void UninitializedFillUints(uint* arg0, uint arg1, uint* arg2, NativeStandard.UintAllocator* arg3)
    {
        throw new NotImplementedException();
    }

}
