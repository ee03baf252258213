using System.Runtime.InteropServices;

/// <summary>
/// Every member is a static pass-through to Module1. Packets, keys and profiles are int handles and
/// instances are uint IDs, all owned by the native layer. Results come back unchanged except where
/// a member casts them.
/// </summary>
public class NetworkApi {
    public static int AddPacket(int Destination, int From) {
        int ret;
        ret = Module1.AddPacket(Destination, From);
        return ret;
    }
    public static int EqualPacket(int Destination, int From) {        
        int ret;
        ret = Module1.EqualPacket(Destination, From);
        return ret;
    }
    public static int ComparePacket(int Packet1, int Packet2) {
        int ret;
        ret = Module1.ComparePacket(Packet1, Packet2);
        return ret;
	}
    /// <summary>
    /// The returned string is copied from the native pointer at call time. Later native errors do
    /// not change a string already returned.
    /// </summary>
    public unsafe static string GetErrorCommand() {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetErrorCommand();
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetErrorFile() {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetErrorFile();
        tstr = Module1.ConvertStr(tPointer);
        
        ret = tstr;
        return ret;
    }
    public static uint GetNumInstances() {
        uint ret;
        ret = Module1.GetNumInstances();
        return ret;
    }
    /// <summary>
    /// MarshalAs U1 marks Block as a one-byte bool. It keeps the same attribute as the other bool
    /// parameters passed to the native layer.
    /// </summary>
    public static int Encrypt(int Packet, int Key, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = Module1.Encrypt(Packet, Key, Block);
        return ret;
    }
    public static int Decrypt(int Packet, int Key, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = Module1.Decrypt(Packet, Key, Block);
        return ret;
    }
    public static int GetLastEncryptionOperationFinished(int Packet) {
        int ret;
        ret = Module1.GetLastEncryptionOperationFinished(Packet);
        return ret;
    }
    /// <summary>
    /// Each long supplies 64 bits of key material. Four of them make 256 bits, the same pattern as
    /// the 192-bit (3 × 64) and 128-bit (2 × 64) variants.
    /// </summary>
    public static int CreateKey256(long key1, long key2, long key3, long key4) {
        int ret;
        ret = (int)Module1.CreateKey256(key1, key2, key3, key4);
        return ret;
    }
    /// <summary>
    /// Three 64-bit parts make a 192-bit key.
    /// </summary>
    public static int CreateKey192(long key1, long key2, long key3) {
        int ret;
        ret = (int)Module1.CreateKey192(key1, key2, key3);
        return ret;
    }
    /// <summary>
    /// Two 64-bit parts make a 128-bit key.
    /// </summary>
    public static int CreateKey128(long key1, long key2) {
        int ret;
        ret = (int)Module1.CreateKey128(key1, key2);
        return ret;
    }
    /// <summary>
    /// Key is a handle returned by one of the CreateKey methods.
    /// </summary>
    public static int DeleteKey(int Key) {
        int ret;
        ret = Module1.DeleteKey(Key);
        return ret;
    }
    public static int DisconnectClient(uint Instance, uint ClientID) {
        int ret;
        ret = Module1.DisconnectClient(Instance, ClientID);
        return ret;
    }
    public static uint ClientConnected(uint Instance, uint ClientID) {
        uint ret;
        // The cast keeps the bit pattern, so a negative native result becomes a large unsigned
        // value. For example, -1 becomes 4294967295.
        ret = (uint) Module1.ClientConnected(Instance, ClientID);
        return ret;
    }
    public static long GetErrorLine() {
        long ret;
        // Widening to long keeps the numeric value exactly.
        ret = (long) Module1.GetErrorLine();
        return ret;
    }
    public static long GetErrorCode() {
        long ret;
        ret = Module1.GetErrorCode();
        return ret;
    }
    public static int AddInt(int Packet, int Add) {
        int ret;
        ret = Module1.AddInt(Packet, Add);
        return ret;
    }
    public static int AddLong(int Packet, long Add) {
        int ret;
        ret = Module1.AddLong(Packet, Add);
        return ret;
    }
    public static int AddFloat(int Packet, float Add) {
        int ret;
        ret = Module1.AddFloat(Packet, Add);
        return ret;
    }
    public static int AddUnsignedByte(int Packet, byte Add) {
        int ret;
        ret = Module1.AddUnsignedByte(Packet, Add);
        return ret;
    }
    public static int AddDouble(int Packet, double Add) {
        int ret;
        ret = Module1.AddDouble(Packet, Add);
        return ret;
    }
    public static int AddUnsignedShort(int Packet, ushort Add) {
        int ret;
        ret = Module1.AddUnsignedShort(Packet, Add);
        return ret;
    }
    public static int AddUnsignedInt(int Packet, uint Add) {
        int ret;
        ret = Module1.AddUnsignedInt(Packet, Add);
        return ret;
    }
    public static uint GetClientFrom(int Packet) {
        uint ret;
        ret = (uint)Module1.GetClientFrom(Packet);
        return ret;
    }
    public static uint GetLocalInterfaceAmount() {
        uint ret;
        ret = Module1.GetLocalInterfaceAmount();
        return ret;
    }
    public static int GetInt(int Packet) {
        int ret;
        ret = Module1.GetInt(Packet);
        return ret;
    }
    public static long GetLong(int Packet) {
        long ret;
        ret = Module1.GetLong(Packet);
        return ret;
    }
    public static byte GetUnsignedByte(int Packet) {
        byte ret;
        ret = Module1.GetUnsignedByte(Packet);
        return ret;
    }
    public static double GetDouble(int Packet) {
        double ret;
        ret = Module1.GetDouble(Packet);
        return ret;
    }
    public static ushort GetUnsignedShort(int Packet) {
        ushort ret;
        ret = Module1.GetUnsignedShort(Packet);
        return ret;
    }
    public static uint GetUnsignedInt(int Packet) {
        uint ret;
        ret = (uint)Module1.GetUnsignedInt(Packet);
        return ret;
    }
    public static uint GetAge(int Packet) {
        uint ret;
        ret = (uint)Module1.GetAge(Packet);
        return ret;
    }
    public static uint GetPacketRemainder(int Packet) {
        uint ret;
        ret = (uint)Module1.GetPacketRemainder(Packet);
        return ret;
    }
    public static int ClearPacket(int Packet) {
        int ret;
        ret = Module1.ClearPacket(Packet);
        return ret;
    }
    public static double GetPercentTCP(uint Instance, uint ClientID) {
        double ret;
        ret = Module1.GetPercentTCP(Instance, ClientID);
        return ret;
    }
    public static int AddSizeT(int Packet, uint Data) {
        int ret;
        ret = Module1.AddSizeT(Packet, Data);
        return ret;
    }
    public static uint GetSizeT(int Packet) {
        uint ret;
        ret = (uint)Module1.GetSizeT(Packet);
        return ret;
    }
    /// <summary>
    /// Keep_packet and Block_until_sent pass to the native layer as one-byte bools, and their
    /// meaning is decided there.
    /// </summary>
    public static int SendUDP(uint Instance, int Packet, uint ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent) {
        int ret;
        ret = Module1.SendUDP(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
        return ret;
    }
    public static int SendTCP(uint Instance, int Packet, uint ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent) {
        int ret;
        ret = Module1.SendTCP(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
        return ret;
    }
    /// <summary>
    /// Client_exclude names one client to leave out of the broadcast to all clients on the
    /// instance.
    /// </summary>
    public static int SendAllTCP(uint Instance, int Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, uint Client_exclude) {
        int ret;
        ret = Module1.SendAllTCP(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
        return ret;
    }
    /// <summary>
    /// Client_exclude works the same way here as in SendAllTCP.
    /// </summary>
    public static int SendAllUDP(uint Instance, int Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, uint Client_exclude) {
        int ret;
        ret = Module1.SendAllUDP(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
        return ret;
    }
    public static uint RecvTCP(uint Instance, int Packet, uint ClientID) {
        uint ret;
        ret = (uint)Module1.RecvTCP(Instance, Packet, ClientID);
        return ret;
    }
    /// <summary>
    /// OperationID is passed through as given. Its valid range is set by the instance's operation
    /// count, which GetMaxOperations reports.
    /// </summary>
    public static uint RecvUDP(uint Instance, int Packet, uint ClientID, uint OperationID) {
        uint ret;
        ret = (uint)Module1.RecvUDP(Instance, Packet, ClientID, OperationID);
        return ret;
    }
    /// <summary>
    /// This call takes the total instance and thread counts. Instance IDs passed to other calls are
    /// checked against these counts by the native layer.
    /// </summary>
    public static int Start(uint Number_of_instances, uint Number_of_threads) {
        int ret;
        ret = Module1.Start(Number_of_instances, Number_of_threads);
        return ret;
    }
    /// <summary>
    /// Profile is a handle from CreateInstanceProfile or CreateInstanceProfileFrom.
    /// </summary>
    public static int StartServer(uint Instance, uint MaxClients, int Profile) {
        int ret;
        ret = Module1.StartServer(Instance, MaxClients, Profile);
        return ret;
    }
    /// <summary>
    /// The timeout here is in seconds. SetProfileServerTimeout takes milliseconds, so the units
    /// differ between the two calls.
    /// </summary>
    public static int SetServerTimeout(uint Instance, uint Timeout_in_seconds) {
        int ret;
        ret = Module1.SetServerTimeout(Instance, Timeout_in_seconds);
        return ret;
    }
    public static uint GetServerTimeout(uint Instance) {
        uint ret;
        ret = (uint)Module1.GetServerTimeout(Instance);
        return ret;
    }
    public static uint ClientJoined(uint Instance) {
        uint ret;
        ret = Module1.ClientJoined(Instance);
        return ret;
    }
    public static uint ClientLeft(uint Instance) {
        uint ret;
        ret = (uint)Module1.ClientLeft(Instance);
        return ret;
    }
    public static int PollConnect(uint Instance) {
        int ret;
        // The cast keeps the bit pattern of the native result as a signed int. Callers compare
        // against signed values.
        ret = (int) Module1.PollConnect(Instance);
        return ret;
    }
    /// <summary>
    /// Starts a client's connection to a server; Block waits until it is connected. Profile is a
    /// handle from CreateInstanceProfile.
    /// </summary>
    public static int Connect(uint Instance, string IP_TCP, ushort Port_TCP, string IP_UDP, ushort Port_UDP, uint Timeout_seconds, [MarshalAs(UnmanagedType.U1)] bool Block, int Profile) {
        int ret;
        ret = Module1.Connect(Instance, IP_TCP, Port_TCP, IP_UDP, Port_UDP, Timeout_seconds, Block, Profile);
        return ret;
    }
    public static int StopConnect(uint Instance) {
        int ret;
        ret = Module1.StopConnect(Instance);
        return ret;
    }
    public static uint GetLogicalCPU() {
        uint ret;
        ret = (uint)Module1.GetLogicalCPU();
        return ret;
    }
    public static int Finish(uint Instance) {
        int ret;
        ret = Module1.Finish(Instance);
        return ret;
    }
    public static uint GetMaxClients(uint Instance) {
        uint ret;
        ret = (uint)Module1.GetMaxClients(Instance);
        return ret;
    }
    public static uint GetMaxOperations(uint Instance) {
        uint ret;
        ret = (uint)Module1.GetMaxOperations(Instance);
        return ret;
    }
    public static uint GetRecvSizeTCP(uint Instance, uint ClientID) {
        uint ret;
        ret = (uint)Module1.GetRecvSizeTCP(Instance, ClientID);
        return ret;
    }
    public static uint GetRecvSizeUDP(uint Instance) {
        uint ret;
        ret = (uint)Module1.GetRecvSizeUDP(Instance);
        return ret;
    }
    public static uint GetThreads() {
        uint ret;
        ret = Module1.GetThreads();
        return ret;
    }
    public static sbyte GetState(uint Instance) {
        sbyte ret;
        // Only the low byte of the native result is kept, read as signed. A native value of 255
        // comes back as -1.
        ret = (sbyte)Module1.GetState(Instance);
        return ret;
    }
    public static sbyte GetModeUDP(uint Instance) {
        sbyte ret;
        // Only the low byte is kept and read as signed, as in GetState.
        ret = (sbyte) Module1.GetModeUDP(Instance);
        return ret;
    }
    public static int GetErrorMode(int Mode) {
        int ret;
        ret = Module1.GetErrorMode(Mode);
        return ret;
    }
    public static int GetEnabledUDP(uint Instance) {
        int ret;
        ret = Module1.GetEnabledUDP(Instance);
        return ret;
    }
    public static ushort GetLocalPortTCP(uint Instance) {
        ushort ret;
        ret = Module1.GetLocalPortTCP(Instance);
        return ret;
    }
    public static ushort GetLocalPortUDP(uint Instance) {
        ushort ret;
        ret = Module1.GetLocalPortUDP(Instance);
        return ret;
    }
    public static ushort GetConnectPortTCP(uint Instance) {
        ushort ret;
        ret = Module1.GetConnectPortTCP(Instance);
        return ret;
    }
    public static ushort GetConnectPortUDP(uint Instance) {
        ushort ret;
        ret = Module1.GetConnectPortUDP(Instance);
        return ret;
    }
    public static ushort GetClientPortTCP(uint Instance, uint ClientID) {
        ushort ret;
        ret = Module1.GetClientPortTCP(Instance, ClientID);
        return ret;
    }
    public static ushort GetClientPortUDP(uint Instance, uint ClientID) {
        ushort ret;
        ret = Module1.GetClientPortUDP(Instance, ClientID);
        return ret;
    }
    public static uint GetClientID(uint Instance) {
        uint ret;
        ret = (uint)Module1.GetClientID(Instance);
        return ret;
    }
    /// <summary>
    /// The handle returned here is passed to every Add, Get and Send call. It is released with
    /// DeletePacket.
    /// </summary>
    public static int CreatePacket() {
        int ret;
        ret = (int)Module1.CreatePacket();
        return ret;
    }
    public static int DeletePacket(int Packet) {
        int ret;
        ret = Module1.DeletePacket(Packet);
        return ret;
    }
    /// <summary>
    /// SetMemorySize and ChangeMemorySize are separate native calls. Each passes the same packet
    /// and size through.
    /// </summary>
    public static int SetMemorySize(int Packet, uint Size) {
        int ret;
        ret = Module1.SetMemorySize(Packet, Size);
        return ret;
    }
    public static uint GetMemorySize(int Packet) {
        uint ret;
        ret = (uint)Module1.GetMemorySize(Packet);
        return ret;
    }
    public static int SetUsedSize(int Packet, uint Size) {
        int ret;
        ret = Module1.SetUsedSize(Packet, Size);
        return ret;
    }
    public static uint GetUsedSize(int Packet) {
        uint ret;
        ret = (uint)Module1.GetUsedSize(Packet);
        return ret;
    }
    /// <summary>
    /// Position is passed through unchecked. Any range check against the used size happens in the
    /// native layer.
    /// </summary>
    public static int SetCursor(int Packet, uint Position) {
        int ret;
        ret = Module1.SetCursor(Packet, Position);
        return ret;
    }
    public static uint GetCursor(int Packet) {
        uint ret;
        ret = (uint)Module1.GetCursor(Packet);
        return ret;
    }
    public static uint GetOperation(int Packet) {
        uint ret;
        ret = (uint)Module1.GetOperation(Packet);
        return ret;
    }
    public static uint GetInstance(int Packet) {
        uint ret;
        ret = (uint)Module1.GetInstance(Packet);
        return ret;
    }
    public unsafe static string GetLocalInterface(uint Number) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.new_IdxString(Module1.GetLocalInterface(Number));
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetHostName() {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetHostName();
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static ulong GetUnsignedLong(int Packet) {
        ulong ret;
        ret = Module1.GetUnsignedLong(Packet);
        return ret;
    }
    public static sbyte GetByte(int Packet) {
        sbyte ret;
        ret = Module1.GetByte(Packet);
        return ret;
    }
    public static short GetShort(int Packet) {
        short ret;
        ret = Module1.GetShort(Packet);
        return ret;
    }
    public static int AddUnsignedLong(int Packet, ulong Add) {
        int ret;
        ret = Module1.AddUnsignedLong(Packet, Add);
        return ret;
    }
    public static int AddByte(int Packet, sbyte Add) {
        int ret;
        ret = Module1.AddByte(Packet, Add);
        return ret;
    }
    public static int AddShort(int Packet, short Add) {
        int ret;
        ret = Module1.AddShort(Packet, Add);
        return ret;
    }
    public unsafe static string GetErrorOperation() {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetErrorOperation();
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetErrorFull() {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetErrorFull();
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static float GetFloat(int Packet) {
        float ret;
        ret = Module1.GetFloat(Packet);
        return ret;
    }
    /// <summary>
    /// The native buffer is copied into a managed string and then released, so the returned string
    /// does not depend on native memory.
    /// </summary>
    public unsafe static string GetString(int Packet, uint Length, [MarshalAs(UnmanagedType.U1)] bool NullTerminated) {
        sbyte* buf;
        string str = null;
        buf = Module1.GetString(Packet, Length, NullTerminated);
        // This conversion must run before delete_IdxString. Reading buf after the delete would
        // read memory that has already been released.
        str = Module1.ConvertStr(buf);
        // Release only this buffer. The other string getters convert their pointers without
        // releasing them.
        Module1.delete_IdxString(buf);

        string ret = str;
        return ret;
    }
	public unsafe static string GetLocalIPTCP(uint Instance) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetLocalIPTCP(Instance);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetLocalIPUDP(uint Instance) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetLocalIPUDP(Instance);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetConnectIPTCP(uint Instance) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetConnectIPTCP(Instance);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetConnectIPUDP(uint Instance) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetConnectIPUDP(Instance);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetClientIPTCP(uint Instance, uint ClientID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetClientIPTCP(Instance, ClientID);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
	public unsafe static string GetClientIPUDP(uint Instance, uint ClientID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetClientIPUDP(Instance, ClientID);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
	}
    public unsafe static string GetPortMapExternalIP(uint PortMapID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetPortMapExternalIP(PortMapID);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetPortMapProtocol(uint PortMapID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetPortMapProtocol(PortMapID);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetPortMapInternalIP(uint PortMapID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetPortMapInternalIP(PortMapID);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetPortMapDescription(uint PortMapID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetPortMapDescription(PortMapID);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static int PollNAT() {
        int ret;
        ret = Module1.PollNAT();
        return ret;
    }
    public static int StartNAT([MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = (int)Module1.StartNAT(Block);
        return ret;
    }
    public static int FinishNAT() {
        int ret;
        ret = (int)Module1.FinishNAT();
        return ret;
    }
    public static int UpdateNAT([MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = (int)Module1.UpdateNAT(Block);      
        return ret;
    }
    public static uint GetPortMapAmount() {
        uint ret;
        ret = (uint)Module1.GetPortMapAmount();
        return ret;
    }
    /// <summary>
    /// Block is forwarded as a one-byte bool. Whether the call waits is decided by the native
    /// layer.
    /// </summary>
    public static int EnablePortMap(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = (int)Module1.EnablePortMap(PortMapID, Block);
        return ret;
    }
    public static int DisablePortMap(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = (int)Module1.DisablePortMap(PortMapID, Block);
        return ret;
    }
    /// <summary>
    /// InternalPort is an int even though the port getters elsewhere return ushort. Values outside
    /// 0–65535 are passed through unchanged.
    /// </summary>
    public static int SetPortMapInternalPort(uint PortMapID, int InternalPort, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = (int)Module1.SetPortMapInternalPort(PortMapID, InternalPort, Block);
        return ret;
    }
    public static int GetPortMapExternalPort(uint PortMapID) {
        int ret;
        ret = Module1.GetPortMapExternalPort(PortMapID);
        return ret;
    }
    public static int GetPortMapInternalPort(uint PortMapID) {
        int ret;
        ret = Module1.GetPortMapInternalPort(PortMapID);
        return ret;
    }
    public static int GetPortMapEnabled(uint PortMapID) {
        int ret;
        ret = Module1.GetPortMapEnabled(PortMapID);
        return ret;
    }
    public static int DeletePortMapA(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = (int)Module1.DeletePortMapA(PortMapID, Block);
        return ret;
    }
    public unsafe static string GetVersion() {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetVersion();
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    /// <summary>
    /// The return is marshalled as a one-byte bool for interop. The attribute must stay if the
    /// method is exported through interop.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool GetErrorFlag() {
        bool ret;
        ret = Module1.GetErrorFlag();
        return ret;
    }
    public static void SetErrorFlag() {
        Module1.SetErrorFlag();
    }
    public static void ClearErrorFlag() {
        Module1.ClearErrorFlag();
    }
    public static int ToggleErrorMode(int Mode) {
        int ret;
        ret = Module1.ToggleErrorMode(Mode);
        return ret;
    }
    /// <summary>
    /// StartPos and Amount are forwarded unchecked.
    /// </summary>
    public static int Erase(int Packet, uint StartPos, uint Amount) {
        int ret;
        ret = Module1.Erase(Packet, StartPos, Amount);
        return ret;
    }
    public static int Insert(int Packet, uint Amount) {
        int ret;
        ret = Module1.Insert(Packet, Amount);
        return ret;
    }
    /// <summary>
    /// The new packet is a separate handle and must be deleted on its own.
    /// </summary>
    public static int CreatePacketFromPacket(int FromPacket) {
        int ret;
        ret = (int)Module1.CreatePacketFromPacket(FromPacket);
        return ret;
    }
    public static int ChangeMemorySize(int Packet, uint Size) {
        int ret;
        ret = Module1.ChangeMemorySize(Packet, Size);
        return ret;
    }
    public static int FlushRecvTCP(uint Instance, uint Client) {
        int ret;
        ret = Module1.FlushRecvTCP(Instance, Client);
        return ret;
    }
    public static int FlushRecvUDP(uint Instance, uint Client) {
        int ret;
        ret = Module1.FlushRecvUDP(Instance, Client);
        return ret;
    }
    public static int ChangeBufferSizeTCP(uint Instance, uint Client, uint iSize) {
        int ret;
        ret = Module1.ChangeBufferSizeTCP(Instance, Client, iSize);
        return ret;
    }
    public static int SetAutoResizeTCP(uint Instance, uint Client, [MarshalAs(UnmanagedType.U1)] bool bAutoResize) {
        int ret;
        ret = Module1.SetAutoResizeTCP(Instance, Client, bAutoResize);
        return ret;
    }
    public static int GetAutoResizeTCP(uint Instance, uint Client) {
        int ret;
        ret =  Module1.GetAutoResizeTCP(Instance, Client);
        return ret;
    }
    public static uint GetBytesTCP(uint Instance, uint Client) {
        uint ret;
        ret = (uint)Module1.GetBytesTCP(Instance, Client);
        return ret;
    }
    public static int GetHandshakeEnabledTCP(uint Instance) {
        int ret;
        ret = Module1.GetHandshakeEnabledTCP(Instance);
        return ret;
    }
    public static sbyte GetModeTCP(uint Instance) {
        sbyte ret;
        // Only the low byte is kept and read as signed, as in GetState.
        ret = (sbyte) Module1.GetModeTCP(Instance);
        return ret;
    }
    public static int ShutdownClient(uint Instance, uint Client) {
        int ret;
        ret = Module1.ShutdownClient(Instance, Client);
        return ret;
    }
    public static int GetGracefulDisconnectEnabledTCP(uint Instance) {
        int ret;
        ret = Module1.GetGracefulDisconnectEnabledTCP(Instance);
        return ret;
    }
    public static uint GetSendTimeout(uint Instance) {
        uint ret;
        ret = Module1.GetSendTimeout(Instance);
        return ret;
    }
    public static uint GetStoreAmountTCP(uint Instance, uint Client) {
        uint ret;
        ret = (uint)Module1.GetStoreAmountTCP(Instance, Client);
        return ret;
    }
    public static uint GetStoreAmountUDP(uint Instance, uint Client) {
        uint ret;
        ret = (uint)Module1.GetStoreAmountUDP(Instance, Client);
        return ret;
    }
    /// <summary>
    /// Packet receives the instance's TCP postfix.
    /// </summary>
    public static int GetPostfixTCP(uint Instance, int Packet) {
        int ret;
        ret = Module1.GetPostfixTCP(Instance, Packet);
        return ret;
    }
    public static int StartSound(int NoInputInstances, int NoOutputInstances) {
        int ret;
        // Both counts are cast from int to uint without a range check, so a negative value wraps.
        // For example, -1 becomes 4294967295.
        ret = Module1.StartSound((uint)NoInputInstances, (uint)NoOutputInstances);
        return ret;
    }
    public static int FinishSound() {
        int ret;
        ret = Module1.FinishSound();
        return ret;
    }
    public static uint GetNumInputInstances() {
        uint ret;
        ret = (uint)Module1.GetNumInputInstances();
        return ret;
    }
    public static uint GetNumOutputInstances() {
        uint ret;
        ret = (uint)Module1.GetNumOutputInstances();
        return ret;
    }
    public static int FinishOutput(uint InstanceID) {
        int ret;
        ret = Module1.FinishOutput(InstanceID);
        return ret;
    }
    public static int PlayData(uint InstanceID, int Packet) {
        int ret;
        ret = Module1.PlayData(InstanceID, Packet);
        return ret;
    }
    /// <summary>
    /// PercentageChange is signed, so a negative value can be passed to lower the volume.
    /// BitsPerSample tells the native layer how to read the samples in the packet.
    /// </summary>
    public static int SetDataVolume(ushort BitsPerSample, int Packet, int PercentageChange) {
        int ret;
        ret = Module1.SetDataVolume(BitsPerSample, Packet, PercentageChange);
        return ret;
    }
    /// <summary>
    /// BitsPerSample must match the format of the samples in Packet.
    /// </summary>
    public static int GetDataVolume(ushort BitsPerSample, int Packet) {
        int ret;
        ret = Module1.GetDataVolume(BitsPerSample, Packet);
        return ret;
    }
    public static ushort GetOutputChannels(uint InstanceID) {
        ushort ret;
        ret = Module1.GetOutputChannels(InstanceID);
        return ret;
    }
    public static uint GetOutputSamplesPerSec(uint InstanceID) {
        uint ret;
        ret = (uint)Module1.GetOutputSamplesPerSec(InstanceID);
        return ret;
    }
    public static ushort GetOutputBitsPerSample(uint InstanceID) {
        ushort ret;
        ret = Module1.GetOutputBitsPerSample(InstanceID);
        return ret;
    }
    public static uint GetOutputStoredDataCap(uint InstanceID) {
        uint ret;
        ret = (uint)Module1.GetOutputStoredDataCap(InstanceID);
        return ret;
    }
    public static uint GetOutputLastAddedCap(uint InstanceID) {
        uint ret;
        ret = (uint)Module1.GetOutputLastAddedCap(InstanceID);
        return ret;
    }
    public static double GetHardwarePlaybackRate(uint InstanceID) {
        double ret;
        ret = Module1.GetHardwarePlaybackRate(InstanceID);
        return ret;
    }
    public static double GetHardwarePitch(uint InstanceID) {
        double ret;
        ret = Module1.GetHardwarePitch(InstanceID);
        return ret;
    }
    public static ushort GetHardwareVolumeLeft(uint InstanceID) {
        ushort ret;
        ret = Module1.GetHardwareVolumeLeft(InstanceID);
        return ret;
    }
    public static ushort GetHardwareVolumeRight(uint InstanceID) {
        ushort ret;
        ret = Module1.GetHardwareVolumeRight(InstanceID);
        return ret;
    }
    public static int SetHardwarePlaybackRate(uint InstanceID, double Rate) {
        int ret;
        ret = Module1.SetHardwarePlaybackRate(InstanceID, Rate);
        return ret;
    }
    public static int SetHardwarePitch(uint InstanceID, double Pitch) {
        int ret;
        ret = Module1.SetHardwarePitch(InstanceID, Pitch);
        return ret;
    }
    public static int SetHardwareVolume(uint InstanceID, ushort Left, ushort Right) {
        int ret;
        ret = Module1.SetHardwareVolume(InstanceID, Left, Right);
        return ret;
    }
    public static int FinishInput(uint InstanceID) {
        int ret;
        ret = Module1.FinishInput(InstanceID);
        return ret;
    }
    public static int PauseInput(uint InstanceID) {
        int ret;
        ret = Module1.PauseInput(InstanceID);
        return ret;
    }
    public static int UnpauseInput(uint InstanceID) {
        int ret;
        ret = Module1.UnpauseInput(InstanceID);
        return ret;
    }
    public static uint GetInputData(uint InstanceID, int Packet) {
        uint ret;
        ret = (uint)Module1.GetInputData(InstanceID, Packet);
        return ret;
    }
    public static int GetInputUnpaused(uint InstanceID) {
        int ret = 0;
        ret = Module1.GetInputUnpaused(InstanceID);      
        return ret;
    }
    public static int GetInputPaused(uint InstanceID) {
        int ret = 0;
        ret = Module1.GetInputPaused(InstanceID);
        return ret;
    }
    public static ushort GetInputChannels(uint InstanceID) {
        ushort ret;
        ret = Module1.GetInputChannels(InstanceID);
        return ret;
    }
    public static uint GetInputSamplesPerSec(uint InstanceID) {
        uint ret;
        ret = (uint)Module1.GetInputSamplesPerSec(InstanceID);
        return ret;
    }
    public static ushort GetInputBitsPerSample(uint InstanceID) {
        ushort ret;
        ret = Module1.GetInputBitsPerSample(InstanceID);
        return ret;
    }
    public static uint GetInputNoBuffers(uint InstanceID) {
        uint ret;
        ret = (uint)Module1.GetInputNoBuffers(InstanceID);
        return ret;
    }
    public static uint GetInputTimeLength(uint InstanceID) {
        uint ret;
        ret = (uint)Module1.GetInputTimeLength(InstanceID);
        return ret;
    }
    public static uint GetNumInputDevices() {
        uint ret;
        ret = (uint)Module1.GetNumInputDevices();
        return ret;
    }
    public static uint GetNumOutputDevices() {
        uint ret;
        ret = (uint)Module1.GetNumOutputDevices();
        return ret;
    }
    /// <summary>
    /// Output chooses between the output and input device lists, so the same DeviceID can name two
    /// different devices.
    /// </summary>
    public static ushort GetDeviceManuID(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        ushort ret;
        ret = Module1.GetDeviceManuID(DeviceID, Output);      
        return ret;
    }
    public static ushort GetDeviceProductID(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        ushort ret;
        ret = Module1.GetDeviceProductID(DeviceID, Output);
        return ret;
    }
    public static byte GetDeviceDriverMinorVersion(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        byte ret;
        ret = Module1.GetDeviceDriverMinorVersion(DeviceID, Output);
        return ret;
    }
    public static byte GetDeviceDriverMajorVersion(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        byte ret;
        ret = Module1.GetDeviceDriverMajorVersion(DeviceID, Output);
        return ret;
    }
    public unsafe static string GetDeviceName(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetDeviceName(DeviceID, Output);
        tstr = Module1.ConvertStr(tPointer);
        
        ret = tstr;
        return ret;
    }
    public static int GetNagleEnabled(uint Instance) {
        int ret;
        ret = Module1.GetNagleEnabled(Instance);
        return ret;
    }
    /// <summary>
    /// This reports the size of the string at the packet's current position, so it can be called
    /// before GetString to choose Length.
    /// </summary>
    public static uint GetStringSize(int packet) {
        uint ret;
        ret = (uint)Module1.GetStringSize(packet);
        return ret;
    }
    public static int SetProfileBufferSizes(int profile, uint recvSizeTCP, uint recvSizeUDP) {
        int ret;
        ret = Module1.SetProfileBufferSizes(profile, recvSizeTCP, recvSizeUDP);      
        return ret;
    }
    public static int SetProfileEnabledUDP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = Module1.SetProfileEnabledUDP(profile, option);      
        return ret;
    }
    public static int SetProfileAutoResizeTCP(int profile, [MarshalAs(UnmanagedType.U1)] bool autoResize) {
        int ret;
        ret = Module1.SetProfileAutoResizeTCP(profile, autoResize);       
        return ret;
    }
    public static int SetProfileHandshakeEnabled(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = Module1.SetProfileHandshakeEnabled(profile, option);        
        return ret;
    }
    public static int SetProfileModeTCP(int profile, sbyte modeTCP) {
        int ret;
        ret = Module1.SetProfileModeTCP(profile, modeTCP);         
        return ret;
    }
    public static int SetProfileGracefulDisconnectEnabled(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = Module1.SetProfileGracefulDisconnectEnabled(profile, option);    
        return ret;
    }
    /// <summary>
    /// The timeout here is in milliseconds.
    /// </summary>
    public static int SetProfileSendTimeout(int profile, uint timeoutMilliseconds) {
        int ret;
        ret = Module1.SetProfileSendTimeout(profile, timeoutMilliseconds);               
        return ret;
    }
    /// <summary>
    /// packet is a packet handle used as the postfix for the profile.
    /// </summary>
    public static int SetProfilePostfixTCP(int profile, int packet) {
        int ret;
        ret = Module1.SetProfilePostfixTCP(profile, packet);          
        return ret;
    }
    public static int SetProfileNagleEnabledTCP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = Module1.SetProfileNagleEnabledTCP(profile, option);               
        return ret;
    }
    /// <summary>
    /// The timeout here is in milliseconds. SetServerTimeout takes seconds.
    /// </summary>
    public static int SetProfileServerTimeout(int profile, uint timeoutMilliseconds) {
        int ret;
        ret = Module1.SetProfileServerTimeout(profile, timeoutMilliseconds);        
        return ret;
    }
    public static int SetProfileModeUDP(int profile, sbyte modeUDP) {
        int ret;
        ret = Module1.SetProfileModeUDP(profile, modeUDP);            
        return ret;
    }
    public static uint GetProfileBufferSizeTCP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileBufferSizeTCP(profile);  
        return ret;
    }
    public static uint GetProfileBufferSizeUDP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileBufferSizeUDP(profile);          
        return ret;
    }
    public static int GetProfileEnabledUDP(int profile) {
        int ret;
        ret = Module1.GetProfileEnabledUDP(profile);         
        return ret;
    }
    public static int GetProfileAutoResizeTCP(int profile) {
        int ret;
        ret = Module1.GetProfileAutoResizeTCP(profile);    
        return ret;
    }
    public static NetMode.ProtocolMode GetProfileModeTCP(int profile) {
        NetMode.ProtocolMode ret;
        // A cast to an enum does not check the value. A native value with no ProtocolMode member
        // is returned as that raw number.
        ret = (NetMode.ProtocolMode)Module1.GetProfileModeTCP(profile);    
        return ret;
    }
    public static int GetProfileHandshakeEnabled(int profile) {
        int ret;
        ret = Module1.GetProfileHandshakeEnabled(profile);         
        return ret;
    }
    public static int GetProfileGracefulDisconnectEnabled(int profile) {
        int ret;
        ret = Module1.GetProfileGracefulDisconnectEnabled(profile);            
        return ret;
    }
    public static uint GetProfileSendTimeout(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileSendTimeout(profile);          
        return ret;
    }
    /// <summary>
    /// destination is a packet handle that receives the profile's postfix.
    /// </summary>
    public static int GetProfilePostfixTCP(int profile, int destination) {
        int ret;
        ret = Module1.GetProfilePostfixTCP(profile, destination);          
        return ret;
    }
    public static int GetProfileNagleEnabledTCP(int profile) {
        int ret;
        ret = Module1.GetProfileNagleEnabledTCP(profile);         
        return ret;
    }
    public static uint GetProfileServerTimeout(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileServerTimeout(profile);           
        return ret;
    }
    public unsafe static string GetProfileLocalIPTCP(int profile) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetProfileLocalIPTCP(profile);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static ushort GetProfileLocalPortTCP(int profile) {
        ushort ret;
        ret = Module1.GetProfileLocalPortTCP(profile);         
        return ret;
    }
    public unsafe static string GetProfileLocalIPUDP(int profile) {
        string tstr = null;
        string ret;
        sbyte* tPointer = Module1.GetProfileLocalIPUDP(profile);
        tstr = Module1.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static ushort GetProfileLocalPortUDP(int profile) {
        ushort ret;
        ret = Module1.GetProfileLocalPortUDP(profile);         
        return ret;
    }
    public static NetMode.ProtocolMode GetProfileModeUDP(int profile) {
        NetMode.ProtocolMode ret;
        // As in GetProfileModeTCP, values outside ProtocolMode pass through the cast unchanged.
        ret = (NetMode.ProtocolMode)Module1.GetProfileModeUDP(profile);      
        return ret;
    }
    public static int CreateInstanceProfile() {
        int profile;
        profile = (int)Module1.CreateInstanceProfile();
        return profile;
    }
    public static int CreateInstanceProfileFrom(int profile) {
        int ret;
        ret = (int)Module1.CreateInstanceProfileFrom(profile);
        return ret;
    }
    public static int DeleteInstanceProfile(int profile) {
        int ret;
        ret = Module1.DeleteInstanceProfile(profile);
        return ret;
    }
    /// <summary>
    /// The direction is dest ← source.
    /// </summary>
    public static int AssignInstanceProfile(int dest, int source) {
        int ret;
        ret = (int)Module1.AssignInstanceProfile(dest, source);
        return ret;
    }
    public static int CompareInstanceProfile(int profile1, int profile2) {
        int ret;
        ret = Module1.CompareInstanceProfile(profile1, profile2);
        return ret;
    }
	/// <summary>
	/// The return is marshalled as a one-byte bool, the same as GetErrorFlag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetConnecting(uint instanceID) {
		bool ret;
        ret = Module1.GetConnecting(instanceID);
        return ret;
	}
    public static int CreateSoundProfile() {
        int profile;
        profile = (int)Module1.CreateSoundProfile();
        return profile;
    }
    public static int DeleteSoundProfile(int profile) {
        int ret;
        ret = Module1.DeleteSoundProfile(profile);
        return ret;
    }
    /// <summary>
    /// The parameter is named khz but is a uint passed unchanged. Its unit is whatever the native
    /// layer expects.
    /// </summary>
    public static int SetSoundProfile(int profile, uint khz, ushort bitsPerSample, ushort channels) {
        int ret;
        ret = Module1.SetSoundProfile(profile, khz, bitsPerSample, channels);
        return ret;
    }
    public static int SetSoundProfileHighQuality(int profile) {
        int ret;
        ret = Module1.SetSoundProfileHighQuality(profile);
        return ret;
    }
    public static int SetSoundProfileMediumQuality(int profile) {
        int ret;
        ret = Module1.SetSoundProfileMediumQuality(profile);
        return ret;
    }
    public static int SetSoundProfileLowQuality(int profile) {
        int ret;
        ret = Module1.SetSoundProfileLowQuality(profile);
        return ret;
    }
    public static ushort GetSoundProfileChannels(int profile) {
        ushort ret;
        ret = Module1.GetSoundProfileChannels(profile);
        return ret;
    }
    public static uint GetSoundProfileSamplesPerSecond(int profile) {
        uint ret;
        ret = Module1.GetSoundProfileSamplesPerSecond(profile);
        return ret;
    }
    public static ushort GetSoundProfileBitsPerSample(int profile) {
        ushort ret;
        ret = Module1.GetSoundProfileBitsPerSample(profile);
        return ret;
    }
    /// <summary>
    /// soundFormat is a sound profile handle from CreateSoundProfile.
    /// </summary>
    public static int StartOutput(uint instanceID, uint outputDeviceID, uint msStoredDataCap, uint timeGapCap, int soundFormat) {
        int ret;
        ret = Module1.StartOutput(instanceID, outputDeviceID, msStoredDataCap, timeGapCap, soundFormat);
        return ret;
    }
    /// <summary>
    /// soundFormat is a sound profile handle, as in StartOutput.
    /// </summary>
    public static int StartInput(uint instanceID, uint inputDeviceID, uint numBuffers, uint buffTimeLength, int soundFormat) {
        int ret;
        ret = Module1.StartInput(instanceID, inputDeviceID, numBuffers, buffTimeLength, soundFormat);        
        return ret;
    }
    /// <summary>
    /// khz, bits and channels are checked by the native layer against the device given by deviceID
    /// and output.
    /// </summary>
    public static int GetDeviceFormatSupport(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output, uint khz, ushort bits, ushort channels) {
        int ret;
        ret = Module1.GetDeviceFormatSupport(deviceID, output, khz, bits, channels);        
        return ret;
    }
    public static ushort GetDeviceMaxChannels(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output) {
        ushort ret;
        ret = Module1.GetDeviceMaxChannels(deviceID, output);
        return ret;
    }
    public static int GetIndependentVolumeControlSupported(uint outputDeviceID) {
        int ret;
        ret = Module1.GetIndependentVolumeControlSupported(outputDeviceID);
        return ret;
    }
    public static int GetVolumeControlSupported(uint outputDeviceID) {
        int ret;
        ret = Module1.GetVolumeControlSupported(outputDeviceID);
        return ret;
    }
    public static int GetSampleAccurate(uint outputDeviceID) {
        int ret;
        ret = Module1.GetSampleAccurate(outputDeviceID);
        return ret;
    }
    public static int GetPlaybackRateControlSupported(uint outputDeviceID) {
        int ret;
        ret = Module1.GetPlaybackRateControlSupported(outputDeviceID);
        return ret;
    }
    public static int GetPitchControlSupported(uint outputDeviceID) {
        int ret;
        ret = Module1.GetPitchControlSupported(outputDeviceID);
        return ret;
    }
    public static int GetProfileDecryptKeyLoadedUDP(int profile) {
        int ret;
        ret = Module1.GetProfileDecryptKeyLoadedUDP(profile);
        return ret;
    }

    public static int GetProfileDecryptKeyUDP(int profile) {
        int ret;
        ret = (int)Module1.GetProfileDecryptKeyUDP(profile);
        return ret;
    }

    public static int SetProfileDecryptKeyUDP(int profile, int key) {
        int ret;
        ret = Module1.SetProfileDecryptKeyUDP(profile, key);
        return ret;
    }

    public static int SetProfileReusableUDP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = Module1.SetProfileReusableUDP(profile, option);
        return ret;
    }

    public static int GetProfileReusableUDP(int profile) {
        int ret;
        ret = Module1.GetProfileReusableUDP(profile);
        return ret;
    }

    public static uint GetProfileNumOperationsUDP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileNumOperationsUDP(profile);
        return ret;
    }

    public static int SetProfileNumOperationsUDP(int profile, uint numOperations) {
        int ret;
        ret = Module1.SetProfileNumOperationsUDP(profile, numOperations);
        return ret;
    }

    /// <summary>
    /// The TCP and UDP limits are set together in one call, but each is read back with its own
    /// getter.
    /// </summary>
    public static int SetProfileSendMemoryLimit(int profile, uint memoryLimitTCP, uint memoryLimitUDP) {
        int ret;
        ret = Module1.SetProfileSendMemoryLimit(profile, memoryLimitTCP, memoryLimitUDP);
        return ret;
    }

    public static int SetProfileRecvMemoryLimit(int profile, uint memoryLimitTCP, uint memoryLimitUDP) {
        int ret;
        ret = Module1.SetProfileRecvMemoryLimit(profile, memoryLimitTCP, memoryLimitUDP);
        return ret;
    }

    public static uint GetProfileSendMemoryLimitTCP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileSendMemoryLimitTCP(profile);
        return ret;
    }

    public static uint GetProfileRecvMemoryLimitTCP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileRecvMemoryLimitTCP(profile);
        return ret;
    }

    public static uint GetProfileSendMemoryLimitUDP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileSendMemoryLimitUDP(profile);
        return ret;
    }

    public static uint GetProfileRecvMemoryLimitUDP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileRecvMemoryLimitUDP(profile);
        return ret;
    }

    /// <summary>
    /// The recycle settings take a packet count and a per-packet memory size. Each value has its
    /// own getter.
    /// </summary>
    public static int SetProfileMemoryRecycleTCP(int profile, uint numberOfPackets, uint memorySizeOfPackets) {
        int ret;
        ret = Module1.SetProfileMemoryRecycleTCP(profile, numberOfPackets, memorySizeOfPackets);
        return ret;
    }

    public static int SetProfileMemoryRecycleUDP(int profile, uint numberOfPackets, uint memorySizeOfPackets) {
        int ret;
        ret = Module1.SetProfileMemoryRecycleUDP(profile, numberOfPackets, memorySizeOfPackets);
        return ret;
    }

    public static uint GetProfileMemoryRecycleNumberOfPacketsTCP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileMemoryRecycleNumberOfPacketsTCP(profile);
        return ret;
    }

    public static uint GetProfileMemoryRecycleMemorySizeOfPacketsTCP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileMemoryRecycleMemorySizeOfPacketsTCP(profile);
        return ret;
    }

    public static uint GetProfileMemoryRecycleNumberOfPacketsUDP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileMemoryRecycleNumberOfPacketsUDP(profile);
        return ret;
    }

    public static uint GetProfileMemoryRecycleMemorySizeOfPacketsUDP(int profile) {
        uint ret;
        ret = (uint)Module1.GetProfileMemoryRecycleMemorySizeOfPacketsUDP(profile);
        return ret;
    }

    public static int SetSendMemoryLimitTCP(uint instanceID, uint clientID, uint newLimit) {
        int ret;
        ret = Module1.SetSendMemoryLimitTCP(instanceID, clientID, newLimit);
        return ret;
    }

    public static int SetRecvMemoryLimitTCP(uint instanceID, uint clientID, uint newLimit) {
        int ret;
        ret = Module1.SetRecvMemoryLimitTCP(instanceID, clientID, newLimit);
        return ret;
    }

    public static uint GetSendMemoryLimitTCP(uint instanceID, uint clientID) {
        uint ret;
        ret = (uint)Module1.GetSendMemoryLimitTCP(instanceID, clientID);
        return ret;
    }

    public static uint GetRecvMemoryLimitTCP(uint instanceID, uint clientID) {
        uint ret;
        ret = (uint)Module1.GetRecvMemoryLimitTCP(instanceID, clientID);
        return ret;
    }

    public static uint GetSendMemorySizeTCP(uint instanceID, uint clientID) {
        uint ret;
        ret = (uint)Module1.GetSendMemorySizeTCP(instanceID, clientID);
        return ret;
    }

    public static uint GetRecvMemorySizeTCP(uint instanceID, uint clientID) {
        uint ret;
        ret = (uint)Module1.GetRecvMemorySizeTCP(instanceID, clientID);
        return ret;
    }

    public static int SetSendMemoryLimitUDP(uint instanceID, uint newLimit) {
        int ret;
        ret = Module1.SetSendMemoryLimitUDP(instanceID, newLimit);
        return ret;
    }

    /// <summary>
    /// The parameter order is instanceID, newLimit, clientID, which differs from
    /// SetRecvMemoryLimitTCP. Swapping the arguments still compiles because both are uint.
    /// </summary>
    public static int SetRecvMemoryLimitUDP(uint instanceID, uint newLimit, uint clientID) {
        int ret;
        ret = Module1.SetRecvMemoryLimitUDP(instanceID, newLimit, clientID);
        return ret;
    }

    public static uint GetSendMemoryLimitUDP(uint instanceID) {
        uint ret;
        ret = (uint)Module1.GetSendMemoryLimitUDP(instanceID);
        return ret;
    }

    /// <summary>
    /// The UDP receive limit is read per client, while the UDP send limit is read per instance
    /// only.
    /// </summary>
    public static uint GetRecvMemoryLimitUDP(uint instanceID, uint clientID) {
        uint ret;
        ret = (uint)Module1.GetRecvMemoryLimitUDP(instanceID, clientID);
        return ret;
    }

    public static uint GetSendMemorySizeUDP(uint instanceID) {
        uint ret;
        ret = (uint)Module1.GetSendMemorySizeUDP(instanceID);
        return ret;
    }

    public static uint GetRecvMemorySizeUDP(uint instanceID, uint clientID) {
        uint ret;
        ret = (uint)Module1.GetRecvMemorySizeUDP(instanceID, clientID);
        return ret;
    }
}
