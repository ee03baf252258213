/*
 * Wraps a native library's calls in static methods, covering packet building and reading,
 * connections, keys, port maps, instance profiles and sound devices. Every public method calls the
 * Module1 member of the same name with its arguments and returns that result, in some cases after
 * a cast. Packets, keys and profiles cross as long handles; instances, clients and port maps cross
 * as UInt64 numbers; sound devices cross as uint. Each string getter receives an sbyte pointer and
 * copies the text into a managed string with ConvertStr. The class has no fields, so any required
 * call order, such as creating a handle before use, is enforced only inside Module1.
 */
using System;


/// <summary>
/// Marked unsafe because the string getters hold raw sbyte pointers returned by Module1 before
/// ConvertStr turns them into managed strings.
/// </summary>
public unsafe class NativeNetworkApi
{
    /// <summary>
    /// Destination comes first and From second, and both handles are passed in that order; the int
    /// status is returned without any check in this wrapper.
    /// </summary>
    public static int AddPacket(long Destination, long From)
    {
        int ret = Module1.AddPacket(Destination, From);
        return ret;
    }
    /// <summary>
    /// EqualPacket and ComparePacket return Module1's int untouched, so what each value means is
    /// decided natively and not reinterpreted here.
    /// </summary>
    public static int EqualPacket(long Destination, long From)
    {
        int ret = Module1.EqualPacket(Destination, From);
        return ret;
    }
    public static int ComparePacket(long Packet1, long Packet2)
    {
        int ret = Module1.ComparePacket(Packet1, Packet2);
        return ret;
    }
    /// <summary>
    /// The string error getters in this class are GetErrorCommand, GetErrorFile, GetErrorOperation
    /// and GetErrorFull; each copies native text through ConvertStr and leaves the pointer
    /// unreleased in this method.
    /// </summary>
    public static string GetErrorCommand()
    {
        sbyte* read = Module1.GetErrorCommand();
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static string GetErrorFile()
    {
        sbyte* read = Module1.GetErrorFile();
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    /// <summary>
    /// Returns Module1's count as UInt64 without conversion; Start is the method that receives the
    /// number of instances as its first argument.
    /// </summary>
    public static UInt64 GetNumInstances()
    {
        UInt64 ret = Module1.GetNumInstances();
        return ret;
    }
    /// <summary>
    /// Block is passed through as given; after a call made with Block false,
    /// GetLastEncryptionOperationFinished takes the same Packet handle and returns Module1's int
    /// for it.
    /// </summary>
    public static int Encrypt(long Packet, long Key, bool Block)
    {
        int ret = Module1.Encrypt(Packet, Key, Block);
        return ret;
    }
    /// <summary>
    /// Decrypt mirrors Encrypt exactly in its parameter list and forwarding, so the two can be
    /// changed together.
    /// </summary>
    public static int Decrypt(long Packet, long Key, bool Block)
    {
        int ret = Module1.Decrypt(Packet, Key, Block);
        return ret;
    }
    public static int GetLastEncryptionOperationFinished(long Packet)
    {
        int ret = Module1.GetLastEncryptionOperationFinished(Packet);
        return ret;
    }
    /// <summary>
    /// The number of long parts matches the key size at 64 bits each: 4 × 64 = 256 here, 3 × 64 =
    /// 192 for CreateKey192 and 2 × 64 = 128 for CreateKey128; the key handle comes back as a long.
    /// </summary>
    public static long CreateKey256(long key1, long key2, long key3, long key4)
    {
        long ret = Module1.CreateKey256(key1, key2, key3, key4);
        return ret;
    }
    public static long CreateKey192(long key1, long key2, long key3)
    {
        long ret = Module1.CreateKey192(key1, key2, key3);
        return ret;
    }
    public static long CreateKey128(long key1, long key2)
    {
        long ret = Module1.CreateKey128(key1, key2);
        return ret;
    }
    /// <summary>
    /// This class never calls DeleteKey itself, so releasing a handle returned by any of the
    /// CreateKey methods is up to the caller.
    /// </summary>
    public static int DeleteKey(long Key)
    {
        int ret = Module1.DeleteKey(Key);
        return ret;
    }
    /// <summary>
    /// Instance and client are both UInt64 here, unlike packet and key handles, which are long
    /// throughout the class.
    /// </summary>
    public static int DisconnectClient(UInt64 Instance, UInt64 ClientID)
    {
        int ret = Module1.DisconnectClient(Instance, ClientID);
        return ret;
    }
    public static UInt64 ClientConnected(UInt64 Instance, UInt64 ClientID)
    {
        // The explicit cast produces a UInt64 from whatever Module1.ClientConnected returns; if
        // that is a signed integer, -1 becomes 18446744073709551615 in the default unchecked
        // context.
        UInt64 ret = (UInt64)Module1.ClientConnected(Instance, ClientID);
        return ret;
    }
    public static long GetErrorLine()
    {
        // Cast to long explicitly; GetErrorCode beside it returns long with no cast.
        long ret = (long)Module1.GetErrorLine();
        return ret;
    }
    public static long GetErrorCode()
    {
        long ret = Module1.GetErrorCode();
        return ret;
    }
    /// <summary>
    /// The Add methods each forward one value of the C# type in their signature to the packet
    /// handle and return Module1's int status; this wrapper checks no ranges.
    /// </summary>
    public static int AddInt(long Packet, int Add)
    {
        int ret = Module1.AddInt(Packet, Add);
        return ret;
    }
    public static int AddLong(long Packet, long Add)
    {
        int ret = Module1.AddLong(Packet, Add);
        return ret;
    }
    public static int AddFloat(long Packet, float Add)
    {
        int ret = Module1.AddFloat(Packet, Add);
        return ret;
    }
    public static int AddUnsignedByte(long Packet, byte Add)
    {
        int ret = Module1.AddUnsignedByte(Packet, Add);
        return ret;
    }
    public static int AddDouble(long Packet, double Add)
    {
        int ret = Module1.AddDouble(Packet, Add);
        return ret;
    }
    public static int AddUnsignedShort(long Packet, UInt16 Add)
    {
        // UInt16 and ushort name the same type, so this cast changes nothing about the value
        // passed.
        int ret = Module1.AddUnsignedShort(Packet, (ushort)Add);
        return ret;
    }
    public static int AddUnsignedInt(long Packet, UInt32 Add)
    {
        int ret = Module1.AddUnsignedInt(Packet, Add);
        return ret;
    }
    /// <summary>
    /// Reads which client a packet came from as a UInt64, the same type used for ClientID
    /// everywhere in this class.
    /// </summary>
    public static UInt64 GetClientFrom(long Packet)
    {
        UInt64 ret = Module1.GetClientFrom(Packet);
        return ret;
    }
    public static UInt64 GetLocalInterfaceAmount()
    {
        UInt64 ret = Module1.GetLocalInterfaceAmount();
        return ret;
    }
    /// <summary>
    /// The Get readers each take only the packet handle and return one value; no size or cursor
    /// check happens in this wrapper before the native read.
    /// </summary>
    public static int GetInt(long Packet)
    {
        int ret = Module1.GetInt(Packet);
        return ret;
    }
    public static long GetLong(long Packet)
    {
        long ret = Module1.GetLong(Packet);
        return ret;
    }
    public static byte GetUnsignedByte(long Packet)
    {
        byte ret = Module1.GetUnsignedByte(Packet);
        return ret;
    }
    public static double GetDouble(long Packet)
    {
        double ret = Module1.GetDouble(Packet);
        return ret;
    }
    public static UInt16 GetUnsignedShort(long Packet)
    {
        // The explicit cast narrows Module1's result to UInt16; a wider integer keeps only its low
        // 16 bits in the default unchecked context, so 65536 would read as 0.
        UInt16 ret = (UInt16)Module1.GetUnsignedShort(Packet);
        return ret;
    }
    /// <summary>
    /// Returned as UInt64 rather than UInt32, so a caller storing the value in a uint needs its own
    /// cast.
    /// </summary>
    public static UInt64 GetUnsignedInt(long Packet)
    {
        UInt64 ret = Module1.GetUnsignedInt(Packet);
        return ret;
    }
    public static UInt64 GetAge(long Packet)
    {
        UInt64 ret = Module1.GetAge(Packet);
        return ret;
    }
    /// <summary>
    /// Returns Module1's UInt64 as is; GetCursor and GetUsedSize are the separate getters for the
    /// packet's cursor and used size.
    /// </summary>
    public static UInt64 GetPacketRemainder(long Packet)
    {
        UInt64 ret = Module1.GetPacketRemainder(Packet);
        return ret;
    }
    public static int ClearPacket(long Packet)
    {
        int ret = Module1.ClearPacket(Packet);
        return ret;
    }
    /// <summary>
    /// Takes the same Instance and ClientID pair as the other per-client calls and returns
    /// Module1's double unchanged.
    /// </summary>
    public static double GetPercentTCP(UInt64 Instance, UInt64 ClientID)
    {
        double ret = Module1.GetPercentTCP(Instance, ClientID);
        return ret;
    }
    /// <summary>
    /// AddSizeT and GetSizeT both carry the value as UInt64, so a size written and read back
    /// through this class keeps all 64 bits.
    /// </summary>
    public static int AddSizeT(long Packet, UInt64 Data)
    {
        int ret = Module1.AddSizeT(Packet, Data);
        return ret;
    }
    public static UInt64 GetSizeT(long Packet)
    {
        UInt64 ret = Module1.GetSizeT(Packet);
        return ret;
    }
    /// <summary>
    /// For a single send the ClientID sits third, before Keep_packet and Block_until_sent; all
    /// three flags and IDs pass through in this exact order.
    /// </summary>
    public static int SendUDP(UInt64 Instance, long Packet, UInt64 ClientID, bool Keep_packet, bool Block_until_sent)
    {
        int ret = Module1.SendUDP(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
        return ret;
    }
    public static int SendTCP(UInt64 Instance, long Packet, UInt64 ClientID, bool Keep_packet, bool Block_until_sent)
    {
        int ret = Module1.SendTCP(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
        return ret;
    }
    /// <summary>
    /// The broadcast sends drop ClientID and take Client_exclude as the last argument instead,
    /// after the two flags.
    /// </summary>
    public static int SendAllTCP(UInt64 Instance, long Packet, bool Keep_packet, bool Block_until_sent, UInt64 Client_exclude)
    {
        int ret = Module1.SendAllTCP(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
        return ret;
    }
    public static int SendAllUDP(UInt64 Instance, long Packet, bool Keep_packet, bool Block_until_sent, UInt64 Client_exclude)
    {
        int ret = Module1.SendAllUDP(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
        return ret;
    }
    /// <summary>
    /// RecvTCP returns Module1's UInt64 result directly; the caller supplies the packet handle that
    /// Module1 works on.
    /// </summary>
    public static UInt64 RecvTCP(UInt64 Instance, long Packet, UInt64 ClientID)
    {
        UInt64 ret = Module1.RecvTCP(Instance, Packet, ClientID);
        return ret;
    }
    /// <summary>
    /// RecvUDP takes an extra OperationID that RecvTCP has no counterpart for; all four arguments
    /// pass through unchanged.
    /// </summary>
    public static UInt64 RecvUDP(UInt64 Instance, long Packet, UInt64 ClientID, UInt64 OperationID)
    {
        UInt64 ret = Module1.RecvUDP(Instance, Packet, ClientID, OperationID);
        return ret;
    }
    /// <summary>
    /// Both counts are UInt64 and forwarded as given; GetNumInstances and GetThreads are the
    /// getters that return counts of the same type.
    /// </summary>
    public static int Start(UInt64 Number_of_instances, UInt64 Number_of_threads)
    {
        int ret = Module1.Start(Number_of_instances, Number_of_threads);
        return ret;
    }
    /// <summary>
    /// The profile handle is a long from CreateInstanceProfile or CreateInstanceProfileFrom, and
    /// Connect takes it as its last argument too.
    /// </summary>
    public static int StartServer(UInt64 Instance, UInt64 MaxClients, long Profile)
    {
        int ret = Module1.StartServer(Instance, MaxClients, Profile);
        return ret;
    }
    /// <summary>
    /// This parameter is named in seconds while SetProfileServerTimeout's is named in milliseconds;
    /// neither wrapper scales the number, so 30 passed here reaches Module1 as 30.
    /// </summary>
    public static int SetServerTimeout(UInt64 Instance, UInt64 Timeout_in_seconds)
    {
        int ret = Module1.SetServerTimeout(Instance, Timeout_in_seconds);
        return ret;
    }
    public static UInt64 GetServerTimeout(UInt64 Instance)
    {
        UInt64 ret = Module1.GetServerTimeout(Instance);
        return ret;
    }
    public static UInt64 ClientJoined(UInt64 Instance)
    {
        // The explicit cast produces a UInt64; ClientLeft just below returns UInt64 with no cast.
        UInt64 ret = (UInt64)Module1.ClientJoined(Instance);
        return ret;
    }
    public static UInt64 ClientLeft(UInt64 Instance)
    {
        UInt64 ret = Module1.ClientLeft(Instance);
        return ret;
    }
    public static int PollConnect(UInt64 Instance)
    {
        // The explicit cast produces an int; a wider integer keeps only its low 32 bits in the
        // default unchecked context.
        int ret = (int)Module1.PollConnect(Instance);
        return ret;
    }
    /// <summary>
    /// TCP and UDP each get their own address string and port, and the managed strings go straight
    /// to Module1.Connect, so any conversion to native text happens inside that call.
    /// </summary>
    public static int Connect(UInt64 Instance, string IP_TCP, ushort Port_TCP, string IP_UDP, ushort Port_UDP, UInt64 Timeout_seconds, bool Block, long Profile)
    {
        int ret = Module1.Connect(Instance, IP_TCP, Port_TCP, IP_UDP, Port_UDP, Timeout_seconds, Block, Profile);
        return ret;
    }
    /// <summary>
    /// StopConnect and PollConnect take only the instance number and return Module1's status as
    /// int.
    /// </summary>
    public static int StopConnect(UInt64 Instance)
    {
        int ret = Module1.StopConnect(Instance);
        return ret;
    }
    public static UInt64 GetLogicalCPU()
    {
        UInt64 ret = Module1.GetLogicalCPU();
        return ret;
    }
    /// <summary>
    /// Finish takes one instance; GetNumInstances returns the count of instances as UInt64.
    /// </summary>
    public static int Finish(UInt64 Instance)
    {
        int ret = Module1.Finish(Instance);
        return ret;
    }
    public static UInt64 GetMaxClients(UInt64 Instance)
    {
        UInt64 ret = Module1.GetMaxClients(Instance);
        return ret;
    }
    public static UInt64 GetMaxOperations(UInt64 Instance)
    {
        UInt64 ret = Module1.GetMaxOperations(Instance);
        return ret;
    }
    public static UInt64 GetRecvSizeTCP(UInt64 Instance, UInt64 ClientID)
    {
        UInt64 ret = Module1.GetRecvSizeTCP(Instance, ClientID);
        return ret;
    }
    public static UInt64 GetRecvSizeUDP(UInt64 Instance)
    {
        UInt64 ret = Module1.GetRecvSizeUDP(Instance);
        return ret;
    }
    public static UInt64 GetThreads()
    {
        UInt64 ret = Module1.GetThreads();
        return ret;
    }
    /// <summary>
    /// The explicit cast to sbyte keeps only the low 8 bits of a wider integer in the default
    /// unchecked context, so 200 would read as -56; GetModeUDP and GetModeTCP use the same cast.
    /// </summary>
    public static sbyte GetState(UInt64 Instance)
    {
        return (sbyte)Module1.GetState(Instance);
    }
    public static sbyte GetModeUDP(UInt64 Instance)
    {
        return (sbyte)Module1.GetModeUDP(Instance);
    }
    /// <summary>
    /// GetErrorMode and ToggleErrorMode both take an int Mode and forward it unchanged, with no
    /// check on which values are accepted.
    /// </summary>
    public static int GetErrorMode(int Mode)
    {
        int ret = Module1.GetErrorMode(Mode);
        return ret;
    }
    public static int GetEnabledUDP(UInt64 Instance)
    {
        int ret = Module1.GetEnabledUDP(Instance);
        return ret;
    }
    /// <summary>
    /// Port getters return UInt16, so every port value lies between 0 and 65535.
    /// </summary>
    public static UInt16 GetLocalPortTCP(UInt64 Instance)
    {
        UInt16 ret = Module1.GetLocalPortTCP(Instance);
        return ret;
    }
    public static UInt16 GetLocalPortUDP(UInt64 Instance)
    {
        UInt16 ret = Module1.GetLocalPortUDP(Instance);
        return ret;
    }
    public static UInt16 GetConnectPortTCP(UInt64 Instance)
    {
        UInt16 ret = Module1.GetConnectPortTCP(Instance);
        return ret;
    }
    public static UInt16 GetConnectPortUDP(UInt64 Instance)
    {
        UInt16 ret = Module1.GetConnectPortUDP(Instance);
        return ret;
    }
    /// <summary>
    /// Per-client ports take the client ID alongside the instance, unlike the local and connect
    /// ports, which take only the instance.
    /// </summary>
    public static UInt16 GetClientPortTCP(UInt64 Instance, UInt64 ClientID)
    {
        UInt16 ret = Module1.GetClientPortTCP(Instance, ClientID);
        return ret;
    }
    public static UInt16 GetClientPortUDP(UInt64 Instance, UInt64 ClientID)
    {
        UInt16 ret = Module1.GetClientPortUDP(Instance, ClientID);
        return ret;
    }
    public static UInt64 GetClientID(UInt64 Instance)
    {
        UInt64 ret = Module1.GetClientID(Instance);
        return ret;
    }
    /// <summary>
    /// This class never calls DeletePacket itself, so releasing a handle from CreatePacket or
    /// CreatePacketFromPacket is left to the caller.
    /// </summary>
    public static long CreatePacket()
    {
        long ret = Module1.CreatePacket();
        return ret;
    }
    public static int DeletePacket(long Packet)
    {
        int ret = Module1.DeletePacket(Packet);
        return ret;
    }
    /// <summary>
    /// Sizes and positions are UInt64, so a negative value cannot reach Module1 through these
    /// setters; the int status is passed back unchanged.
    /// </summary>
    public static int SetMemorySize(long Packet, UInt64 Size)
    {
        int ret = Module1.SetMemorySize(Packet, Size);
        return ret;
    }
    public static UInt64 GetMemorySize(long Packet)
    {
        UInt64 ret = Module1.GetMemorySize(Packet);
        return ret;
    }
    /// <summary>
    /// SetUsedSize and SetCursor follow the same pattern as SetMemorySize, each paired with a
    /// getter returning the value as UInt64.
    /// </summary>
    public static int SetUsedSize(long Packet, UInt64 Size)
    {
        int ret = Module1.SetUsedSize(Packet, Size);
        return ret;
    }
    public static UInt64 GetUsedSize(long Packet)
    {
        UInt64 ret = Module1.GetUsedSize(Packet);
        return ret;
    }
    public static int SetCursor(long Packet, UInt64 Position)
    {
        int ret = Module1.SetCursor(Packet, Position);
        return ret;
    }
    public static UInt64 GetCursor(long Packet)
    {
        UInt64 ret = Module1.GetCursor(Packet);
        return ret;
    }
    /// <summary>
    /// GetOperation and GetInstance read the operation and instance numbers as UInt64 from a packet
    /// handle.
    /// </summary>
    public static UInt64 GetOperation(long Packet)
    {
        UInt64 ret = Module1.GetOperation(Packet);
        return ret;
    }
    public static UInt64 GetInstance(long Packet)
    {
        UInt64 ret = Module1.GetInstance(Packet);
        return ret;
    }
    public static string GetLocalInterface(UInt64 Number)
    {
        // The native pointer from GetLocalInterface goes through new_IdxString before it is converted. ConvertStr runs on
        // the pointer returned by new_IdxString, not on the one returned by GetLocalInterface.
        sbyte* read = Module1.new_IdxString(Module1.GetLocalInterface(Number));
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    /// <summary>
    /// The host name pointer is copied by ConvertStr and not released in this method.
    /// </summary>
    public static string GetHostName()
    {
        sbyte* read = Module1.GetHostName();
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static UInt64 GetUnsignedLong(long Packet)
    {
        UInt64 ret = Module1.GetUnsignedLong(Packet);
        return ret;
    }
    /// <summary>
    /// The explicit sbyte cast keeps only the low 8 bits of a wider integer, so 255 would read as
    /// -1; GetShort does the same with 16 bits.
    /// </summary>
    public static SByte GetByte(long Packet)
    {
        return (sbyte)Module1.GetByte(Packet);
    }
    public static Int16 GetShort(long Packet)
    {
        return (short)Module1.GetShort(Packet);
    }
    /// <summary>
    /// AddUnsignedLong, AddByte and AddShort complete the signed and unsigned sets of Add methods,
    /// each taking the exact C# type it forwards.
    /// </summary>
    public static int AddUnsignedLong(long Packet, UInt64 Add)
    {
        int ret = Module1.AddUnsignedLong(Packet, Add);
        return ret;
    }
    public static int AddByte(long Packet, SByte Add)
    {
        int ret = Module1.AddByte(Packet, Add);
        return ret;
    }
    public static int AddShort(long Packet, Int16 Add)
    {
        int ret = Module1.AddShort(Packet, Add);
        return ret;
    }
    public static string GetErrorOperation()
    {
        sbyte* read = Module1.GetErrorOperation();
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    /// <summary>
    /// GetErrorFull copies the native text through ConvertStr like the other error strings; its
    /// pointer is not released here.
    /// </summary>
    public static string GetErrorFull()
    {
        sbyte* read = Module1.GetErrorFull();
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static float GetFloat(long Packet)
    {
        float ret = Module1.GetFloat(Packet);
        return ret;
    }
    /// <summary>
    /// This is the only string getter that releases its native buffer. The string must be copied by
    /// ConvertStr first, because fs is released straight after by delete_IdxString.
    /// </summary>
    public static string GetString(long Packet, UInt64 Length, bool NullTerminated)
    {
        // Length and NullTerminated are passed through unchanged; this wrapper does not compare
        // Length with GetStringSize before the call.
        sbyte* fs = Module1.GetString(Packet, Length, NullTerminated);
        String ret = Module1.ConvertStr(fs);
        Module1.delete_IdxString(fs);
        return ret;
    }
    /// <summary>
    /// The IP getters for local, connect and client addresses all copy native text through
    /// ConvertStr and do not release the pointer in this method.
    /// </summary>
    public static string GetLocalIPTCP(UInt64 Instance)
    {
        sbyte* read = Module1.GetLocalIPTCP(Instance);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static string GetLocalIPUDP(UInt64 Instance)
    {
        sbyte* read = Module1.GetLocalIPUDP(Instance);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static string GetConnectIPTCP(UInt64 Instance)
    {
        sbyte* read = Module1.GetConnectIPTCP(Instance);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static string GetConnectIPUDP(UInt64 Instance)
    {
        sbyte* read = Module1.GetConnectIPUDP(Instance);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    /// <summary>
    /// Client addresses take the client ID as a second argument; local and connect addresses take
    /// only the instance.
    /// </summary>
    public static string GetClientIPTCP(UInt64 Instance, UInt64 ClientID)
    {
        sbyte* read = Module1.GetClientIPTCP(Instance, ClientID);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static string GetClientIPUDP(UInt64 Instance, UInt64 ClientID)
    {
        sbyte* read = Module1.GetClientIPUDP(Instance, ClientID);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    /// <summary>
    /// Port map strings are read by PortMapID, a UInt64 that is not tied to any instance in this
    /// class.
    /// </summary>
    public static string GetPortMapExternalIP(UInt64 PortMapID)
    {
        sbyte* read = Module1.GetPortMapExternalIP(PortMapID);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static string GetPortMapProtocol(UInt64 PortMapID)
    {
        sbyte* read = Module1.GetPortMapProtocol(PortMapID);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static string GetPortMapInternalIP(UInt64 PortMapID)
    {
        sbyte* read = Module1.GetPortMapInternalIP(PortMapID);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static string GetPortMapDescription(UInt64 PortMapID)
    {
        sbyte* read = Module1.GetPortMapDescription(PortMapID);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    /// <summary>
    /// PollNAT returns int while StartNAT, FinishNAT and UpdateNAT return long, so callers storing
    /// the results need different types.
    /// </summary>
    public static int PollNAT()
    {
        int ret = Module1.PollNAT();
        return ret;
    }
    /// <summary>
    /// Block is forwarded unchanged, as in UpdateNAT and the port map enable, disable, set and
    /// delete calls.
    /// </summary>
    public static long StartNAT(bool Block)
    {
        long ret = Module1.StartNAT(Block);
        return ret;
    }
    public static long FinishNAT()
    {
        long ret = Module1.FinishNAT();
        return ret;
    }
    public static long UpdateNAT(bool Block)
    {
        long ret = Module1.UpdateNAT(Block);
        return ret;
    }
    public static UInt64 GetPortMapAmount()
    {
        UInt64 ret = Module1.GetPortMapAmount();
        return ret;
    }
    public static long EnablePortMap(UInt64 PortMapID, bool Block)
    {
        long ret = Module1.EnablePortMap(PortMapID, Block);
        return ret;
    }
    public static long DisablePortMap(UInt64 PortMapID, bool Block)
    {
        long ret = Module1.DisablePortMap(PortMapID, Block);
        return ret;
    }
    /// <summary>
    /// The internal port is an int here and in GetPortMapInternalPort, not the UInt16 used for
    /// instance ports, so this wrapper does not limit it to 0 through 65535.
    /// </summary>
    public static long SetPortMapInternalPort(UInt64 PortMapID, int InternalPort, bool Block)
    {
        long ret = Module1.SetPortMapInternalPort(PortMapID, InternalPort, Block);
        return ret;
    }
    public static int GetPortMapExternalPort(UInt64 PortMapID)
    {
        int ret = Module1.GetPortMapExternalPort(PortMapID);
        return ret;
    }
    public static int GetPortMapInternalPort(UInt64 PortMapID)
    {
        int ret = Module1.GetPortMapInternalPort(PortMapID);
        return ret;
    }
    public static int GetPortMapEnabled(UInt64 PortMapID)
    {
        int ret = Module1.GetPortMapEnabled(PortMapID);
        return ret;
    }
    /// <summary>
    /// Forwards to Module1.DeletePortMapA with the same two arguments and returns its long.
    /// </summary>
    public static long DeletePortMapA(UInt64 PortMapID, bool Block)
    {
        long ret = Module1.DeletePortMapA(PortMapID, Block);
        return ret;
    }
    public static string GetVersion()
    {
        sbyte* read = Module1.GetVersion();
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    /// <summary>
    /// Converts Module1's result to bool explicitly; SetErrorFlag and ClearErrorFlag below return
    /// nothing.
    /// </summary>
    public static bool GetErrorFlag()
    {
        return (bool)Module1.GetErrorFlag();
    }
    public static void SetErrorFlag()
    {
        Module1.SetErrorFlag();
    }
    public static void ClearErrorFlag()
    {
        Module1.ClearErrorFlag();
    }
    public static int ToggleErrorMode(int Mode)
    {
        int ret = Module1.ToggleErrorMode(Mode);
        return ret;
    }
    /// <summary>
    /// Erase takes a start position and an amount, both UInt64; Insert below takes only an amount
    /// and no position.
    /// </summary>
    public static int Erase(long Packet, UInt64 StartPos, UInt64 Amount)
    {
        int ret = Module1.Erase(Packet, StartPos, Amount);
        return ret;
    }
    public static int Insert(long Packet, UInt64 Amount)
    {
        int ret = Module1.Insert(Packet, Amount);
        return ret;
    }
    /// <summary>
    /// Returns a new long handle built from FromPacket; this class does not delete it afterwards.
    /// </summary>
    public static long CreatePacketFromPacket(long FromPacket)
    {
        long ret = Module1.CreatePacketFromPacket(FromPacket);
        return ret;
    }
    /// <summary>
    /// ChangeMemorySize and SetMemorySize take the same arguments and both forward unchanged to
    /// their own Module1 calls.
    /// </summary>
    public static int ChangeMemorySize(long Packet, UInt64 Size)
    {
        int ret = Module1.ChangeMemorySize(Packet, Size);
        return ret;
    }
    /// <summary>
    /// FlushRecvTCP and FlushRecvUDP take the same Instance and Client pair and return Module1's
    /// int.
    /// </summary>
    public static int FlushRecvTCP(UInt64 Instance, UInt64 Client)
    {
        int ret = Module1.FlushRecvTCP(Instance, Client);
        return ret;
    }
    public static int FlushRecvUDP(UInt64 Instance, UInt64 Client)
    {
        int ret = Module1.FlushRecvUDP(Instance, Client);
        return ret;
    }
    /// <summary>
    /// iSize is forwarded as UInt64; SetAutoResizeTCP and GetAutoResizeTCP are the per-client
    /// setter and getter that follow.
    /// </summary>
    public static int ChangeBufferSizeTCP(UInt64 Instance, UInt64 Client, UInt64 iSize)
    {
        int ret = Module1.ChangeBufferSizeTCP(Instance, Client, iSize);
        return ret;
    }
    public static int SetAutoResizeTCP(UInt64 Instance, UInt64 Client, bool bAutoResize)
    {
        int ret = Module1.SetAutoResizeTCP(Instance, Client, bAutoResize);
        return ret;
    }
    public static int GetAutoResizeTCP(UInt64 Instance, UInt64 Client)
    {
        int ret = Module1.GetAutoResizeTCP(Instance, Client);
        return ret;
    }
    public static UInt64 GetBytesTCP(UInt64 Instance, UInt64 Client)
    {
        UInt64 ret = Module1.GetBytesTCP(Instance, Client);
        return ret;
    }
    public static int GetHandshakeEnabledTCP(UInt64 Instance)
    {
        int ret = Module1.GetHandshakeEnabledTCP(Instance);
        return ret;
    }
    public static SByte GetModeTCP(UInt64 Instance)
    {
        return (sbyte)Module1.GetModeTCP(Instance);
    }
    /// <summary>
    /// ShutdownClient takes the same instance and client pair as DisconnectClient, and both return
    /// Module1's int unchanged.
    /// </summary>
    public static int ShutdownClient(UInt64 Instance, UInt64 Client)
    {
        int ret = Module1.ShutdownClient(Instance, Client);
        return ret;
    }
    public static int GetGracefulDisconnectEnabledTCP(UInt64 Instance)
    {
        int ret = Module1.GetGracefulDisconnectEnabledTCP(Instance);
        return ret;
    }
    /// <summary>
    /// The instance getter returns UInt32 while GetProfileSendTimeout returns UInt64, and
    /// SetProfileSendTimeout takes UInt32.
    /// </summary>
    public static UInt32 GetSendTimeout(UInt64 Instance)
    {
        UInt32 ret = Module1.GetSendTimeout(Instance);
        return ret;
    }
    public static UInt64 GetStoreAmountTCP(UInt64 Instance, UInt64 Client)
    {
        UInt64 ret = Module1.GetStoreAmountTCP(Instance, Client);
        return ret;
    }
    public static UInt64 GetStoreAmountUDP(UInt64 Instance, UInt64 Client)
    {
        UInt64 ret = Module1.GetStoreAmountUDP(Instance, Client);
        return ret;
    }
    /// <summary>
    /// Takes a packet handle along with the instance; SetProfilePostfixTCP and GetProfilePostfixTCP
    /// also take a packet handle.
    /// </summary>
    public static int GetPostfixTCP(UInt64 Instance, long Packet)
    {
        int ret = Module1.GetPostfixTCP(Instance, Packet);
        return ret;
    }
    public static int StartSound(int NoInputInstances, int NoOutputInstances)
    {
        // The int counts become ulong by explicit cast; in the default unchecked context a
        // negative count wraps, so -1 reaches Module1 as 18446744073709551615.
        int ret = Module1.StartSound((ulong)NoInputInstances, (ulong)NoOutputInstances);
        return ret;
    }
    public static int FinishSound()
    {
        int ret = Module1.FinishSound();
        return ret;
    }
    public static UInt64 GetNumInputInstances()
    {
        UInt64 ret = Module1.GetNumInputInstances();
        return ret;
    }
    public static UInt64 GetNumOutputInstances()
    {
        UInt64 ret = Module1.GetNumOutputInstances();
        return ret;
    }
    public static int FinishOutput(UInt64 InstanceID)
    {
        int ret = Module1.FinishOutput(InstanceID);
        return ret;
    }
    /// <summary>
    /// The sound output instance receives a packet handle, the same long type used throughout the
    /// packet methods.
    /// </summary>
    public static int PlayData(UInt64 InstanceID, long Packet)
    {
        int ret = Module1.PlayData(InstanceID, Packet);
        return ret;
    }
    public static int SetDataVolume(UInt16 BitsPerSample, long Packet, int PercentageChange)
    {
        // The int percentage becomes a double for Module1; every int converts to double exactly,
        // so 25 arrives as 25.0.
        int ret = Module1.SetDataVolume(BitsPerSample, Packet, (double)PercentageChange);
        return ret;
    }
    /// <summary>
    /// GetDataVolume takes the same BitsPerSample and Packet pair as SetDataVolume and returns
    /// Module1's int.
    /// </summary>
    public static int GetDataVolume(UInt16 BitsPerSample, long Packet)
    {
        int ret = Module1.GetDataVolume(BitsPerSample, Packet);
        return ret;
    }
    /// <summary>
    /// Output format getters read channels as ushort, samples per second as UInt64 and bits per
    /// sample as UInt16 for one instance.
    /// </summary>
    public static ushort GetOutputChannels(UInt64 InstanceID)
    {
        ushort ret = Module1.GetOutputChannels(InstanceID);
        return ret;
    }
    public static UInt64 GetOutputSamplesPerSec(UInt64 InstanceID)
    {
        UInt64 ret = Module1.GetOutputSamplesPerSec(InstanceID);
        return ret;
    }
    public static UInt16 GetOutputBitsPerSample(UInt64 InstanceID)
    {
        UInt16 ret = Module1.GetOutputBitsPerSample(InstanceID);
        return ret;
    }
    public static UInt64 GetOutputStoredDataCap(UInt64 InstanceID)
    {
        UInt64 ret = Module1.GetOutputStoredDataCap(InstanceID);
        return ret;
    }
    public static UInt64 GetOutputLastAddedCap(UInt64 InstanceID)
    {
        UInt64 ret = Module1.GetOutputLastAddedCap(InstanceID);
        return ret;
    }
    public static double GetHardwarePlaybackRate(UInt64 InstanceID)
    {
        double ret = Module1.GetHardwarePlaybackRate(InstanceID);
        return ret;
    }
    public static double GetHardwarePitch(UInt64 InstanceID)
    {
        double ret = Module1.GetHardwarePitch(InstanceID);
        return ret;
    }
    /// <summary>
    /// Left and right volumes are UInt16, matching the two UInt16 arguments SetHardwareVolume
    /// forwards.
    /// </summary>
    public static UInt16 GetHardwareVolumeLeft(UInt64 InstanceID)
    {
        UInt16 ret = Module1.GetHardwareVolumeLeft(InstanceID);
        return ret;
    }
    public static UInt16 GetHardwareVolumeRight(UInt64 InstanceID)
    {
        UInt16 ret = Module1.GetHardwareVolumeRight(InstanceID);
        return ret;
    }
    /// <summary>
    /// SetHardwarePlaybackRate and SetHardwarePitch forward a double unchanged and return Module1's
    /// int.
    /// </summary>
    public static int SetHardwarePlaybackRate(UInt64 InstanceID, double Rate)
    {
        int ret = Module1.SetHardwarePlaybackRate(InstanceID, Rate);
        return ret;
    }
    public static int SetHardwarePitch(UInt64 InstanceID, double Pitch)
    {
        int ret = Module1.SetHardwarePitch(InstanceID, Pitch);
        return ret;
    }
    public static int SetHardwareVolume(UInt64 InstanceID, UInt16 Left, UInt16 Right)
    {
        int ret = Module1.SetHardwareVolume(InstanceID, Left, Right);
        return ret;
    }
    public static int FinishInput(UInt64 InstanceID)
    {
        int ret = Module1.FinishInput(InstanceID);
        return ret;
    }
    public static int PauseInput(UInt64 InstanceID)
    {
        int ret = Module1.PauseInput(InstanceID);
        return ret;
    }
    public static int UnpauseInput(UInt64 InstanceID)
    {
        int ret = Module1.UnpauseInput(InstanceID);
        return ret;
    }
    /// <summary>
    /// Fills the given packet handle and returns Module1's UInt64 result unchanged.
    /// </summary>
    public static UInt64 GetInputData(UInt64 InstanceID, long Packet)
    {
        UInt64 ret = Module1.GetInputData(InstanceID, Packet);
        return ret;
    }
    /// <summary>
    /// GetInputUnpaused and GetInputPaused are separate calls that each return Module1's int.
    /// </summary>
    public static int GetInputUnpaused(UInt64 InstanceID)
    {
        int ret = Module1.GetInputUnpaused(InstanceID);
        return ret;
    }
    public static int GetInputPaused(UInt64 InstanceID)
    {
        int ret = Module1.GetInputPaused(InstanceID);
        return ret;
    }
    public static ushort GetInputChannels(UInt64 InstanceID)
    {
        ushort ret = Module1.GetInputChannels(InstanceID);
        return ret;
    }
    public static UInt64 GetInputSamplesPerSec(UInt64 InstanceID)
    {
        UInt64 ret = Module1.GetInputSamplesPerSec(InstanceID);
        return ret;
    }
    public static UInt16 GetInputBitsPerSample(UInt64 InstanceID)
    {
        UInt16 ret = Module1.GetInputBitsPerSample(InstanceID);
        return ret;
    }
    public static UInt64 GetInputNoBuffers(UInt64 InstanceID)
    {
        UInt64 ret = Module1.GetInputNoBuffers(InstanceID);
        return ret;
    }
    public static UInt64 GetInputTimeLength(UInt64 InstanceID)
    {
        UInt64 ret = Module1.GetInputTimeLength(InstanceID);
        return ret;
    }
    /// <summary>
    /// Device counts are UInt64 but device IDs elsewhere are uint, so an ID compared against a
    /// count may need a cast.
    /// </summary>
    public static UInt64 GetNumInputDevices()
    {
        UInt64 ret = Module1.GetNumInputDevices();
        return ret;
    }
    public static UInt64 GetNumOutputDevices()
    {
        UInt64 ret = Module1.GetNumOutputDevices();
        return ret;
    }
    /// <summary>
    /// Device queries take a uint DeviceID and an Output flag that picks output devices when true
    /// and input devices when false, going by Module1's parameter.
    /// </summary>
    public static UInt16 GetDeviceManuID(uint DeviceID, bool Output)
    {
        UInt16 ret = Module1.GetDeviceManuID(DeviceID, Output);
        return ret;
    }
    public static UInt16 GetDeviceProductID(uint DeviceID, bool Output)
    {
        UInt16 ret = Module1.GetDeviceProductID(DeviceID, Output);
        return ret;
    }
    public static byte GetDeviceDriverMinorVersion(uint DeviceID, bool Output)
    {
        byte ret = Module1.GetDeviceDriverMinorVersion(DeviceID, Output);
        return ret;
    }
    public static byte GetDeviceDriverMajorVersion(uint DeviceID, bool Output)
    {
        byte ret = Module1.GetDeviceDriverMajorVersion(DeviceID, Output);
        return ret;
    }
    /// <summary>
    /// The device name pointer is copied by ConvertStr and not released in this method.
    /// </summary>
    public static string GetDeviceName(uint DeviceID, bool Output)
    {
        sbyte* read = Module1.GetDeviceName(DeviceID, Output);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static int GetNagleEnabled(UInt64 Instance)
    {
        int ret = Module1.GetNagleEnabled(Instance);
        return ret;
    }
    /// <summary>
    /// The parameter is the packet handle, a long like in the other packet methods.
    /// </summary>
    public static UInt64 GetStringSize(long packet)
    {
        UInt64 ret = Module1.GetStringSize(packet);
        return ret;
    }
    /// <summary>
    /// TCP and UDP receive sizes are set together in one call but read back separately through
    /// GetProfileBufferSizeTCP and GetProfileBufferSizeUDP.
    /// </summary>
    public static int SetProfileBufferSizes(long profile, UInt64 recvSizeTCP, UInt64 recvSizeUDP)
    {
        int ret = Module1.SetProfileBufferSizes(profile, recvSizeTCP, recvSizeUDP);
        return ret;
    }
    public static int SetProfileEnabledUDP(long profile, bool option)
    {
        int ret = Module1.SetProfileEnabledUDP(profile, option);
        return ret;
    }
    public static int SetProfileAutoResizeTCP(long profile, bool autoResize)
    {
        int ret = Module1.SetProfileAutoResizeTCP(profile, autoResize);
        return ret;
    }
    public static int SetProfileHandshakeEnabled(long profile, bool option)
    {
        int ret = Module1.SetProfileHandshakeEnabled(profile, option);
        return ret;
    }
    /// <summary>
    /// The setter takes an sbyte while GetProfileModeTCP returns NetMode.ProtocolMode, so callers
    /// convert between the two themselves.
    /// </summary>
    public static int SetProfileModeTCP(long profile, sbyte modeTCP)
    {
        int ret = Module1.SetProfileModeTCP(profile, modeTCP);
        return ret;
    }
    public static int SetProfileGracefulDisconnectEnabled(long profile, bool option)
    {
        int ret = Module1.SetProfileGracefulDisconnectEnabled(profile, option);
        return ret;
    }
    public static int SetProfileSendTimeout(long profile, UInt32 timeoutMilliseconds)
    {
        int ret = Module1.SetProfileSendTimeout(profile, timeoutMilliseconds);
        return ret;
    }
    /// <summary>
    /// The profile setter takes a packet handle, and the getter GetProfilePostfixTCP takes a
    /// destination handle that Module1 receives.
    /// </summary>
    public static int SetProfilePostfixTCP(long profile, long packet)
    {
        int ret = Module1.SetProfilePostfixTCP(profile, packet);
        return ret;
    }
    public static int SetProfileNagleEnabledTCP(long profile, bool option)
    {
        int ret = Module1.SetProfileNagleEnabledTCP(profile, option);
        return ret;
    }
    public static int SetProfileServerTimeout(long profile, UInt64 timeoutMilliseconds)
    {
        int ret = Module1.SetProfileServerTimeout(profile, timeoutMilliseconds);
        return ret;
    }
    public static int SetProfileModeUDP(long profile, sbyte modeUDP)
    {
        int ret = Module1.SetProfileModeUDP(profile, modeUDP);
        return ret;
    }
    public static UInt64 GetProfileBufferSizeTCP(long profile)
    {
        UInt64 ret = Module1.GetProfileBufferSizeTCP(profile);
        return ret;
    }
    public static UInt64 GetProfileBufferSizeUDP(long profile)
    {
        UInt64 ret = Module1.GetProfileBufferSizeUDP(profile);
        return ret;
    }
    public static int GetProfileEnabledUDP(long profile)
    {
        int ret = Module1.GetProfileEnabledUDP(profile);
        return ret;
    }
    public static int GetProfileAutoResizeTCP(long profile)
    {
        int ret = Module1.GetProfileAutoResizeTCP(profile);
        return ret;
    }
    /// <summary>
    /// Returns NetMode.ProtocolMode directly from Module1, with no cast, unlike the instance getter
    /// GetModeTCP, which returns sbyte.
    /// </summary>
    public static NetMode.ProtocolMode GetProfileModeTCP(long profile)
    {
        NetMode.ProtocolMode ret = Module1.GetProfileModeTCP(profile);
        return ret;
    }
    public static int GetProfileHandshakeEnabled(long profile)
    {
        int ret = Module1.GetProfileHandshakeEnabled(profile);
        return ret;
    }
    public static int GetProfileGracefulDisconnectEnabled(long profile)
    {
        int ret = Module1.GetProfileGracefulDisconnectEnabled(profile);
        return ret;
    }
    public static UInt64 GetProfileSendTimeout(long profile)
    {
        UInt64 ret = Module1.GetProfileSendTimeout(profile);
        return ret;
    }
    public static int GetProfilePostfixTCP(long profile, long destination)
    {
        int ret = Module1.GetProfilePostfixTCP(profile, destination);
        return ret;
    }
    public static int GetProfileNagleEnabledTCP(long profile)
    {
        int ret = Module1.GetProfileNagleEnabledTCP(profile);
        return ret;
    }
    public static UInt64 GetProfileServerTimeout(long profile)
    {
        UInt64 ret = Module1.GetProfileServerTimeout(profile);
        return ret;
    }
    /// <summary>
    /// Profile IP strings are copied through ConvertStr like the instance IP strings; the pointer
    /// is not released here.
    /// </summary>
    public static string GetProfileLocalIPTCP(long profile)
    {
        sbyte* read = Module1.GetProfileLocalIPTCP(profile);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static UInt16 GetProfileLocalPortTCP(long profile)
    {
        UInt16 ret = Module1.GetProfileLocalPortTCP(profile);
        return ret;
    }
    public static string GetProfileLocalIPUDP(long profile)
    {
        sbyte* read = Module1.GetProfileLocalIPUDP(profile);
        String ret = Module1.ConvertStr(read);
        return ret;
    }
    public static UInt16 GetProfileLocalPortUDP(long profile)
    {
        UInt16 ret = Module1.GetProfileLocalPortUDP(profile);
        return ret;
    }
    public static NetMode.ProtocolMode GetProfileModeUDP(long profile)
    {
        NetMode.ProtocolMode ret = Module1.GetProfileModeUDP(profile);
        return ret;
    }
    /// <summary>
    /// Profiles are long handles; CreateInstanceProfileFrom builds one from an existing profile and
    /// DeleteInstanceProfile takes one back.
    /// </summary>
    public static long CreateInstanceProfile()
    {
        long ret = Module1.CreateInstanceProfile();
        return ret;
    }
    public static long CreateInstanceProfileFrom(long profile)
    {
        long ret = Module1.CreateInstanceProfileFrom(profile);
        return ret;
    }
    public static int DeleteInstanceProfile(long profile)
    {
        int ret = Module1.DeleteInstanceProfile(profile);
        return ret;
    }
    /// <summary>
    /// dest comes first and source second, and the long result is passed back unchanged.
    /// </summary>
    public static long AssignInstanceProfile(long dest, long source)
    {
        long ret = Module1.AssignInstanceProfile(dest, source);
        return ret;
    }
    public static int CompareInstanceProfile(long profile1, long profile2)
    {
        int ret = Module1.CompareInstanceProfile(profile1, profile2);
        return ret;
    }
    public static bool GetConnecting(UInt64 instanceID)
    {
        // Converts Module1's result to bool explicitly, as GetErrorFlag does.
        return (bool)Module1.GetConnecting(instanceID);
    }
    /// <summary>
    /// Sound profiles are long handles separate from instance profiles and are released with
    /// DeleteSoundProfile.
    /// </summary>
    public static long CreateSoundProfile()
    {
        long ret = Module1.CreateSoundProfile();
        return ret;
    }
    public static int DeleteSoundProfile(long profile)
    {
        int ret = Module1.DeleteSoundProfile(profile);
        return ret;
    }
    /// <summary>
    /// khz is a uint while bits and channels are UInt16; the three preset setters below take only
    /// the profile.
    /// </summary>
    public static int SetSoundProfile(long profile, uint khz, UInt16 bitsPerSample, UInt16 channels)
    {
        int ret = Module1.SetSoundProfile(profile, khz, bitsPerSample, channels);
        return ret;
    }
    public static int SetSoundProfileHighQuality(long profile)
    {
        int ret = Module1.SetSoundProfileHighQuality(profile);
        return ret;
    }
    public static int SetSoundProfileMediumQuality(long profile)
    {
        int ret = Module1.SetSoundProfileMediumQuality(profile);
        return ret;
    }
    public static int SetSoundProfileLowQuality(long profile)
    {
        int ret = Module1.SetSoundProfileLowQuality(profile);
        return ret;
    }
    public static UInt16 GetSoundProfileChannels(long profile)
    {
        UInt16 ret = Module1.GetSoundProfileChannels(profile);
        return ret;
    }
    public static uint GetSoundProfileSamplesPerSecond(long profile)
    {
        uint ret = Module1.GetSoundProfileSamplesPerSecond(profile);
        return ret;
    }
    public static UInt16 GetSoundProfileBitsPerSample(long profile)
    {
        UInt16 ret = Module1.GetSoundProfileBitsPerSample(profile);
        return ret;
    }
    /// <summary>
    /// The output device ID is uint and the sound format is a long profile handle, the type
    /// returned by CreateSoundProfile.
    /// </summary>
    public static int StartOutput(UInt64 instanceID, uint outputDeviceID, UInt64 msStoredDataCap, UInt64 timeGapCap, long soundFormat)
    {
        int ret = Module1.StartOutput(instanceID, outputDeviceID, msStoredDataCap, timeGapCap, soundFormat);
        return ret;
    }
    /// <summary>
    /// StartInput takes a buffer count and buffer time length in place of StartOutput's two caps,
    /// with the device ID and format passed the same way.
    /// </summary>
    public static int StartInput(UInt64 instanceID, uint inputDeviceID, UInt64 numBuffers, UInt64 buffTimeLength, long soundFormat)
    {
        int ret = Module1.StartInput(instanceID, inputDeviceID, numBuffers, buffTimeLength, soundFormat);
        return ret;
    }
    /// <summary>
    /// The format check takes the same khz, bits and channels types as SetSoundProfile, plus the
    /// device ID and output flag.
    /// </summary>
    public static int GetDeviceFormatSupport(uint deviceID, bool output, uint khz, UInt16 bits, UInt16 channels)
    {
        int ret = Module1.GetDeviceFormatSupport(deviceID, output, khz, bits, channels);
        return ret;
    }
    public static UInt16 GetDeviceMaxChannels(uint deviceID, bool output)
    {
        UInt16 ret = Module1.GetDeviceMaxChannels(deviceID, output);
        return ret;
    }
    /// <summary>
    /// These capability queries take only an output device ID as uint and return Module1's int.
    /// </summary>
    public static int GetIndependentVolumeControlSupported(uint outputDeviceID)
    {
        int ret = Module1.GetIndependentVolumeControlSupported(outputDeviceID);
        return ret;
    }
    public static int GetVolumeControlSupported(uint outputDeviceID)
    {
        int ret = Module1.GetVolumeControlSupported(outputDeviceID);
        return ret;
    }
    public static int GetSampleAccurate(uint outputDeviceID)
    {
        int ret = Module1.GetSampleAccurate(outputDeviceID);
        return ret;
    }
    public static int GetPlaybackRateControlSupported(uint outputDeviceID)
    {
        int ret = Module1.GetPlaybackRateControlSupported(outputDeviceID);
        return ret;
    }
    public static int GetPitchControlSupported(uint outputDeviceID)
    {
        int ret = Module1.GetPitchControlSupported(outputDeviceID);
        return ret;
    }
    public static int GetProfileDecryptKeyLoadedUDP(long profile)
    {
        int ret = Module1.GetProfileDecryptKeyLoadedUDP(profile);
        return ret;
    }
    /// <summary>
    /// The UDP decrypt key is a long handle, the same type returned by the CreateKey methods.
    /// </summary>
    public static long GetProfileDecryptKeyUDP(long profile)
    {
        long ret = Module1.GetProfileDecryptKeyUDP(profile);
        return ret;
    }
    public static int SetProfileDecryptKeyUDP(long profile, long key)
    {
        int ret = Module1.SetProfileDecryptKeyUDP(profile, key);
        return ret;
    }
    public static int SetProfileReusableUDP(long profile, bool option)
    {
        int ret = Module1.SetProfileReusableUDP(profile, option);
        return ret;
    }
    public static int GetProfileReusableUDP(long profile)
    {
        int ret = Module1.GetProfileReusableUDP(profile);
        return ret;
    }
    public static UInt64 GetProfileNumOperationsUDP(long profile)
    {
        UInt64 ret = Module1.GetProfileNumOperationsUDP(profile);
        return ret;
    }
    public static int SetProfileNumOperationsUDP(long profile, UInt64 numOperations)
    {
        int ret = Module1.SetProfileNumOperationsUDP(profile, numOperations);
        return ret;
    }
    /// <summary>
    /// Send and receive limits are set as TCP and UDP pairs in one call but each is read back by
    /// its own getter.
    /// </summary>
    public static int SetProfileSendMemoryLimit(long profile, UInt64 memoryLimitTCP, UInt64 memoryLimitUDP)
    {
        int ret = Module1.SetProfileSendMemoryLimit(profile, memoryLimitTCP, memoryLimitUDP);
        return ret;
    }
    public static int SetProfileRecvMemoryLimit(long profile, UInt64 memoryLimitTCP, UInt64 memoryLimitUDP)
    {
        int ret = Module1.SetProfileRecvMemoryLimit(profile, memoryLimitTCP, memoryLimitUDP);
        return ret;
    }
    public static UInt64 GetProfileSendMemoryLimitTCP(long profile)
    {
        UInt64 ret = Module1.GetProfileSendMemoryLimitTCP(profile);
        return ret;
    }
    public static UInt64 GetProfileRecvMemoryLimitTCP(long profile)
    {
        UInt64 ret = Module1.GetProfileRecvMemoryLimitTCP(profile);
        return ret;
    }
    public static UInt64 GetProfileSendMemoryLimitUDP(long profile)
    {
        UInt64 ret = Module1.GetProfileSendMemoryLimitUDP(profile);
        return ret;
    }
    public static UInt64 GetProfileRecvMemoryLimitUDP(long profile)
    {
        UInt64 ret = Module1.GetProfileRecvMemoryLimitUDP(profile);
        return ret;
    }
    /// <summary>
    /// The recycle settings take a packet count and a packet memory size per protocol, each read
    /// back separately below.
    /// </summary>
    public static int SetProfileMemoryRecycleTCP(long profile, UInt64 numberOfPackets, UInt64 memorySizeOfPackets)
    {
        int ret = Module1.SetProfileMemoryRecycleTCP(profile, numberOfPackets, memorySizeOfPackets);
        return ret;
    }
    public static int SetProfileMemoryRecycleUDP(long profile, UInt64 numberOfPackets, UInt64 memorySizeOfPackets)
    {
        int ret = Module1.SetProfileMemoryRecycleUDP(profile, numberOfPackets, memorySizeOfPackets);
        return ret;
    }
    public static UInt64 GetProfileMemoryRecycleNumberOfPacketsTCP(long profile)
    {
        UInt64 ret = Module1.GetProfileMemoryRecycleNumberOfPacketsTCP(profile);
        return ret;
    }
    public static UInt64 GetProfileMemoryRecycleMemorySizeOfPacketsTCP(long profile)
    {
        UInt64 ret = Module1.GetProfileMemoryRecycleMemorySizeOfPacketsTCP(profile);
        return ret;
    }
    public static UInt64 GetProfileMemoryRecycleNumberOfPacketsUDP(long profile)
    {
        UInt64 ret = Module1.GetProfileMemoryRecycleNumberOfPacketsUDP(profile);
        return ret;
    }
    public static UInt64 GetProfileMemoryRecycleMemorySizeOfPacketsUDP(long profile)
    {
        UInt64 ret = Module1.GetProfileMemoryRecycleMemorySizeOfPacketsUDP(profile);
        return ret;
    }
    /// <summary>
    /// TCP memory limits are per client, so these calls take instance and client together.
    /// </summary>
    public static int SetSendMemoryLimitTCP(UInt64 instanceID, UInt64 clientID, UInt64 newLimit)
    {
        int ret = Module1.SetSendMemoryLimitTCP(instanceID, clientID, newLimit);
        return ret;
    }
    public static int SetRecvMemoryLimitTCP(UInt64 instanceID, UInt64 clientID, UInt64 newLimit)
    {
        int ret = Module1.SetRecvMemoryLimitTCP(instanceID, clientID, newLimit);
        return ret;
    }
    public static UInt64 GetSendMemoryLimitTCP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.GetSendMemoryLimitTCP(instanceID, clientID);
        return ret;
    }
    public static UInt64 GetRecvMemoryLimitTCP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.GetRecvMemoryLimitTCP(instanceID, clientID);
        return ret;
    }
    public static UInt64 GetSendMemorySizeTCP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.GetSendMemorySizeTCP(instanceID, clientID);
        return ret;
    }
    public static UInt64 GetRecvMemorySizeTCP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.GetRecvMemorySizeTCP(instanceID, clientID);
        return ret;
    }
    /// <summary>
    /// The UDP send limit is per instance and takes no client, unlike the UDP receive limit.
    /// </summary>
    public static int SetSendMemoryLimitUDP(UInt64 instanceID, UInt64 newLimit)
    {
        int ret = Module1.SetSendMemoryLimitUDP(instanceID, newLimit);
        return ret;
    }
    /// <summary>
    /// The argument order here is instance, limit, client, unlike SetRecvMemoryLimitTCP's instance,
    /// client, limit, so swapping them compiles but passes the wrong values.
    /// </summary>
    public static int SetRecvMemoryLimitUDP(UInt64 instanceID, UInt64 newLimit, UInt64 clientID)
    {
        int ret = Module1.SetRecvMemoryLimitUDP(instanceID, newLimit, clientID);
        return ret;
    }
    public static UInt64 GetSendMemoryLimitUDP(UInt64 instanceID)
    {
        UInt64 ret = Module1.GetSendMemoryLimitUDP(instanceID);
        return ret;
    }
    public static UInt64 GetRecvMemoryLimitUDP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.GetRecvMemoryLimitUDP(instanceID, clientID);
        return ret;
    }
    public static UInt64 GetSendMemorySizeUDP(UInt64 instanceID)
    {
        UInt64 ret = Module1.GetSendMemorySizeUDP(instanceID);
        return ret;
    }
    /// <summary>
    /// Returns Module1's UInt64 for the instance and client pair, matching the argument order of
    /// GetRecvMemoryLimitUDP.
    /// </summary>
    public static UInt64 GetRecvMemorySizeUDP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.GetRecvMemorySizeUDP(instanceID, clientID);
        return ret;
    }
}
