/*
 * Exposes a native layer covering networking, packet encryption, NAT port mapping and sound
 * capture and playback. Each static method forwards its arguments to Module1 and returns the
 * reply. No method checks arguments, handles or ranges on the managed side, so every validation
 * and failure result comes from Module1. The handles connect the groups: a key handle from the
 * CreateKey methods goes to Encrypt, Decrypt and the profile's UDP decrypt key. A profile handle
 * from CreateInstanceProfile goes to StartServer and Connect, and packet handles go to sends,
 * receives, PlayData and GetInputData.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Every member is a static pass-through to Module1. Packets, keys and profiles are int handles and
/// instances are uint IDs, all owned by the native layer. Results come back unchanged except where
/// a member casts them.
/// </summary>
public class NetworkApi {
    /// <summary>
    /// Destination comes before From. AssignInstanceProfile uses the same order with dest and
    /// source. Both arguments are plain ints, so a swapped call still compiles and acts on the
    /// wrong packet.
    /// </summary>
    public static int AddPacket(int Destination, int From) {
        return Module1.AddPacket(Destination, From);
    }
    public static int EqualPacket(int Destination, int From) {
        return Module1.EqualPacket(Destination, From);
    }
    public static int ComparePacket(int Packet1, int Packet2) {
        return Module1.ComparePacket(Packet1, Packet2);
    }
    /// <summary>
    /// The unsafe modifier, found on every string-returning method here, requires the project to
    /// allow unsafe code. ConvertStr works on the native sbyte pointer form that GetString shows.
    /// </summary>
    public unsafe static string GetErrorCommand() {
        return Module1.ConvertStr(Module1.GetErrorCommand());
    }
    public unsafe static string GetErrorFile() {
        return Module1.ConvertStr(Module1.GetErrorFile());
    }
    public static uint GetNumInstances() {
        return Module1.GetNumInstances();
    }
    /// <summary>
    /// The U1 attribute marks Block as a one-byte value for any interop marshalling of this
    /// signature; a direct managed call passes the bool unchanged. Key takes the same kind of int
    /// handle that the CreateKey methods return and DeleteKey accepts.
    /// </summary>
    public static int Encrypt(int Packet, int Key, [MarshalAs(UnmanagedType.U1)] bool Block) {
        return Module1.Encrypt(Packet, Key, Block);
    }
    public static int Decrypt(int Packet, int Key, [MarshalAs(UnmanagedType.U1)] bool Block) {
        return Module1.Decrypt(Packet, Key, Block);
    }
    public static int GetLastEncryptionOperationFinished(int Packet) {
        return Module1.GetLastEncryptionOperationFinished(Packet);
    }
    /// <summary>
    /// Four 64-bit longs make 4 × 64 = 256 bits, while CreateKey192 takes three (192) and
    /// CreateKey128 takes two (128). If Module1 returns a wider integer, the default unchecked cast
    /// keeps only its low 32 bits.
    /// </summary>
    public static int CreateKey256(long key1, long key2, long key3, long key4) {
        return (int)Module1.CreateKey256(key1, key2, key3, key4);
    }
    public static int CreateKey192(long key1, long key2, long key3) {
        return (int)Module1.CreateKey192(key1, key2, key3);
    }
    public static int CreateKey128(long key1, long key2) {
        return (int)Module1.CreateKey128(key1, key2);
    }
    public static int DeleteKey(int Key) {
        return Module1.DeleteKey(Key);
    }
    public static int DisconnectClient(uint Instance, uint ClientID) {
        return Module1.DisconnectClient(Instance, ClientID);
    }
    /// <summary>
    /// The unchecked (uint) cast changes nothing for an unsigned result. If Module1 returns a
    /// signed int, -1 would become 4294967295.
    /// </summary>
    public static uint ClientConnected(uint Instance, uint ClientID) {
        return (uint) Module1.ClientConnected(Instance, ClientID);
    }
    /// <summary>
    /// The (long) cast widens a narrower signed result without loss. A 32-bit unsigned value such
    /// as 4294967295 also stays 4294967295 and does not become -1.
    /// </summary>
    public static long GetErrorLine() {
        return (long) Module1.GetErrorLine();
    }
    public static long GetErrorCode() {
        return Module1.GetErrorCode();
    }
    /// <summary>
    /// The Add and Get methods pair up by C# type. AddInt takes an int and GetInt returns one, and
    /// AddUnsignedShort takes a ushort and GetUnsignedShort returns one. Using the wrong member of
    /// a pair changes the width handed to Module1: 4 bytes for int, 2 for ushort.
    /// </summary>
    public static int AddInt(int Packet, int Add) {
        return Module1.AddInt(Packet, Add);
    }
    public static int AddLong(int Packet, long Add) {
        return Module1.AddLong(Packet, Add);
    }
    public static int AddFloat(int Packet, float Add) {
        return Module1.AddFloat(Packet, Add);
    }
    /// <summary>
    /// The byte parameter covers 0..255, while AddByte takes an sbyte covering -128..127. A value
    /// of 200 fits here but does not fit AddByte without a cast.
    /// </summary>
    public static int AddUnsignedByte(int Packet, byte Add) {
        return Module1.AddUnsignedByte(Packet, Add);
    }
    public static int AddDouble(int Packet, double Add) {
        return Module1.AddDouble(Packet, Add);
    }
    public static int AddUnsignedShort(int Packet, ushort Add) {
        return Module1.AddUnsignedShort(Packet, Add);
    }
    public static int AddUnsignedInt(int Packet, uint Add) {
        return Module1.AddUnsignedInt(Packet, Add);
    }
    /// <summary>
    /// The result is converted to uint, the same type that the ClientID parameters of the send,
    /// receive and client-query methods take.
    /// </summary>
    public static uint GetClientFrom(int Packet) {
        return (uint)Module1.GetClientFrom(Packet);
    }
    public static uint GetLocalInterfaceAmount() {
        return Module1.GetLocalInterfaceAmount();
    }
    public static int GetInt(int Packet) {
        return Module1.GetInt(Packet);
    }
    public static long GetLong(int Packet) {
        return Module1.GetLong(Packet);
    }
    public static byte GetUnsignedByte(int Packet) {
        return Module1.GetUnsignedByte(Packet);
    }
    public static double GetDouble(int Packet) {
        return Module1.GetDouble(Packet);
    }
    public static ushort GetUnsignedShort(int Packet) {
        return Module1.GetUnsignedShort(Packet);
    }
    /// <summary>
    /// If Module1 returns the value as a signed int, the unchecked cast restores the unsigned
    /// reading. For example, -1 reads as 4294967295.
    /// </summary>
    public static uint GetUnsignedInt(int Packet) {
        return (uint)Module1.GetUnsignedInt(Packet);
    }
    public static uint GetAge(int Packet) {
        return (uint)Module1.GetAge(Packet);
    }
    public static uint GetPacketRemainder(int Packet) {
        return (uint)Module1.GetPacketRemainder(Packet);
    }
    public static int ClearPacket(int Packet) {
        return Module1.ClearPacket(Packet);
    }
    /// <summary>
    /// Returns a double, unlike the int and uint results nearly everywhere else.
    /// </summary>
    public static double GetPercentTCP(uint Instance, uint ClientID) {
        return Module1.GetPercentTCP(Instance, ClientID);
    }
    /// <summary>
    /// Data is a 32-bit uint whatever the native size_t width is, so values above 4294967295 cannot
    /// be passed through this method.
    /// </summary>
    public static int AddSizeT(int Packet, uint Data) {
        return Module1.AddSizeT(Packet, Data);
    }
    /// <summary>
    /// If the native size is 64-bit, the unchecked cast keeps only the low 32 bits, so 4294967296
    /// would read back as 0.
    /// </summary>
    public static uint GetSizeT(int Packet) {
        return (uint)Module1.GetSizeT(Packet);
    }
    /// <summary>
    /// Keep_packet and Block_until_sent are separate one-byte flags. ClientID names a single
    /// destination, whereas SendAllUDP takes Client_exclude in that role instead.
    /// </summary>
    public static int SendUDP(uint Instance, int Packet, uint ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent) {
        return Module1.SendUDP(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
    }
    public static int SendTCP(uint Instance, int Packet, uint ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent) {
        return Module1.SendTCP(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
    }
    /// <summary>
    /// Client_exclude comes after the two flags, while SendTCP puts ClientID before them. The order
    /// is positional, so calls copied between the single-client and all-client forms need
    /// reordering.
    /// </summary>
    public static int SendAllTCP(uint Instance, int Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, uint Client_exclude) {
        return Module1.SendAllTCP(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
    }
    public static int SendAllUDP(uint Instance, int Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, uint Client_exclude) {
        return Module1.SendAllUDP(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
    }
    /// <summary>
    /// The result is converted to uint. RecvUDP needs an extra OperationID, which RecvTCP does not
    /// take.
    /// </summary>
    public static uint RecvTCP(uint Instance, int Packet, uint ClientID) {
        return (uint)Module1.RecvTCP(Instance, Packet, ClientID);
    }
    public static uint RecvUDP(uint Instance, int Packet, uint ClientID, uint OperationID) {
        return (uint)Module1.RecvUDP(Instance, Packet, ClientID, OperationID);
    }
    /// <summary>
    /// Both counts are uint, so negative literals do not compile. The two are the same type,
    /// however, so swapping instances and threads compiles silently.
    /// </summary>
    public static int Start(uint Number_of_instances, uint Number_of_threads) {
        return Module1.Start(Number_of_instances, Number_of_threads);
    }
    /// <summary>
    /// Profile is the same int profile handle that Connect takes.
    /// </summary>
    public static int StartServer(uint Instance, uint MaxClients, int Profile) {
        return Module1.StartServer(Instance, MaxClients, Profile);
    }
    /// <summary>
    /// The seconds value is forwarded without conversion. SetProfileServerTimeout forwards its
    /// millisecond-named value the same way, so 30 passed to either arrives as 30.
    /// </summary>
    public static int SetServerTimeout(uint Instance, uint Timeout_in_seconds) {
        return Module1.SetServerTimeout(Instance, Timeout_in_seconds);
    }
    public static uint GetServerTimeout(uint Instance) {
        return (uint)Module1.GetServerTimeout(Instance);
    }
    /// <summary>
    /// ClientJoined returns Module1's value with no cast, while ClientLeft below applies a (uint)
    /// cast. Both end up as uint client values.
    /// </summary>
    public static uint ClientJoined(uint Instance) {
        return Module1.ClientJoined(Instance);
    }
    public static uint ClientLeft(uint Instance) {
        return (uint)Module1.ClientLeft(Instance);
    }
    /// <summary>
    /// The (int) cast changes nothing if Module1 already returns an int. If it returns an enum, the
    /// cast yields the underlying number.
    /// </summary>
    public static int PollConnect(uint Instance) {
        return (int) Module1.PollConnect(Instance);
    }
    /// <summary>
    /// Starts a client's connection to a server; Block waits until it is connected. Profile is a
    /// handle from CreateInstanceProfile.
    /// </summary>
    public static int Connect(uint Instance, string IP_TCP, ushort Port_TCP, string IP_UDP, ushort Port_UDP, uint Timeout_seconds, [MarshalAs(UnmanagedType.U1)] bool Block, int Profile) {
        // The TCP and UDP endpoints travel as separate address and port pairs, so the UDP side can
        // name a different host or port from the TCP side. The address strings go to Module1 as
        // managed strings.
        return Module1.Connect(Instance, IP_TCP, Port_TCP, IP_UDP, Port_UDP, Timeout_seconds, Block, Profile);
    }
    public static int StopConnect(uint Instance) {
        return Module1.StopConnect(Instance);
    }
    /// <summary>
    /// Together with GetThreads, this gives a value a caller can compare with the Number_of_threads
    /// passed to Start.
    /// </summary>
    public static uint GetLogicalCPU() {
        return (uint)Module1.GetLogicalCPU();
    }
    public static int Finish(uint Instance) {
        return Module1.Finish(Instance);
    }
    public static uint GetMaxClients(uint Instance) {
        return (uint)Module1.GetMaxClients(Instance);
    }
    public static uint GetMaxOperations(uint Instance) {
        return (uint)Module1.GetMaxOperations(Instance);
    }
    public static uint GetRecvSizeTCP(uint Instance, uint ClientID) {
        return (uint)Module1.GetRecvSizeTCP(Instance, ClientID);
    }
    public static uint GetRecvSizeUDP(uint Instance) {
        return (uint)Module1.GetRecvSizeUDP(Instance);
    }
    public static uint GetThreads() {
        return Module1.GetThreads();
    }
    /// <summary>
    /// If the native state is wider than 8 bits, the cast keeps only the low 8. A value of 200
    /// would read as -56, so only values in -128..127 come through intact.
    /// </summary>
    public static sbyte GetState(uint Instance) {
        return (sbyte)Module1.GetState(Instance);
    }
    public static sbyte GetModeUDP(uint Instance) {
        return (sbyte) Module1.GetModeUDP(Instance);
    }
    /// <summary>
    /// Mode is forwarded as an int. ToggleErrorMode takes the same int form.
    /// </summary>
    public static int GetErrorMode(int Mode) {
        return Module1.GetErrorMode(Mode);
    }
    public static int GetEnabledUDP(uint Instance) {
        return Module1.GetEnabledUDP(Instance);
    }
    public static ushort GetLocalPortTCP(uint Instance) {
        return Module1.GetLocalPortTCP(Instance);
    }
    public static ushort GetLocalPortUDP(uint Instance) {
        return Module1.GetLocalPortUDP(Instance);
    }
    public static ushort GetConnectPortTCP(uint Instance) {
        return Module1.GetConnectPortTCP(Instance);
    }
    public static ushort GetConnectPortUDP(uint Instance) {
        return Module1.GetConnectPortUDP(Instance);
    }
    /// <summary>
    /// Ports are returned as ushort, covering 0..65535.
    /// </summary>
    public static ushort GetClientPortTCP(uint Instance, uint ClientID) {
        return Module1.GetClientPortTCP(Instance, ClientID);
    }
    public static ushort GetClientPortUDP(uint Instance, uint ClientID) {
        return Module1.GetClientPortUDP(Instance, ClientID);
    }
    public static uint GetClientID(uint Instance) {
        return (uint)Module1.GetClientID(Instance);
    }
    /// <summary>
    /// The (int) cast gives the returned handle the int form that every Packet parameter in this
    /// class uses.
    /// </summary>
    public static int CreatePacket() {
        return (int)Module1.CreatePacket();
    }
    public static int DeletePacket(int Packet) {
        return Module1.DeletePacket(Packet);
    }
    /// <summary>
    /// Size is a uint, so negative sizes cannot be expressed. No comparison with GetUsedSize or
    /// GetCursor happens here; such rules are left to Module1.
    /// </summary>
    public static int SetMemorySize(int Packet, uint Size) {
        return Module1.SetMemorySize(Packet, Size);
    }
    public static uint GetMemorySize(int Packet) {
        return (uint)Module1.GetMemorySize(Packet);
    }
    public static int SetUsedSize(int Packet, uint Size) {
        return Module1.SetUsedSize(Packet, Size);
    }
    public static uint GetUsedSize(int Packet) {
        return (uint)Module1.GetUsedSize(Packet);
    }
    /// <summary>
    /// Position is forwarded as given. For example, SetCursor(p, 8) reaches Module1 as 8 even if
    /// the used size is smaller.
    /// </summary>
    public static int SetCursor(int Packet, uint Position) {
        return Module1.SetCursor(Packet, Position);
    }
    public static uint GetCursor(int Packet) {
        return (uint)Module1.GetCursor(Packet);
    }
    public static uint GetOperation(int Packet) {
        return (uint)Module1.GetOperation(Packet);
    }
    public static uint GetInstance(int Packet) {
        return (uint)Module1.GetInstance(Packet);
    }
    /// <summary>
    /// Unlike the other string getters, this one passes the raw GetLocalInterface result through
    /// new_IdxString first, and ConvertStr reads that result.
    /// </summary>
    public unsafe static string GetLocalInterface(uint Number) {
        return Module1.ConvertStr(Module1.new_IdxString(Module1.GetLocalInterface(Number)));
    }
    public unsafe static string GetHostName() {
        return Module1.ConvertStr(Module1.GetHostName());
    }
    public static ulong GetUnsignedLong(int Packet) {
        return Module1.GetUnsignedLong(Packet);
    }
    /// <summary>
    /// The sbyte return covers -128..127, while GetUnsignedByte returns a byte covering 0..255. If
    /// both read the same stored byte, an all-ones bit pattern comes back as -1 here and as 255
    /// there.
    /// </summary>
    public static sbyte GetByte(int Packet) {
        return Module1.GetByte(Packet);
    }
    public static short GetShort(int Packet) {
        return Module1.GetShort(Packet);
    }
    /// <summary>
    /// The ulong parameter covers values above long.MaxValue that AddLong cannot take.
    /// GetUnsignedLong is the matching reader.
    /// </summary>
    public static int AddUnsignedLong(int Packet, ulong Add) {
        return Module1.AddUnsignedLong(Packet, Add);
    }
    public static int AddByte(int Packet, sbyte Add) {
        return Module1.AddByte(Packet, Add);
    }
    public static int AddShort(int Packet, short Add) {
        return Module1.AddShort(Packet, Add);
    }
    public unsafe static string GetErrorOperation() {
        return Module1.ConvertStr(Module1.GetErrorOperation());
    }
    public unsafe static string GetErrorFull() {
        return Module1.ConvertStr(Module1.GetErrorFull());
    }
    public static float GetFloat(int Packet) {
        return Module1.GetFloat(Packet);
    }
    /// <summary>
    /// Length and NullTerminated are passed through unchanged. GetStringSize is the separate query
    /// for a packet's string size.
    /// </summary>
    public unsafe static string GetString(int Packet, uint Length, [MarshalAs(UnmanagedType.U1)] bool NullTerminated) {
        // The buffer is kept in a local rather than handed straight to ConvertStr, so it can be
        // released after it has been read.
        sbyte* buf = Module1.GetString(Packet, Length, NullTerminated);
        string str = Module1.ConvertStr(buf);
        // This call releases the buffer only after ConvertStr has produced the managed string.
        // Moving it above the conversion would make ConvertStr read released memory.
        Module1.delete_IdxString(buf);
        return str;
    }
    /// <summary>
    /// The per-instance address getters come in TCP and UDP pairs, for local, connect-target and
    /// client endpoints. The client variants also take a ClientID.
    /// </summary>
    public unsafe static string GetLocalIPTCP(uint Instance) {
        return Module1.ConvertStr(Module1.GetLocalIPTCP(Instance));
    }
    public unsafe static string GetLocalIPUDP(uint Instance) {
        return Module1.ConvertStr(Module1.GetLocalIPUDP(Instance));
    }
    public unsafe static string GetConnectIPTCP(uint Instance) {
        return Module1.ConvertStr(Module1.GetConnectIPTCP(Instance));
    }
    public unsafe static string GetConnectIPUDP(uint Instance) {
        return Module1.ConvertStr(Module1.GetConnectIPUDP(Instance));
    }
    public unsafe static string GetClientIPTCP(uint Instance, uint ClientID) {
        return Module1.ConvertStr(Module1.GetClientIPTCP(Instance, ClientID));
    }
    public unsafe static string GetClientIPUDP(uint Instance, uint ClientID) {
        return Module1.ConvertStr(Module1.GetClientIPUDP(Instance, ClientID));
    }
    /// <summary>
    /// The port-map getters are keyed by a uint PortMapID. GetPortMapAmount gives the count of port
    /// maps.
    /// </summary>
    public unsafe static string GetPortMapExternalIP(uint PortMapID) {
        return Module1.ConvertStr(Module1.GetPortMapExternalIP(PortMapID));
    }
    public unsafe static string GetPortMapProtocol(uint PortMapID) {
        return Module1.ConvertStr(Module1.GetPortMapProtocol(PortMapID));
    }
    public unsafe static string GetPortMapInternalIP(uint PortMapID) {
        return Module1.ConvertStr(Module1.GetPortMapInternalIP(PortMapID));
    }
    public unsafe static string GetPortMapDescription(uint PortMapID) {
        return Module1.ConvertStr(Module1.GetPortMapDescription(PortMapID));
    }
    public static int PollNAT() {
        return Module1.PollNAT();
    }
    /// <summary>
    /// The (int) cast here, as on FinishNAT, UpdateNAT and the port-map setters, yields the
    /// underlying number if Module1 returns an enum. An int result passes unchanged.
    /// </summary>
    public static int StartNAT([MarshalAs(UnmanagedType.U1)] bool Block) {
        return (int)Module1.StartNAT(Block);
    }
    public static int FinishNAT() {
        return (int)Module1.FinishNAT();
    }
    public static int UpdateNAT([MarshalAs(UnmanagedType.U1)] bool Block) {
        return (int)Module1.UpdateNAT(Block);
    }
    public static uint GetPortMapAmount() {
        return (uint)Module1.GetPortMapAmount();
    }
    public static int EnablePortMap(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        return (int)Module1.EnablePortMap(PortMapID, Block);
    }
    public static int DisablePortMap(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        return (int)Module1.DisablePortMap(PortMapID, Block);
    }
    /// <summary>
    /// InternalPort is an int rather than the ushort used for ports elsewhere. Values outside
    /// 0..65535 therefore compile and reach Module1 with no check here.
    /// </summary>
    public static int SetPortMapInternalPort(uint PortMapID, int InternalPort, [MarshalAs(UnmanagedType.U1)] bool Block) {
        return (int)Module1.SetPortMapInternalPort(PortMapID, InternalPort, Block);
    }
    /// <summary>
    /// The external and internal port getters also return int, unlike the ushort returned by the
    /// instance port getters.
    /// </summary>
    public static int GetPortMapExternalPort(uint PortMapID) {
        return Module1.GetPortMapExternalPort(PortMapID);
    }
    public static int GetPortMapInternalPort(uint PortMapID) {
        return Module1.GetPortMapInternalPort(PortMapID);
    }
    public static int GetPortMapEnabled(uint PortMapID) {
        return Module1.GetPortMapEnabled(PortMapID);
    }
    public static int DeletePortMapA(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        return (int)Module1.DeletePortMapA(PortMapID, Block);
    }
    public unsafe static string GetVersion() {
        return Module1.ConvertStr(Module1.GetVersion());
    }
    /// <summary>
    /// The return attribute marks the bool as one byte for any interop marshalling, matching the U1
    /// bool parameters elsewhere.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetErrorFlag() {
        return Module1.GetErrorFlag();
    }
    public static void SetErrorFlag() {
        Module1.SetErrorFlag();
    }
    public static void ClearErrorFlag() {
        Module1.ClearErrorFlag();
    }
    public static int ToggleErrorMode(int Mode) {
        return Module1.ToggleErrorMode(Mode);
    }
    /// <summary>
    /// StartPos and Amount are forwarded as given. For example, Erase(p, 4, 2) sends 4 and 2 to
    /// Module1 with no range check against GetUsedSize.
    /// </summary>
    public static int Erase(int Packet, uint StartPos, uint Amount) {
        return Module1.Erase(Packet, StartPos, Amount);
    }
    public static int Insert(int Packet, uint Amount) {
        return Module1.Insert(Packet, Amount);
    }
    /// <summary>
    /// Returns a new int packet handle, converted by cast in the same way as CreatePacket.
    /// </summary>
    public static int CreatePacketFromPacket(int FromPacket) {
        return (int)Module1.CreatePacketFromPacket(FromPacket);
    }
    public static int ChangeMemorySize(int Packet, uint Size) {
        return Module1.ChangeMemorySize(Packet, Size);
    }
    public static int FlushRecvTCP(uint Instance, uint Client) {
        return Module1.FlushRecvTCP(Instance, Client);
    }
    public static int FlushRecvUDP(uint Instance, uint Client) {
        return Module1.FlushRecvUDP(Instance, Client);
    }
    /// <summary>
    /// iSize is a uint, forwarded with no lower or upper bound applied here.
    /// </summary>
    public static int ChangeBufferSizeTCP(uint Instance, uint Client, uint iSize) {
        return Module1.ChangeBufferSizeTCP(Instance, Client, iSize);
    }
    /// <summary>
    /// The setter takes a bool, but GetAutoResizeTCP returns an int, like the other Get...Enabled
    /// queries. C# will not convert that int to bool implicitly, so callers must compare it with a
    /// number.
    /// </summary>
    public static int SetAutoResizeTCP(uint Instance, uint Client, [MarshalAs(UnmanagedType.U1)] bool bAutoResize) {
        return Module1.SetAutoResizeTCP(Instance, Client, bAutoResize);
    }
    public static int GetAutoResizeTCP(uint Instance, uint Client) {
        return  Module1.GetAutoResizeTCP(Instance, Client);
    }
    public static uint GetBytesTCP(uint Instance, uint Client) {
        return (uint)Module1.GetBytesTCP(Instance, Client);
    }
    public static int GetHandshakeEnabledTCP(uint Instance) {
        return Module1.GetHandshakeEnabledTCP(Instance);
    }
    /// <summary>
    /// Returns the raw sbyte mode. GetProfileModeTCP returns the same kind of value cast to
    /// NetMode.ProtocolMode.
    /// </summary>
    public static sbyte GetModeTCP(uint Instance) {
        return (sbyte) Module1.GetModeTCP(Instance);
    }
    public static int ShutdownClient(uint Instance, uint Client) {
        return Module1.ShutdownClient(Instance, Client);
    }
    public static int GetGracefulDisconnectEnabledTCP(uint Instance) {
        return Module1.GetGracefulDisconnectEnabledTCP(Instance);
    }
    public static uint GetSendTimeout(uint Instance) {
        return Module1.GetSendTimeout(Instance);
    }
    public static uint GetStoreAmountTCP(uint Instance, uint Client) {
        return (uint)Module1.GetStoreAmountTCP(Instance, Client);
    }
    public static uint GetStoreAmountUDP(uint Instance, uint Client) {
        return (uint)Module1.GetStoreAmountUDP(Instance, Client);
    }
    /// <summary>
    /// Takes an instance and a packet handle and returns Module1's int result.
    /// </summary>
    public static int GetPostfixTCP(uint Instance, int Packet) {
        return Module1.GetPostfixTCP(Instance, Packet);
    }
    /// <summary>
    /// The int counts are cast to uint before forwarding. In the default unchecked context, -1
    /// becomes 4294967295 instead of being rejected.
    /// </summary>
    public static int StartSound(int NoInputInstances, int NoOutputInstances) {
        return Module1.StartSound((uint)NoInputInstances, (uint)NoOutputInstances);
    }
    public static int FinishSound() {
        return Module1.FinishSound();
    }
    public static uint GetNumInputInstances() {
        return (uint)Module1.GetNumInputInstances();
    }
    public static uint GetNumOutputInstances() {
        return (uint)Module1.GetNumOutputInstances();
    }
    public static int FinishOutput(uint InstanceID) {
        return Module1.FinishOutput(InstanceID);
    }
    /// <summary>
    /// Packet is an ordinary packet handle, so the packet methods above can build or inspect the
    /// data passed here.
    /// </summary>
    public static int PlayData(uint InstanceID, int Packet) {
        return Module1.PlayData(InstanceID, Packet);
    }
    /// <summary>
    /// BitsPerSample comes first and PercentageChange is a signed int, so negative changes can be
    /// expressed. GetDataVolume takes the same first two arguments.
    /// </summary>
    public static int SetDataVolume(ushort BitsPerSample, int Packet, int PercentageChange) {
        return Module1.SetDataVolume(BitsPerSample, Packet, PercentageChange);
    }
    public static int GetDataVolume(ushort BitsPerSample, int Packet) {
        return Module1.GetDataVolume(BitsPerSample, Packet);
    }
    public static ushort GetOutputChannels(uint InstanceID) {
        return Module1.GetOutputChannels(InstanceID);
    }
    public static uint GetOutputSamplesPerSec(uint InstanceID) {
        return (uint)Module1.GetOutputSamplesPerSec(InstanceID);
    }
    public static ushort GetOutputBitsPerSample(uint InstanceID) {
        return Module1.GetOutputBitsPerSample(InstanceID);
    }
    public static uint GetOutputStoredDataCap(uint InstanceID) {
        return (uint)Module1.GetOutputStoredDataCap(InstanceID);
    }
    public static uint GetOutputLastAddedCap(uint InstanceID) {
        return (uint)Module1.GetOutputLastAddedCap(InstanceID);
    }
    /// <summary>
    /// Rate and pitch are doubles here and in the matching setters. Volume uses separate ushort
    /// left and right values.
    /// </summary>
    public static double GetHardwarePlaybackRate(uint InstanceID) {
        return Module1.GetHardwarePlaybackRate(InstanceID);
    }
    public static double GetHardwarePitch(uint InstanceID) {
        return Module1.GetHardwarePitch(InstanceID);
    }
    public static ushort GetHardwareVolumeLeft(uint InstanceID) {
        return Module1.GetHardwareVolumeLeft(InstanceID);
    }
    public static ushort GetHardwareVolumeRight(uint InstanceID) {
        return Module1.GetHardwareVolumeRight(InstanceID);
    }
    public static int SetHardwarePlaybackRate(uint InstanceID, double Rate) {
        return Module1.SetHardwarePlaybackRate(InstanceID, Rate);
    }
    public static int SetHardwarePitch(uint InstanceID, double Pitch) {
        return Module1.SetHardwarePitch(InstanceID, Pitch);
    }
    /// <summary>
    /// Left and Right are ushort, covering 0..65535, the same type that GetHardwareVolumeLeft and
    /// GetHardwareVolumeRight return.
    /// </summary>
    public static int SetHardwareVolume(uint InstanceID, ushort Left, ushort Right) {
        return Module1.SetHardwareVolume(InstanceID, Left, Right);
    }
    public static int FinishInput(uint InstanceID) {
        return Module1.FinishInput(InstanceID);
    }
    /// <summary>
    /// Pausing and unpausing have separate int queries, GetInputPaused and GetInputUnpaused, rather
    /// than a single bool.
    /// </summary>
    public static int PauseInput(uint InstanceID) {
        return Module1.PauseInput(InstanceID);
    }
    public static int UnpauseInput(uint InstanceID) {
        return Module1.UnpauseInput(InstanceID);
    }
    /// <summary>
    /// The (uint) cast turns Module1's result into a uint. The data itself goes into the packet
    /// handle passed as Packet.
    /// </summary>
    public static uint GetInputData(uint InstanceID, int Packet) {
        return (uint)Module1.GetInputData(InstanceID, Packet);
    }
    public static int GetInputUnpaused(uint InstanceID) {
        return Module1.GetInputUnpaused(InstanceID);
    }
    public static int GetInputPaused(uint InstanceID) {
        return Module1.GetInputPaused(InstanceID);
    }
    public static ushort GetInputChannels(uint InstanceID) {
        return Module1.GetInputChannels(InstanceID);
    }
    public static uint GetInputSamplesPerSec(uint InstanceID) {
        return (uint)Module1.GetInputSamplesPerSec(InstanceID);
    }
    public static ushort GetInputBitsPerSample(uint InstanceID) {
        return Module1.GetInputBitsPerSample(InstanceID);
    }
    public static uint GetInputNoBuffers(uint InstanceID) {
        return (uint)Module1.GetInputNoBuffers(InstanceID);
    }
    public static uint GetInputTimeLength(uint InstanceID) {
        return (uint)Module1.GetInputTimeLength(InstanceID);
    }
    public static uint GetNumInputDevices() {
        return (uint)Module1.GetNumInputDevices();
    }
    public static uint GetNumOutputDevices() {
        return (uint)Module1.GetNumOutputDevices();
    }
    /// <summary>
    /// The Output flag travels with DeviceID to every device query, so a DeviceID is always
    /// interpreted together with that flag.
    /// </summary>
    public static ushort GetDeviceManuID(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        return Module1.GetDeviceManuID(DeviceID, Output);
    }
    public static ushort GetDeviceProductID(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        return Module1.GetDeviceProductID(DeviceID, Output);
    }
    /// <summary>
    /// The minor and major driver versions each come back as a byte, covering 0..255.
    /// </summary>
    public static byte GetDeviceDriverMinorVersion(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        return Module1.GetDeviceDriverMinorVersion(DeviceID, Output);
    }
    public static byte GetDeviceDriverMajorVersion(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        return Module1.GetDeviceDriverMajorVersion(DeviceID, Output);
    }
    public unsafe static string GetDeviceName(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        return Module1.ConvertStr(Module1.GetDeviceName(DeviceID, Output));
    }
    public static int GetNagleEnabled(uint Instance) {
        return Module1.GetNagleEnabled(Instance);
    }
    public static uint GetStringSize(int packet) {
        return (uint)Module1.GetStringSize(packet);
    }
    /// <summary>
    /// Sets the TCP and UDP receive buffer sizes in one call. They are read back separately through
    /// GetProfileBufferSizeTCP and GetProfileBufferSizeUDP.
    /// </summary>
    public static int SetProfileBufferSizes(int profile, uint recvSizeTCP, uint recvSizeUDP) {
        return Module1.SetProfileBufferSizes(profile, recvSizeTCP, recvSizeUDP);
    }
    public static int SetProfileEnabledUDP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        return Module1.SetProfileEnabledUDP(profile, option);
    }
    public static int SetProfileAutoResizeTCP(int profile, [MarshalAs(UnmanagedType.U1)] bool autoResize) {
        return Module1.SetProfileAutoResizeTCP(profile, autoResize);
    }
    public static int SetProfileHandshakeEnabled(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        return Module1.SetProfileHandshakeEnabled(profile, option);
    }
    /// <summary>
    /// modeTCP is passed as a raw sbyte, while GetProfileModeTCP returns the value cast to
    /// NetMode.ProtocolMode.
    /// </summary>
    public static int SetProfileModeTCP(int profile, sbyte modeTCP) {
        return Module1.SetProfileModeTCP(profile, modeTCP);
    }
    public static int SetProfileGracefulDisconnectEnabled(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        return Module1.SetProfileGracefulDisconnectEnabled(profile, option);
    }
    /// <summary>
    /// Only the parameter name gives the unit; the uint is forwarded unchanged.
    /// </summary>
    public static int SetProfileSendTimeout(int profile, uint timeoutMilliseconds) {
        return Module1.SetProfileSendTimeout(profile, timeoutMilliseconds);
    }
    public static int SetProfilePostfixTCP(int profile, int packet) {
        return Module1.SetProfilePostfixTCP(profile, packet);
    }
    public static int SetProfileNagleEnabledTCP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        return Module1.SetProfileNagleEnabledTCP(profile, option);
    }
    /// <summary>
    /// Forwarded without conversion, unlike what the different unit names on SetServerTimeout and
    /// this method might suggest.
    /// </summary>
    public static int SetProfileServerTimeout(int profile, uint timeoutMilliseconds) {
        return Module1.SetProfileServerTimeout(profile, timeoutMilliseconds);
    }
    public static int SetProfileModeUDP(int profile, sbyte modeUDP) {
        return Module1.SetProfileModeUDP(profile, modeUDP);
    }
    public static uint GetProfileBufferSizeTCP(int profile) {
        return (uint)Module1.GetProfileBufferSizeTCP(profile);
    }
    public static uint GetProfileBufferSizeUDP(int profile) {
        return (uint)Module1.GetProfileBufferSizeUDP(profile);
    }
    public static int GetProfileEnabledUDP(int profile) {
        return Module1.GetProfileEnabledUDP(profile);
    }
    public static int GetProfileAutoResizeTCP(int profile) {
        return Module1.GetProfileAutoResizeTCP(profile);
    }
    /// <summary>
    /// An enum cast does not validate, so any integer Module1 returns becomes a ProtocolMode value
    /// even when it matches no named member.
    /// </summary>
    public static NetMode.ProtocolMode GetProfileModeTCP(int profile) {
        return (NetMode.ProtocolMode)Module1.GetProfileModeTCP(profile);
    }
    public static int GetProfileHandshakeEnabled(int profile) {
        return Module1.GetProfileHandshakeEnabled(profile);
    }
    public static int GetProfileGracefulDisconnectEnabled(int profile) {
        return Module1.GetProfileGracefulDisconnectEnabled(profile);
    }
    public static uint GetProfileSendTimeout(int profile) {
        return (uint)Module1.GetProfileSendTimeout(profile);
    }
    public static int GetProfilePostfixTCP(int profile, int destination) {
        return Module1.GetProfilePostfixTCP(profile, destination);
    }
    public static int GetProfileNagleEnabledTCP(int profile) {
        return Module1.GetProfileNagleEnabledTCP(profile);
    }
    public static uint GetProfileServerTimeout(int profile) {
        return (uint)Module1.GetProfileServerTimeout(profile);
    }
    public unsafe static string GetProfileLocalIPTCP(int profile) {
        return Module1.ConvertStr(Module1.GetProfileLocalIPTCP(profile));
    }
    public static ushort GetProfileLocalPortTCP(int profile) {
        return Module1.GetProfileLocalPortTCP(profile);
    }
    public unsafe static string GetProfileLocalIPUDP(int profile) {
        return Module1.ConvertStr(Module1.GetProfileLocalIPUDP(profile));
    }
    public static ushort GetProfileLocalPortUDP(int profile) {
        return Module1.GetProfileLocalPortUDP(profile);
    }
    public static NetMode.ProtocolMode GetProfileModeUDP(int profile) {
        return (NetMode.ProtocolMode)Module1.GetProfileModeUDP(profile);
    }
    /// <summary>
    /// Returns a new int profile handle, which the SetProfile and GetProfile methods, StartServer
    /// and Connect take.
    /// </summary>
    public static int CreateInstanceProfile() {
        return (int)Module1.CreateInstanceProfile();
    }
    public static int CreateInstanceProfileFrom(int profile) {
        return (int)Module1.CreateInstanceProfileFrom(profile);
    }
    public static int DeleteInstanceProfile(int profile) {
        return Module1.DeleteInstanceProfile(profile);
    }
    /// <summary>
    /// dest comes before source. Both are int handles, so a swapped call compiles and overwrites
    /// the wrong profile.
    /// </summary>
    public static int AssignInstanceProfile(int dest, int source) {
        return (int)Module1.AssignInstanceProfile(dest, source);
    }
    public static int CompareInstanceProfile(int profile1, int profile2) {
        return Module1.CompareInstanceProfile(profile1, profile2);
    }
    /// <summary>
    /// The bool return is marshalled as one byte, like GetErrorFlag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetConnecting(uint instanceID) {
        return Module1.GetConnecting(instanceID);
    }
    public static int CreateSoundProfile() {
        return (int)Module1.CreateSoundProfile();
    }
    public static int DeleteSoundProfile(int profile) {
        return Module1.DeleteSoundProfile(profile);
    }
    /// <summary>
    /// Arguments go in the order khz, bitsPerSample, channels, the same order
    /// GetDeviceFormatSupport uses.
    /// </summary>
    public static int SetSoundProfile(int profile, uint khz, ushort bitsPerSample, ushort channels) {
        return Module1.SetSoundProfile(profile, khz, bitsPerSample, channels);
    }
    public static int SetSoundProfileHighQuality(int profile) {
        return Module1.SetSoundProfileHighQuality(profile);
    }
    public static int SetSoundProfileMediumQuality(int profile) {
        return Module1.SetSoundProfileMediumQuality(profile);
    }
    public static int SetSoundProfileLowQuality(int profile) {
        return Module1.SetSoundProfileLowQuality(profile);
    }
    public static ushort GetSoundProfileChannels(int profile) {
        return Module1.GetSoundProfileChannels(profile);
    }
    public static uint GetSoundProfileSamplesPerSecond(int profile) {
        return Module1.GetSoundProfileSamplesPerSecond(profile);
    }
    public static ushort GetSoundProfileBitsPerSample(int profile) {
        return Module1.GetSoundProfileBitsPerSample(profile);
    }
    /// <summary>
    /// soundFormat is an int, and msStoredDataCap and timeGapCap are forwarded unchanged as uint
    /// values.
    /// </summary>
    public static int StartOutput(uint instanceID, uint outputDeviceID, uint msStoredDataCap, uint timeGapCap, int soundFormat) {
        return Module1.StartOutput(instanceID, outputDeviceID, msStoredDataCap, timeGapCap, soundFormat);
    }
    /// <summary>
    /// numBuffers and buffTimeLength are forwarded unchanged and can be read back through
    /// GetInputNoBuffers and GetInputTimeLength.
    /// </summary>
    public static int StartInput(uint instanceID, uint inputDeviceID, uint numBuffers, uint buffTimeLength, int soundFormat) {
        return Module1.StartInput(instanceID, inputDeviceID, numBuffers, buffTimeLength, soundFormat);
    }
    public static int GetDeviceFormatSupport(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output, uint khz, ushort bits, ushort channels) {
        return Module1.GetDeviceFormatSupport(deviceID, output, khz, bits, channels);
    }
    public static ushort GetDeviceMaxChannels(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output) {
        return Module1.GetDeviceMaxChannels(deviceID, output);
    }
    /// <summary>
    /// Each capability query takes an output device ID and returns an int that callers must compare
    /// with a number.
    /// </summary>
    public static int GetIndependentVolumeControlSupported(uint outputDeviceID) {
        return Module1.GetIndependentVolumeControlSupported(outputDeviceID);
    }
    public static int GetVolumeControlSupported(uint outputDeviceID) {
        return Module1.GetVolumeControlSupported(outputDeviceID);
    }
    public static int GetSampleAccurate(uint outputDeviceID) {
        return Module1.GetSampleAccurate(outputDeviceID);
    }
    public static int GetPlaybackRateControlSupported(uint outputDeviceID) {
        return Module1.GetPlaybackRateControlSupported(outputDeviceID);
    }
    public static int GetPitchControlSupported(uint outputDeviceID) {
        return Module1.GetPitchControlSupported(outputDeviceID);
    }
    public static int GetProfileDecryptKeyLoadedUDP(int profile) {
        return Module1.GetProfileDecryptKeyLoadedUDP(profile);
    }

    public static int GetProfileDecryptKeyUDP(int profile) {
        return (int)Module1.GetProfileDecryptKeyUDP(profile);
    }

    /// <summary>
    /// key takes the same kind of int handle that the CreateKey methods return.
    /// GetProfileDecryptKeyUDP returns such a handle.
    /// </summary>
    public static int SetProfileDecryptKeyUDP(int profile, int key) {
        return Module1.SetProfileDecryptKeyUDP(profile, key);
    }

    public static int SetProfileReusableUDP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        return Module1.SetProfileReusableUDP(profile, option);
    }

    public static int GetProfileReusableUDP(int profile) {
        return Module1.GetProfileReusableUDP(profile);
    }

    public static uint GetProfileNumOperationsUDP(int profile) {
        return (uint)Module1.GetProfileNumOperationsUDP(profile);
    }

    /// <summary>
    /// numOperations is forwarded unchanged. GetProfileNumOperationsUDP returns it as a uint.
    /// </summary>
    public static int SetProfileNumOperationsUDP(int profile, uint numOperations) {
        return Module1.SetProfileNumOperationsUDP(profile, numOperations);
    }

    /// <summary>
    /// The TCP limit comes before the UDP limit, here and in SetProfileRecvMemoryLimit.
    /// </summary>
    public static int SetProfileSendMemoryLimit(int profile, uint memoryLimitTCP, uint memoryLimitUDP) {
        return Module1.SetProfileSendMemoryLimit(profile, memoryLimitTCP, memoryLimitUDP);
    }

    public static int SetProfileRecvMemoryLimit(int profile, uint memoryLimitTCP, uint memoryLimitUDP) {
        return Module1.SetProfileRecvMemoryLimit(profile, memoryLimitTCP, memoryLimitUDP);
    }

    public static uint GetProfileSendMemoryLimitTCP(int profile) {
        return (uint)Module1.GetProfileSendMemoryLimitTCP(profile);
    }

    public static uint GetProfileRecvMemoryLimitTCP(int profile) {
        return (uint)Module1.GetProfileRecvMemoryLimitTCP(profile);
    }

    public static uint GetProfileSendMemoryLimitUDP(int profile) {
        return (uint)Module1.GetProfileSendMemoryLimitUDP(profile);
    }

    public static uint GetProfileRecvMemoryLimitUDP(int profile) {
        return (uint)Module1.GetProfileRecvMemoryLimitUDP(profile);
    }

    /// <summary>
    /// numberOfPackets comes before memorySizeOfPackets. Both are read back by separate getters for
    /// TCP and UDP.
    /// </summary>
    public static int SetProfileMemoryRecycleTCP(int profile, uint numberOfPackets, uint memorySizeOfPackets) {
        return Module1.SetProfileMemoryRecycleTCP(profile, numberOfPackets, memorySizeOfPackets);
    }

    public static int SetProfileMemoryRecycleUDP(int profile, uint numberOfPackets, uint memorySizeOfPackets) {
        return Module1.SetProfileMemoryRecycleUDP(profile, numberOfPackets, memorySizeOfPackets);
    }

    public static uint GetProfileMemoryRecycleNumberOfPacketsTCP(int profile) {
        return (uint)Module1.GetProfileMemoryRecycleNumberOfPacketsTCP(profile);
    }

    public static uint GetProfileMemoryRecycleMemorySizeOfPacketsTCP(int profile) {
        return (uint)Module1.GetProfileMemoryRecycleMemorySizeOfPacketsTCP(profile);
    }

    public static uint GetProfileMemoryRecycleNumberOfPacketsUDP(int profile) {
        return (uint)Module1.GetProfileMemoryRecycleNumberOfPacketsUDP(profile);
    }

    public static uint GetProfileMemoryRecycleMemorySizeOfPacketsUDP(int profile) {
        return (uint)Module1.GetProfileMemoryRecycleMemorySizeOfPacketsUDP(profile);
    }

    /// <summary>
    /// The TCP limits are per client, taking instanceID, clientID and newLimit in that order.
    /// </summary>
    public static int SetSendMemoryLimitTCP(uint instanceID, uint clientID, uint newLimit) {
        return Module1.SetSendMemoryLimitTCP(instanceID, clientID, newLimit);
    }

    public static int SetRecvMemoryLimitTCP(uint instanceID, uint clientID, uint newLimit) {
        return Module1.SetRecvMemoryLimitTCP(instanceID, clientID, newLimit);
    }

    public static uint GetSendMemoryLimitTCP(uint instanceID, uint clientID) {
        return (uint)Module1.GetSendMemoryLimitTCP(instanceID, clientID);
    }

    public static uint GetRecvMemoryLimitTCP(uint instanceID, uint clientID) {
        return (uint)Module1.GetRecvMemoryLimitTCP(instanceID, clientID);
    }

    public static uint GetSendMemorySizeTCP(uint instanceID, uint clientID) {
        return (uint)Module1.GetSendMemorySizeTCP(instanceID, clientID);
    }

    public static uint GetRecvMemorySizeTCP(uint instanceID, uint clientID) {
        return (uint)Module1.GetRecvMemorySizeTCP(instanceID, clientID);
    }

    /// <summary>
    /// The UDP send limit takes no client ID, unlike the TCP send limit above.
    /// </summary>
    public static int SetSendMemoryLimitUDP(uint instanceID, uint newLimit) {
        return Module1.SetSendMemoryLimitUDP(instanceID, newLimit);
    }

    /// <summary>
    /// The client ID comes last here, after newLimit, whereas the TCP setters put clientID before
    /// newLimit.
    /// </summary>
    public static int SetRecvMemoryLimitUDP(uint instanceID, uint newLimit, uint clientID) {
        return Module1.SetRecvMemoryLimitUDP(instanceID, newLimit, clientID);
    }

    public static uint GetSendMemoryLimitUDP(uint instanceID) {
        return (uint)Module1.GetSendMemoryLimitUDP(instanceID);
    }

    public static uint GetRecvMemoryLimitUDP(uint instanceID, uint clientID) {
        return (uint)Module1.GetRecvMemoryLimitUDP(instanceID, clientID);
    }

    public static uint GetSendMemorySizeUDP(uint instanceID) {
        return (uint)Module1.GetSendMemorySizeUDP(instanceID);
    }

    /// <summary>
    /// The UDP receive size, like the UDP receive limit, is queried per client, while the UDP send
    /// size is per instance.
    /// </summary>
    public static uint GetRecvMemorySizeUDP(uint instanceID, uint clientID) {
        return (uint)Module1.GetRecvMemorySizeUDP(instanceID, clientID);
    }
}
