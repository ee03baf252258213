// The native layer's opaque types. Each is read and written only through fixed byte offsets
// (32-bit layout, 4-byte pointers), so an empty struct is its whole declaration.

namespace NativeStandard
{
    /// <summary>
    /// These structs have no fields, so C# gives each a managed size of one byte; that size says
    /// nothing about the native object, so neither sizeof nor Marshal.SizeOf may be used to size or
    /// step through one, and only the fixed offsets give its layout.
    /// </summary>
    internal struct ClientAllocator { }
    internal struct ClientConstIterator { }
    internal struct ClientIterator { }
    internal struct ClientVector { }
    internal struct ClientVectorBase { }
    internal struct DxAllocator { }
    internal struct DxIterator { }
    internal struct DxIteratorWrapper { }
    internal struct DxVector { }
    internal struct EmptyVector { }
    internal struct EventNodeBase { }
    internal struct EventQueue { }
    internal struct HandleAllocator { }
    internal struct HandleIterator { }
    internal struct HandleIteratorBase { }
    internal struct HandleIteratorWrapper { }
    internal struct HandleVector { }
    internal struct HandleVectorBase { }
    internal struct HandleVectorConstIterator { }
    internal struct HandleVectorIterator { }
    internal struct InputAllocator { }
    internal struct IntIterator { }
    internal struct ItemPointerAllocator { }
    internal struct IteratorBase { }
    internal struct KeepLastAllocator { }
    internal struct KeepLastVector { }
    internal struct MessageItemCursor { }
    internal struct MessageItemIterator { }
    internal struct MessageItemVector { }
    internal struct MessageItemVectorBase { }
    internal struct NetSendVector { }
    internal struct OutputAllocator { }
    internal struct PointerAllocator { }
    internal struct PointerVector { }
    internal struct PointerVector2 { }
    internal struct PointerVectorBase { }
    internal struct SendIterator { }
    internal struct SendIteratorWrapper { }
    internal struct UintAllocator { }
    internal struct UintContainer { }
    internal struct UintIteratorWrapper { }
    internal struct VectorAllocator { }
    internal struct VectorAllocator2 { }
    internal struct VectorHolder { }
    internal struct VectorIterator { }
    internal struct VectorRoot { }
    internal struct _Container_base0 { }
    internal struct _Iterator_base0 { }
    internal struct _Iterator_base12 { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct ThreadConstIterator { }
    internal struct AddressConstIterator { }
    internal struct InstanceContainerConstIterator { }
    internal struct ThreadVector { }
    internal struct AddressVector { }
    internal struct InstanceContainerVector { }
    internal struct ThreadIterator { }
    internal struct ThreadVectorBase { }
    internal struct AddressIterator { }
    internal struct AddressVectorBase { }
    internal struct InstanceContainerIterator { }
    internal struct InstanceContainerVectorBase { }
    internal struct ThreadAllocator { }
    internal struct AddressAllocator { }
    internal struct InstanceContainerAllocator { }
}

/// <summary>
/// Unlike the types above, these are declared in the global namespace, so code names them without a
/// using directive; moving one into NativeStandard would change every name that refers to it.
/// </summary>
internal struct AddressQueue { }
internal struct ComparatorNetAddress { }
internal struct ComparatorServerClientFindByAddressUDP { }
internal struct CompletionKey { }
internal struct ConcurrencyEvent { }
internal struct ContainerQueue { }
internal struct CountedLock { }
internal struct Counter { }
internal struct CriticalSection { }
internal struct DxContainer { }
internal struct DxElement { }
internal struct EncryptKey { }
internal struct ErrorHolder { }
internal struct ErrorReport { }
internal struct EventFlag { }
internal struct EventQueueEntry { }
internal struct HWND__ { }
internal struct HandleEntry { }
internal struct KeepLastConstIterator { }
internal struct KeepLastContainer { }
internal struct KeepLastIterator { }
internal struct LockHandle { }
internal struct LockedStatus { }
internal struct MemoryUsageRestricted { }
internal struct NetAddress { }
internal struct NetInstance { }
internal struct NetInstanceClient { }
internal struct NetInstanceContainer { }
internal struct NetInstanceGroup { }
internal struct NetInstanceImplementedTCP { }
internal struct NetInstanceProfile { }
internal struct NetInstanceServer { }
internal struct NetInstanceTCP { }
internal struct NetInstanceUDP { }
internal struct NetModeTcp { }
internal struct NetModeUdp { }
internal struct NetSend { }
internal struct NetSendPostfix { }
internal struct NetSendPrefix { }
internal struct NetSendRaw { }
internal struct NetServerClient { }
internal struct NetSocket { }
internal struct NetSocketListening { }
internal struct NetSocketTCP { }
internal struct NetSocketUDP { }
internal struct Packet { }
internal struct PendingBuffer { }
internal struct PendingQueue { }
internal struct SendQueue { }
internal struct ServerClientEntry { }
internal struct SoundInstanceInput { }
internal struct SoundInstanceOutput { }
internal struct SyncMessageQueue { }
internal struct TestNetSend { }
internal struct TestNetSocket { }
internal struct ThreadMessageItem { }
internal struct ThreadMessageItemEncrypt { }
internal struct ThreadMessageItemShutdown { }
internal struct ThreadMessageItemTest { }
internal struct ThreadMessageItemTestTwo { }
internal struct ThreadSingle { }
internal struct ThreadSingleMessage { }
internal struct ThreadSingleMessageKeepLast { }
internal struct Timer { }
internal struct UdpModeHolder { }
internal struct UintIterator { }
internal struct UpnpNatCommunication { }
internal struct UpnpNatPortMap { }
internal struct UpnpNatPortMapAction { }
internal struct WorkQueue { }
internal struct _OVERLAPPED { }
internal struct _QualityOfService { }
internal struct _WSABUF { }
internal struct addrinfo { }
internal struct sockaddr_in { }
internal struct tagMSG { }

/// <summary>
/// Here the struct carries only its nested enum and no fields of its own.
/// </summary>
internal struct NetSocketSimple
{
    /// <summary>
    /// TCP is 0 and UDP is 1 by declaration order, so default(Protocol) is TCP; reordering the
    /// members changes the numbers behind any stored or cast values.
    /// </summary>
    internal enum Protocol { TCP, UDP }
}

/// <summary>
/// ProtocolMode declares no members, so each mode is an integer cast to the enum; the listed modes
/// start at 1, which leaves default(ProtocolMode), 0, as none of them.
/// </summary>
public class NetMode
{
    /// <summary>TCP: 1 prefix, 2 postfix, 3 raw. UDP: 1 catch-all, 2 catch-all newest, 3 per client, 4 per client per operation.</summary>
    public enum ProtocolMode { }
}

internal class NetUtility
{
    /// <summary>
    /// The values run 0 to 3 in declaration order, so a field never assigned reads as
    /// NOT_CONNECTED; inserting a member before DISCONNECTING would move its value from 3.
    /// </summary>
    internal enum ConnectionStatus { NOT_CONNECTED, CONNECTED, ADDRESS_RECEIVED, DISCONNECTING }

    /// <summary>
    /// Completed is 0, so an uninitialized SendStatus reads as Completed rather than Timeout;
    /// swapping the two members would flip that default.
    /// </summary>
    internal enum SendStatus { Completed, Timeout }
}
