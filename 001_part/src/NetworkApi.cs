using System.Runtime.InteropServices;

/// <summary>
/// Every member is a static pass-through to mn_CLR. Packets, keys and profiles are int handles and
/// instances are uint IDs, all owned by the native layer. Results come back unchanged except where
/// a member casts them.
/// </summary>
public class NetworkApi {
    public static int AddPacket(int Destination, int From) {
        int ret;
        ret = mn_CLR.AddPacket32(Destination, From);
        return ret;
    }
    public static int EqualPacket(int Destination, int From) {        
        int ret;
        ret = mn_CLR.EqualPacket32(Destination, From);
        return ret;
    }
    public static int ComparePacket(int Packet1, int Packet2) {
        int ret;
        ret = mn_CLR.ComparePacket32(Packet1, Packet2);
        return ret;
	}
    /// <summary>
    /// The returned string is copied from the native pointer at call time. Later native errors do
    /// not change a string already returned.
    /// </summary>
    public unsafe static string GetErrorCommand() {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetErrorCommand32();
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetErrorFile() {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetErrorFile32();
        tstr = mn_CLR.ConvertStr(tPointer);
        
        ret = tstr;
        return ret;
    }
    public static uint GetNumInstances() {
        uint ret;
        ret = mn_CLR.GetNetworkTimeMs();
        return ret;
    }
    /// <summary>
    /// MarshalAs U1 marks Block as a one-byte bool. It keeps the same attribute as the other bool
    /// parameters passed to the native layer.
    /// </summary>
    public static int Encrypt(int Packet, int Key, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = mn_CLR.Encrypt32(Packet, Key, Block);
        return ret;
    }
    public static int Decrypt(int Packet, int Key, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = mn_CLR.Decrypt32(Packet, Key, Block);
        return ret;
    }
    public static int GetLastEncryptionOperationFinished(int Packet) {
        int ret;
        ret = mn_CLR.GetLastEncryptionOperationFinished32(Packet);
        return ret;
    }
    /// <summary>
    /// Each long supplies 64 bits of key material. Four of them make 256 bits, the same pattern as
    /// the 192-bit (3 × 64) and 128-bit (2 × 64) variants.
    /// </summary>
    public static int CreateKey256(long key1, long key2, long key3, long key4) {
        int ret;
        ret = mn_CLR.CreateKey25664(key1, key2, key3, key4);
        return ret;
    }
    /// <summary>
    /// Three 64-bit parts make a 192-bit key.
    /// </summary>
    public static int CreateKey192(long key1, long key2, long key3) {
        int ret;
        ret = mn_CLR.CreateKey19264(key1, key2, key3);
        return ret;
    }
    /// <summary>
    /// Two 64-bit parts make a 128-bit key.
    /// </summary>
    public static int CreateKey128(long key1, long key2) {
        int ret;
        ret = mn_CLR.CreateKey12864(key1, key2);
        return ret;
    }
    /// <summary>
    /// Key is a handle returned by one of the CreateKey methods.
    /// </summary>
    public static int DeleteKey(int Key) {
        int ret;
        ret = mn_CLR.DeleteKey32(Key);
        return ret;
    }
    public static int DisconnectClient(uint Instance, uint ClientID) {
        int ret;
        ret = mn_CLR.DisconnectClient32(Instance, ClientID);
        return ret;
    }
    public static uint ClientConnected(uint Instance, uint ClientID) {
        uint ret;
        // The cast keeps the bit pattern, so a negative native result becomes a large unsigned
        // value. For example, -1 becomes 4294967295.
        ret = (uint) mn_CLR.ClientConnected32(Instance, ClientID);
        return ret;
    }
    public static long GetErrorLine() {
        long ret;
        // Widening to long keeps the numeric value exactly.
        ret = (long) mn_CLR.GetErrorLine32();
        return ret;
    }
    public static long GetErrorCode() {
        long ret;
        ret = mn_CLR.GetErrorCode32();
        return ret;
    }
    public static int AddInt(int Packet, int Add) {
        int ret;
        ret = mn_CLR.AddInt32(Packet, Add);
        return ret;
    }
    public static int AddLong(int Packet, long Add) {
        int ret;
        ret = mn_CLR.AddLong32(Packet, Add);
        return ret;
    }
    public static int AddFloat(int Packet, float Add) {
        int ret;
        ret = mn_CLR.AddFloat32(Packet, Add);
        return ret;
    }
    public static int AddUnsignedByte(int Packet, byte Add) {
        int ret;
        ret = mn_CLR.AddUnsignedByte32(Packet, Add);
        return ret;
    }
    public static int AddDouble(int Packet, double Add) {
        int ret;
        ret = mn_CLR.AddDouble32(Packet, Add);
        return ret;
    }
    public static int AddUnsignedShort(int Packet, ushort Add) {
        int ret;
        ret = mn_CLR.AddUnsignedShort32(Packet, Add);
        return ret;
    }
    public static int AddUnsignedInt(int Packet, uint Add) {
        int ret;
        ret = mn_CLR.AddUnsignedInt32(Packet, Add);
        return ret;
    }
    public static uint GetClientFrom(int Packet) {
        uint ret;
        ret = mn_CLR.GetClientFrom32(Packet);
        return ret;
    }
    public static uint GetLocalInterfaceAmount() {
        uint ret;
        ret = mn_CLR.GetFrameCounter();
        return ret;
    }
    public static int GetInt(int Packet) {
        int ret;
        ret = mn_CLR.GetInt32(Packet);
        return ret;
    }
    public static long GetLong(int Packet) {
        long ret;
        ret = mn_CLR.GetLong32(Packet);
        return ret;
    }
    public static byte GetUnsignedByte(int Packet) {
        byte ret;
        ret = mn_CLR.GetUnsignedByte32(Packet);
        return ret;
    }
    public static double GetDouble(int Packet) {
        double ret;
        ret = mn_CLR.GetDouble32(Packet);
        return ret;
    }
    public static ushort GetUnsignedShort(int Packet) {
        ushort ret;
        ret = mn_CLR.GetUnsignedShort32(Packet);
        return ret;
    }
    public static uint GetUnsignedInt(int Packet) {
        uint ret;
        ret = mn_CLR.GetUnsignedInt32(Packet);
        return ret;
    }
    public static uint GetAge(int Packet) {
        uint ret;
        ret = mn_CLR.GetAge32(Packet);
        return ret;
    }
    public static uint GetPacketRemainder(int Packet) {
        uint ret;
        ret = mn_CLR.GetPacketRemainder32(Packet);
        return ret;
    }
    public static int ClearPacket(int Packet) {
        int ret;
        ret = mn_CLR.ClearPacket32(Packet);
        return ret;
    }
    public static double GetPercentTCP(uint Instance, uint ClientID) {
        double ret;
        ret = mn_CLR.GetPercentTCP32(Instance, ClientID);
        return ret;
    }
    public static int AddSizeT(int Packet, uint Data) {
        int ret;
        ret = mn_CLR.AddSizeT32(Packet, Data);
        return ret;
    }
    public static uint GetSizeT(int Packet) {
        uint ret;
        ret = mn_CLR.GetSizeT32(Packet);
        return ret;
    }
    /// <summary>
    /// Keep_packet and Block_until_sent pass to the native layer as one-byte bools, and their
    /// meaning is decided there.
    /// </summary>
    public static int SendUDP(uint Instance, int Packet, uint ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent) {
        int ret;
        ret = mn_CLR.SendUDP32(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
        return ret;
    }
    public static int SendTCP(uint Instance, int Packet, uint ClientID, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent) {
        int ret;
        ret = mn_CLR.SendTCP32(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
        return ret;
    }
    /// <summary>
    /// Client_exclude names one client to leave out of the broadcast to all clients on the
    /// instance.
    /// </summary>
    public static int SendAllTCP(uint Instance, int Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, uint Client_exclude) {
        int ret;
        ret = mn_CLR.SendAllTCP32(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
        return ret;
    }
    /// <summary>
    /// Client_exclude works the same way here as in SendAllTCP.
    /// </summary>
    public static int SendAllUDP(uint Instance, int Packet, [MarshalAs(UnmanagedType.U1)] bool Keep_packet, [MarshalAs(UnmanagedType.U1)] bool Block_until_sent, uint Client_exclude) {
        int ret;
        ret = mn_CLR.SendAllUDP32(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
        return ret;
    }
    public static uint RecvTCP(uint Instance, int Packet, uint ClientID) {
        uint ret;
        ret = mn_CLR.RecvTCP32(Instance, Packet, ClientID);
        return ret;
    }
    /// <summary>
    /// OperationID is passed through as given. Its valid range is set by the instance's operation
    /// count, which GetMaxOperations reports.
    /// </summary>
    public static uint RecvUDP(uint Instance, int Packet, uint ClientID, uint OperationID) {
        uint ret;
        ret = mn_CLR.RecvUDP32(Instance, Packet, ClientID, OperationID);
        return ret;
    }
    /// <summary>
    /// This call takes the total instance and thread counts. Instance IDs passed to other calls are
    /// checked against these counts by the native layer.
    /// </summary>
    public static int Start(uint Number_of_instances, uint Number_of_threads) {
        int ret;
        ret = mn_CLR.Start32(Number_of_instances, Number_of_threads);
        return ret;
    }
    /// <summary>
    /// Profile is a handle from CreateInstanceProfile or CreateInstanceProfileFrom.
    /// </summary>
    public static int StartServer(uint Instance, uint MaxClients, int Profile) {
        int ret;
        ret = mn_CLR.StartServer32(Instance, MaxClients, Profile);
        return ret;
    }
    /// <summary>
    /// The timeout here is in seconds. SetProfileServerTimeout takes milliseconds, so the units
    /// differ between the two calls.
    /// </summary>
    public static int SetServerTimeout(uint Instance, uint Timeout_in_seconds) {
        int ret;
        ret = mn_CLR.SetServerTimeout32(Instance, Timeout_in_seconds);
        return ret;
    }
    public static uint GetServerTimeout(uint Instance) {
        uint ret;
        ret = mn_CLR.GetServerTimeout32(Instance);
        return ret;
    }
    public static uint ClientJoined(uint Instance) {
        uint ret;
        ret = mn_CLR.ClientJoined32(Instance);
        return ret;
    }
    public static uint ClientLeft(uint Instance) {
        uint ret;
        ret = mn_CLR.ClientLeft32(Instance);
        return ret;
    }
    public static int PollConnect(uint Instance) {
        int ret;
        // The cast keeps the bit pattern of the native result as a signed int. Callers compare
        // against signed values.
        ret = (int) mn_CLR.PollConnect32(Instance);
        return ret;
    }
    public static int StopConnect(uint Instance) {
        int ret;
        ret = mn_CLR.StopConnect32(Instance);
        return ret;
    }
    public static uint GetLogicalCPU() {
        uint ret;
        ret = mn_CLR.GetLogicalCPU32();
        return ret;
    }
    public static int Finish(uint Instance) {
        int ret;
        ret = mn_CLR.Finish32(Instance);
        return ret;
    }
    public static uint GetMaxClients(uint Instance) {
        uint ret;
        ret = mn_CLR.GetMaxClients32(Instance);
        return ret;
    }
    public static uint GetMaxOperations(uint Instance) {
        uint ret;
        ret = mn_CLR.GetMaxOperations32(Instance);
        return ret;
    }
    public static uint GetRecvSizeTCP(uint Instance, uint ClientID) {
        uint ret;
        ret = mn_CLR.GetRecvSizeTCP32(Instance, ClientID);
        return ret;
    }
    public static uint GetRecvSizeUDP(uint Instance) {
        uint ret;
        ret = mn_CLR.GetRecvSizeUDP32(Instance);
        return ret;
    }
    public static uint GetThreads() {
        uint ret;
        ret = mn_CLR.GetUpTimeMs();
        return ret;
    }
    public static sbyte GetState(uint Instance) {
        sbyte ret;
        // Only the low byte of the native result is kept, read as signed. A native value of 255
        // comes back as -1.
        ret = (sbyte)mn_CLR.GetState32(Instance);
        return ret;
    }
    public static sbyte GetModeUDP(uint Instance) {
        sbyte ret;
        // Only the low byte is kept and read as signed, as in GetState.
        ret = (sbyte) mn_CLR.GetModeUDP32(Instance);
        return ret;
    }
    public static int GetErrorMode(int Mode) {
        int ret;
        ret = mn_CLR.GetErrorMode32(Mode);
        return ret;
    }
    public static int GetEnabledUDP(uint Instance) {
        int ret;
        ret = mn_CLR.GetEnabledUDP32(Instance);
        return ret;
    }
    public static ushort GetLocalPortTCP(uint Instance) {
        ushort ret;
        ret = mn_CLR.GetLocalPortTCP32(Instance);
        return ret;
    }
    public static ushort GetLocalPortUDP(uint Instance) {
        ushort ret;
        ret = mn_CLR.GetLocalPortUDP32(Instance);
        return ret;
    }
    public static ushort GetConnectPortTCP(uint Instance) {
        ushort ret;
        ret = mn_CLR.GetConnectPortTCP32(Instance);
        return ret;
    }
    public static ushort GetConnectPortUDP(uint Instance) {
        ushort ret;
        ret = mn_CLR.GetConnectPortUDP32(Instance);
        return ret;
    }
    public static ushort GetClientPortTCP(uint Instance, uint ClientID) {
        ushort ret;
        ret = mn_CLR.GetClientPortTCP32(Instance, ClientID);
        return ret;
    }
    public static ushort GetClientPortUDP(uint Instance, uint ClientID) {
        ushort ret;
        ret = mn_CLR.GetClientPortUDP32(Instance, ClientID);
        return ret;
    }
    public static uint GetClientID(uint Instance) {
        uint ret;
        ret = mn_CLR.GetClientID32(Instance);
        return ret;
    }
    /// <summary>
    /// The handle returned here is passed to every Add, Get and Send call. It is released with
    /// DeletePacket.
    /// </summary>
    public static int CreatePacket() {
        int ret;
        ret = mn_CLR.CreatePacket32();
        return ret;
    }
    public static int DeletePacket(int Packet) {
        int ret;
        ret = mn_CLR.DeletePacket32(Packet);
        return ret;
    }
    /// <summary>
    /// SetMemorySize and ChangeMemorySize are separate native calls. Each passes the same packet
    /// and size through.
    /// </summary>
    public static int SetMemorySize(int Packet, uint Size) {
        int ret;
        ret = mn_CLR.SetMemorySize32(Packet, Size);
        return ret;
    }
    public static uint GetMemorySize(int Packet) {
        uint ret;
        ret = mn_CLR.GetMemorySize32(Packet);
        return ret;
    }
    public static int SetUsedSize(int Packet, uint Size) {
        int ret;
        ret = mn_CLR.SetUsedSize32(Packet, Size);
        return ret;
    }
    public static uint GetUsedSize(int Packet) {
        uint ret;
        ret = mn_CLR.GetUsedSize32(Packet);
        return ret;
    }
    /// <summary>
    /// Position is passed through unchecked. Any range check against the used size happens in the
    /// native layer.
    /// </summary>
    public static int SetCursor(int Packet, uint Position) {
        int ret;
        ret = mn_CLR.SetCursor32(Packet, Position);
        return ret;
    }
    public static uint GetCursor(int Packet) {
        uint ret;
        ret = mn_CLR.GetCursor32(Packet);
        return ret;
    }
    public static uint GetOperation(int Packet) {
        uint ret;
        ret = mn_CLR.GetOperation32(Packet);
        return ret;
    }
    public static uint GetInstance(int Packet) {
        uint ret;
        ret = mn_CLR.GetInstance32(Packet);
        return ret;
    }
    public unsafe static string GetLocalInterface(uint Number) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.new_IdxString(mn_CLR.GetLocalInterface32(Number));
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetHostName() {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetTempStringBuffer();
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static ulong GetUnsignedLong(int Packet) {
        ulong ret;
        ret = mn_CLR.GetUnsignedLong32(Packet);
        return ret;
    }
    public static sbyte GetByte(int Packet) {
        sbyte ret;
        ret = mn_CLR.GetByte32(Packet);
        return ret;
    }
    public static short GetShort(int Packet) {
        short ret;
        ret = mn_CLR.GetShort32(Packet);
        return ret;
    }
    public static int AddUnsignedLong(int Packet, ulong Add) {
        int ret;
        ret = mn_CLR.AddUnsignedLong32(Packet, Add);
        return ret;
    }
    public static int AddByte(int Packet, sbyte Add) {
        int ret;
        ret = mn_CLR.AddByte32(Packet, Add);
        return ret;
    }
    public static int AddShort(int Packet, short Add) {
        int ret;
        ret = mn_CLR.AddShort32(Packet, Add);
        return ret;
    }
    public unsafe static string GetErrorOperation() {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetErrorOperation32();
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetErrorFull() {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetErrorFull32();
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static float GetFloat(int Packet) {
        float ret;
        ret = mn_CLR.GetFloat32(Packet);
        return ret;
    }
    /// <summary>
    /// The native buffer is copied into a managed string and then released, so the returned string
    /// does not depend on native memory.
    /// </summary>
    public unsafe static string GetString(int Packet, uint Length, [MarshalAs(UnmanagedType.U1)] bool NullTerminated) {
        sbyte* buf;
        string str = null;
        buf = mn_CLR.GetString32(Packet, Length, NullTerminated);
        // This conversion must run before delete_IdxString. Reading buf after the delete would
        // read memory that has already been released.
        str = mn_CLR.ConvertStr(buf);
        // Release only this buffer. The other string getters convert their pointers without
        // releasing them.
        mn_CLR.delete_IdxString(buf);

        string ret = str;
        return ret;
    }
	public unsafe static string GetLocalIPTCP(uint Instance) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetLocalIPTCP32(Instance);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetLocalIPUDP(uint Instance) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetLocalIPUDP32(Instance);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetConnectIPTCP(uint Instance) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetConnectIPTCP32(Instance);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetConnectIPUDP(uint Instance) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetConnectIPUDP32(Instance);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetClientIPTCP(uint Instance, uint ClientID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetClientIPTCP32(Instance, ClientID);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
	public unsafe static string GetClientIPUDP(uint Instance, uint ClientID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetClientIPUDP32(Instance, ClientID);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
	}
    public unsafe static string GetPortMapExternalIP(uint PortMapID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetPortMapExternalIP32(PortMapID);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetPortMapProtocol(uint PortMapID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetPortMapProtocol32(PortMapID);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetPortMapInternalIP(uint PortMapID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetPortMapInternalIP32(PortMapID);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public unsafe static string GetPortMapDescription(uint PortMapID) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetPortMapDescription32(PortMapID);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static int PollNAT() {
        int ret;
        ret = mn_CLR.PollNAT32();
        return ret;
    }
    public static int StartNAT([MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = mn_CLR.StartNAT32(Block);
        return ret;
    }
    public static int FinishNAT() {
        int ret;
        ret = mn_CLR.FinishNAT32();
        return ret;
    }
    public static int UpdateNAT([MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = mn_CLR.UpdateNAT32(Block);      
        return ret;
    }
    public static uint GetPortMapAmount() {
        uint ret;
        ret = mn_CLR.GetPortMapAmount32();
        return ret;
    }
    /// <summary>
    /// Block is forwarded as a one-byte bool. Whether the call waits is decided by the native
    /// layer.
    /// </summary>
    public static int EnablePortMap(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = mn_CLR.EnablePortMap32(PortMapID, Block);
        return ret;
    }
    public static int DisablePortMap(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = mn_CLR.DisablePortMap32(PortMapID, Block);
        return ret;
    }
    /// <summary>
    /// InternalPort is an int even though the port getters elsewhere return ushort. Values outside
    /// 0–65535 are passed through unchanged.
    /// </summary>
    public static int SetPortMapInternalPort(uint PortMapID, int InternalPort, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = mn_CLR.SetPortMapInternalPort32(PortMapID, InternalPort, Block);
        return ret;
    }
    public static int GetPortMapExternalPort(uint PortMapID) {
        int ret;
        ret = mn_CLR.GetPortMapExternalPort32(PortMapID);
        return ret;
    }
    public static int GetPortMapInternalPort(uint PortMapID) {
        int ret;
        ret = mn_CLR.GetPortMapInternalPort32(PortMapID);
        return ret;
    }
    public static int GetPortMapEnabled(uint PortMapID) {
        int ret;
        ret = mn_CLR.GetPortMapEnabled32(PortMapID);
        return ret;
    }
    public static int DeletePortMapA(uint PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block) {
        int ret;
        ret = mn_CLR.DeletePortMapA32(PortMapID, Block);
        return ret;
    }
    public unsafe static string GetVersion() {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetCachedBuffer();
        tstr = mn_CLR.ConvertStr(tPointer);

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
        ret = mn_CLR.HasPendingWork();
        return ret;
    }
    public static void SetErrorFlag() {
        mn_CLR.EnableGlobalFlag();
    }
    public static void ClearErrorFlag() {
        mn_CLR.DisableGlobalFlag();
    }
    public static int ToggleErrorMode(int Mode) {
        int ret;
        ret = mn_CLR.ToggleErrorMode32(Mode);
        return ret;
    }
    /// <summary>
    /// StartPos and Amount are forwarded unchecked.
    /// </summary>
    public static int Erase(int Packet, uint StartPos, uint Amount) {
        int ret;
        ret = mn_CLR.Erase32(Packet, StartPos, Amount);
        return ret;
    }
    public static int Insert(int Packet, uint Amount) {
        int ret;
        ret = mn_CLR.Insert32(Packet, Amount);
        return ret;
    }
    /// <summary>
    /// The new packet is a separate handle and must be deleted on its own.
    /// </summary>
    public static int CreatePacketFromPacket(int FromPacket) {
        int ret;
        ret = mn_CLR.CreatePacketFromPacket32(FromPacket);
        return ret;
    }
    public static int ChangeMemorySize(int Packet, uint Size) {
        int ret;
        ret = mn_CLR.ChangeMemorySize32(Packet, Size);
        return ret;
    }
    public static int FlushRecvTCP(uint Instance, uint Client) {
        int ret;
        ret = mn_CLR.FlushRecvTCP32(Instance, Client);
        return ret;
    }
    public static int FlushRecvUDP(uint Instance, uint Client) {
        int ret;
        ret = mn_CLR.FlushRecvUDP32(Instance, Client);
        return ret;
    }
    public static int ChangeBufferSizeTCP(uint Instance, uint Client, uint iSize) {
        int ret;
        ret = mn_CLR.ChangeBufferSizeTCP32(Instance, Client, iSize);
        return ret;
    }
    public static int SetAutoResizeTCP(uint Instance, uint Client, [MarshalAs(UnmanagedType.U1)] bool bAutoResize) {
        int ret;
        ret = mn_CLR.SetAutoResizeTCP32(Instance, Client, bAutoResize);
        return ret;
    }
    public static int GetAutoResizeTCP(uint Instance, uint Client) {
        int ret;
        ret =  mn_CLR.GetAutoResizeTCP32(Instance, Client);
        return ret;
    }
    public static uint GetBytesTCP(uint Instance, uint Client) {
        uint ret;
        ret = mn_CLR.GetBytesTCP32(Instance, Client);
        return ret;
    }
    public static int GetHandshakeEnabledTCP(uint Instance) {
        int ret;
        ret = mn_CLR.GetHandshakeEnabledTCP32(Instance);
        return ret;
    }
    public static sbyte GetModeTCP(uint Instance) {
        sbyte ret;
        // Only the low byte is kept and read as signed, as in GetState.
        ret = (sbyte) mn_CLR.GetModeTCP32(Instance);
        return ret;
    }
    public static int ShutdownClient(uint Instance, uint Client) {
        int ret;
        ret = mn_CLR.ShutdownClient32(Instance, Client);
        return ret;
    }
    public static int GetGracefulDisconnectEnabledTCP(uint Instance) {
        int ret;
        ret = mn_CLR.GetGracefulDisconnectEnabledTCP32(Instance);
        return ret;
    }
    public static uint GetSendTimeout(uint Instance) {
        uint ret;
        ret = mn_CLR.GetSendTimeout32(Instance);
        return ret;
    }
    public static uint GetStoreAmountTCP(uint Instance, uint Client) {
        uint ret;
        ret = mn_CLR.GetStoreAmountTCP32(Instance, Client);
        return ret;
    }
    public static uint GetStoreAmountUDP(uint Instance, uint Client) {
        uint ret;
        ret = mn_CLR.GetStoreAmountUDP32(Instance, Client);
        return ret;
    }
    /// <summary>
    /// Packet receives the instance's TCP postfix.
    /// </summary>
    public static int GetPostfixTCP(uint Instance, int Packet) {
        int ret;
        ret = mn_CLR.GetPostfixTCP32(Instance, Packet);
        return ret;
    }
    public static int StartSound(int NoInputInstances, int NoOutputInstances) {
        int ret;
        // Both counts are cast from int to uint without a range check, so a negative value wraps.
        // For example, -1 becomes 4294967295.
        ret = mn_CLR.StartSound32((uint)NoInputInstances, (uint)NoOutputInstances);
        return ret;
    }
    public static int FinishSound() {
        int ret;
        ret = mn_CLR.FinishSound32();
        return ret;
    }
    public static uint GetNumInputInstances() {
        uint ret;
        ret = mn_CLR.GetNumInputInstances32();
        return ret;
    }
    public static uint GetNumOutputInstances() {
        uint ret;
        ret = mn_CLR.GetNumOutputInstances32();
        return ret;
    }
    public static int FinishOutput(uint InstanceID) {
        int ret;
        ret = mn_CLR.FinishOutput32(InstanceID);
        return ret;
    }
    public static int PlayData(uint InstanceID, int Packet) {
        int ret;
        ret = mn_CLR.PlayData32(InstanceID, Packet);
        return ret;
    }
    /// <summary>
    /// PercentageChange is signed, so a negative value can be passed to lower the volume.
    /// BitsPerSample tells the native layer how to read the samples in the packet.
    /// </summary>
    public static int SetDataVolume(ushort BitsPerSample, int Packet, int PercentageChange) {
        int ret;
        ret = mn_CLR.SetDataVolume32(BitsPerSample, Packet, PercentageChange);
        return ret;
    }
    /// <summary>
    /// BitsPerSample must match the format of the samples in Packet.
    /// </summary>
    public static int GetDataVolume(ushort BitsPerSample, int Packet) {
        int ret;
        ret = mn_CLR.GetDataVolume32(BitsPerSample, Packet);
        return ret;
    }
    public static ushort GetOutputChannels(uint InstanceID) {
        ushort ret;
        ret = mn_CLR.GetOutputChannels32(InstanceID);
        return ret;
    }
    public static uint GetOutputSamplesPerSec(uint InstanceID) {
        uint ret;
        ret = mn_CLR.GetOutputSamplesPerSec32(InstanceID);
        return ret;
    }
    public static ushort GetOutputBitsPerSample(uint InstanceID) {
        ushort ret;
        ret = mn_CLR.GetOutputBitsPerSample32(InstanceID);
        return ret;
    }
    public static uint GetOutputStoredDataCap(uint InstanceID) {
        uint ret;
        ret = mn_CLR.GetOutputStoredDataCap32(InstanceID);
        return ret;
    }
    public static uint GetOutputLastAddedCap(uint InstanceID) {
        uint ret;
        ret = mn_CLR.GetOutputLastAddedCap32(InstanceID);
        return ret;
    }
    public static double GetHardwarePlaybackRate(uint InstanceID) {
        double ret;
        ret = mn_CLR.GetHardwarePlaybackRate32(InstanceID);
        return ret;
    }
    public static double GetHardwarePitch(uint InstanceID) {
        double ret;
        ret = mn_CLR.GetHardwarePitch32(InstanceID);
        return ret;
    }
    public static ushort GetHardwareVolumeLeft(uint InstanceID) {
        ushort ret;
        ret = mn_CLR.GetHardwareVolumeLeft32(InstanceID);
        return ret;
    }
    public static ushort GetHardwareVolumeRight(uint InstanceID) {
        ushort ret;
        ret = mn_CLR.GetHardwareVolumeRight32(InstanceID);
        return ret;
    }
    public static int SetHardwarePlaybackRate(uint InstanceID, double Rate) {
        int ret;
        ret = mn_CLR.SetHardwarePlaybackRate32(InstanceID, Rate);
        return ret;
    }
    public static int SetHardwarePitch(uint InstanceID, double Pitch) {
        int ret;
        ret = mn_CLR.SetHardwarePitch32(InstanceID, Pitch);
        return ret;
    }
    public static int SetHardwareVolume(uint InstanceID, ushort Left, ushort Right) {
        int ret;
        ret = mn_CLR.SetHardwareVolume32(InstanceID, Left, Right);
        return ret;
    }
    public static int FinishInput(uint InstanceID) {
        int ret;
        ret = mn_CLR.FinishInput32(InstanceID);
        return ret;
    }
    public static int PauseInput(uint InstanceID) {
        int ret;
        ret = mn_CLR.PauseInput32(InstanceID);
        return ret;
    }
    public static int UnpauseInput(uint InstanceID) {
        int ret;
        ret = mn_CLR.UnpauseInput32(InstanceID);
        return ret;
    }
    public static uint GetInputData(uint InstanceID, int Packet) {
        uint ret;
        ret = mn_CLR.GetInputData32(InstanceID, Packet);
        return ret;
    }
    public static int GetInputUnpaused(uint InstanceID) {
        int ret = 0;
        ret = mn_CLR.GetInputUnpaused32(InstanceID);      
        return ret;
    }
    public static int GetInputPaused(uint InstanceID) {
        int ret = 0;
        ret = mn_CLR.GetInputPaused32(InstanceID);
        return ret;
    }
    public static ushort GetInputChannels(uint InstanceID) {
        ushort ret;
        ret = mn_CLR.GetInputChannels32(InstanceID);
        return ret;
    }
    public static uint GetInputSamplesPerSec(uint InstanceID) {
        uint ret;
        ret = mn_CLR.GetInputSamplesPerSec32(InstanceID);
        return ret;
    }
    public static ushort GetInputBitsPerSample(uint InstanceID) {
        ushort ret;
        ret = mn_CLR.GetInputBitsPerSample32(InstanceID);
        return ret;
    }
    public static uint GetInputNoBuffers(uint InstanceID) {
        uint ret;
        ret = mn_CLR.GetInputNoBuffers32(InstanceID);
        return ret;
    }
    public static uint GetInputTimeLength(uint InstanceID) {
        uint ret;
        ret = mn_CLR.GetInputTimeLength32(InstanceID);
        return ret;
    }
    public static uint GetNumInputDevices() {
        uint ret;
        ret = mn_CLR.GetNumInputDevices32();
        return ret;
    }
    public static uint GetNumOutputDevices() {
        uint ret;
        ret = mn_CLR.GetNumOutputDevices32();
        return ret;
    }
    /// <summary>
    /// Output chooses between the output and input device lists, so the same DeviceID can name two
    /// different devices.
    /// </summary>
    public static ushort GetDeviceManuID(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        ushort ret;
        ret = mn_CLR.GetDeviceManuID32(DeviceID, Output);      
        return ret;
    }
    public static ushort GetDeviceProductID(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        ushort ret;
        ret = mn_CLR.GetDeviceProductID32(DeviceID, Output);
        return ret;
    }
    public static byte GetDeviceDriverMinorVersion(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        byte ret;
        ret = mn_CLR.GetDeviceDriverMinorVersion32(DeviceID, Output);
        return ret;
    }
    public static byte GetDeviceDriverMajorVersion(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        byte ret;
        ret = mn_CLR.GetDeviceDriverMajorVersion32(DeviceID, Output);
        return ret;
    }
    public unsafe static string GetDeviceName(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetDeviceName32(DeviceID, Output);
        tstr = mn_CLR.ConvertStr(tPointer);
        
        ret = tstr;
        return ret;
    }
    public static int GetNagleEnabled(uint Instance) {
        int ret;
        ret = mn_CLR.GetNagleEnabled32(Instance);
        return ret;
    }
    /// <summary>
    /// This reports the size of the string at the packet's current position, so it can be called
    /// before GetString to choose Length.
    /// </summary>
    public static uint GetStringSize(int packet) {
        uint ret;
        ret = mn_CLR.GetStringSize32(packet);
        return ret;
    }
    public static int SetProfileBufferSizes(int profile, uint recvSizeTCP, uint recvSizeUDP) {
        int ret;
        ret = mn_CLR.SetProfileBufferSizes32(profile, recvSizeTCP, recvSizeUDP);      
        return ret;
    }
    public static int SetProfileEnabledUDP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = mn_CLR.SetProfileEnabledUDP32(profile, option);      
        return ret;
    }
    public static int SetProfileAutoResizeTCP(int profile, [MarshalAs(UnmanagedType.U1)] bool autoResize) {
        int ret;
        ret = mn_CLR.SetProfileAutoResizeTCP32(profile, autoResize);       
        return ret;
    }
    public static int SetProfileHandshakeEnabled(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = mn_CLR.SetProfileHandshakeEnabled32(profile, option);        
        return ret;
    }
    public static int SetProfileModeTCP(int profile, sbyte modeTCP) {
        int ret;
        ret = mn_CLR.SetProfileModeTCP32(profile, modeTCP);         
        return ret;
    }
    public static int SetProfileGracefulDisconnectEnabled(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = mn_CLR.SetProfileGracefulDisconnectEnabled32(profile, option);    
        return ret;
    }
    /// <summary>
    /// The timeout here is in milliseconds.
    /// </summary>
    public static int SetProfileSendTimeout(int profile, uint timeoutMilliseconds) {
        int ret;
        ret = mn_CLR.SetProfileSendTimeout32(profile, timeoutMilliseconds);               
        return ret;
    }
    /// <summary>
    /// packet is a packet handle used as the postfix for the profile.
    /// </summary>
    public static int SetProfilePostfixTCP(int profile, int packet) {
        int ret;
        ret = mn_CLR.SetProfilePostfixTCP32(profile, packet);          
        return ret;
    }
    public static int SetProfileNagleEnabledTCP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = mn_CLR.SetProfileNagleEnabledTCP32(profile, option);               
        return ret;
    }
    /// <summary>
    /// The timeout here is in milliseconds. SetServerTimeout takes seconds.
    /// </summary>
    public static int SetProfileServerTimeout(int profile, uint timeoutMilliseconds) {
        int ret;
        ret = mn_CLR.SetProfileServerTimeout32(profile, timeoutMilliseconds);        
        return ret;
    }
    public static int SetProfileModeUDP(int profile, sbyte modeUDP) {
        int ret;
        ret = mn_CLR.SetProfileModeUDP32(profile, modeUDP);            
        return ret;
    }
    public static uint GetProfileBufferSizeTCP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileBufferSizeTCP32(profile);  
        return ret;
    }
    public static uint GetProfileBufferSizeUDP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileBufferSizeUDP32(profile);          
        return ret;
    }
    public static int GetProfileEnabledUDP(int profile) {
        int ret;
        ret = mn_CLR.GetProfileEnabledUDP32(profile);         
        return ret;
    }
    public static int GetProfileAutoResizeTCP(int profile) {
        int ret;
        ret = mn_CLR.GetProfileAutoResizeTCP32(profile);    
        return ret;
    }
    public static NetMode.ProtocolMode GetProfileModeTCP(int profile) {
        NetMode.ProtocolMode ret;
        // A cast to an enum does not check the value. A native value with no ProtocolMode member
        // is returned as that raw number.
        ret = (NetMode.ProtocolMode)mn_CLR.GetProfileModeTCP32(profile);    
        return ret;
    }
    public static int GetProfileHandshakeEnabled(int profile) {
        int ret;
        ret = mn_CLR.GetProfileHandshakeEnabled32(profile);         
        return ret;
    }
    public static int GetProfileGracefulDisconnectEnabled(int profile) {
        int ret;
        ret = mn_CLR.GetProfileGracefulDisconnectEnabled32(profile);            
        return ret;
    }
    public static uint GetProfileSendTimeout(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileSendTimeout32(profile);          
        return ret;
    }
    /// <summary>
    /// destination is a packet handle that receives the profile's postfix.
    /// </summary>
    public static int GetProfilePostfixTCP(int profile, int destination) {
        int ret;
        ret = mn_CLR.GetProfilePostfixTCP32(profile, destination);          
        return ret;
    }
    public static int GetProfileNagleEnabledTCP(int profile) {
        int ret;
        ret = mn_CLR.GetProfileNagleEnabledTCP32(profile);         
        return ret;
    }
    public static uint GetProfileServerTimeout(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileServerTimeout32(profile);           
        return ret;
    }
    public unsafe static string GetProfileLocalIPTCP(int profile) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetProfileLocalIPTCP32(profile);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static ushort GetProfileLocalPortTCP(int profile) {
        ushort ret;
        ret = mn_CLR.GetProfileLocalPortTCP32(profile);         
        return ret;
    }
    public unsafe static string GetProfileLocalIPUDP(int profile) {
        string tstr = null;
        string ret;
        sbyte* tPointer = mn_CLR.GetProfileLocalIPUDP32(profile);
        tstr = mn_CLR.ConvertStr(tPointer);

        ret = tstr;
        return ret;
    }
    public static ushort GetProfileLocalPortUDP(int profile) {
        ushort ret;
        ret = mn_CLR.GetProfileLocalPortUDP32(profile);         
        return ret;
    }
    public static NetMode.ProtocolMode GetProfileModeUDP(int profile) {
        NetMode.ProtocolMode ret;
        // As in GetProfileModeTCP, values outside ProtocolMode pass through the cast unchanged.
        ret = (NetMode.ProtocolMode)mn_CLR.GetProfileModeUDP32(profile);      
        return ret;
    }
    public static int CreateInstanceProfile() {
        int profile;
        profile = mn_CLR.CreateInstanceProfile32();
        return profile;
    }
    public static int CreateInstanceProfileFrom(int profile) {
        int ret;
        ret = mn_CLR.CreateInstanceProfileFrom32(profile);
        return ret;
    }
    public static int DeleteInstanceProfile(int profile) {
        int ret;
        ret = mn_CLR.DeleteInstanceProfile32(profile);
        return ret;
    }
    /// <summary>
    /// The direction is dest ← source.
    /// </summary>
    public static int AssignInstanceProfile(int dest, int source) {
        int ret;
        ret = mn_CLR.AssignInstanceProfile32(dest, source);
        return ret;
    }
    public static int CompareInstanceProfile(int profile1, int profile2) {
        int ret;
        ret = mn_CLR.CompareInstanceProfile32(profile1, profile2);
        return ret;
    }
	/// <summary>
	/// The return is marshalled as a one-byte bool, the same as GetErrorFlag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetConnecting(uint instanceID) {
		bool ret;
        ret = mn_CLR.GetConnecting32(instanceID);
        return ret;
	}
    public static int CreateSoundProfile() {
        int profile;
        profile = mn_CLR.CreateSoundProfile32();
        return profile;
    }
    public static int DeleteSoundProfile(int profile) {
        int ret;
        ret = mn_CLR.DeleteSoundProfile32(profile);
        return ret;
    }
    /// <summary>
    /// The parameter is named khz but is a uint passed unchanged. Its unit is whatever the native
    /// layer expects.
    /// </summary>
    public static int SetSoundProfile(int profile, uint khz, ushort bitsPerSample, ushort channels) {
        int ret;
        ret = mn_CLR.SetSoundProfile32(profile, khz, bitsPerSample, channels);
        return ret;
    }
    public static int SetSoundProfileHighQuality(int profile) {
        int ret;
        ret = mn_CLR.SetSoundProfileHighQuality32(profile);
        return ret;
    }
    public static int SetSoundProfileMediumQuality(int profile) {
        int ret;
        ret = mn_CLR.SetSoundProfileMediumQuality32(profile);
        return ret;
    }
    public static int SetSoundProfileLowQuality(int profile) {
        int ret;
        ret = mn_CLR.SetSoundProfileLowQuality32(profile);
        return ret;
    }
    public static ushort GetSoundProfileChannels(int profile) {
        ushort ret;
        ret = mn_CLR.GetSoundProfileChannels32(profile);
        return ret;
    }
    public static uint GetSoundProfileSamplesPerSecond(int profile) {
        uint ret;
        ret = mn_CLR.GetSoundProfileSamplesPerSecond32(profile);
        return ret;
    }
    public static ushort GetSoundProfileBitsPerSample(int profile) {
        ushort ret;
        ret = mn_CLR.GetSoundProfileBitsPerSample32(profile);
        return ret;
    }
    /// <summary>
    /// soundFormat is a sound profile handle from CreateSoundProfile.
    /// </summary>
    public static int StartOutput(uint instanceID, uint outputDeviceID, uint msStoredDataCap, uint timeGapCap, int soundFormat) {
        int ret;
        ret = mn_CLR.StartOutput32(instanceID, outputDeviceID, msStoredDataCap, timeGapCap, soundFormat);
        return ret;
    }
    /// <summary>
    /// soundFormat is a sound profile handle, as in StartOutput.
    /// </summary>
    public static int StartInput(uint instanceID, uint inputDeviceID, uint numBuffers, uint buffTimeLength, int soundFormat) {
        int ret;
        ret = mn_CLR.StartInput32(instanceID, inputDeviceID, numBuffers, buffTimeLength, soundFormat);        
        return ret;
    }
    /// <summary>
    /// khz, bits and channels are checked by the native layer against the device given by deviceID
    /// and output.
    /// </summary>
    public static int GetDeviceFormatSupport(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output, uint khz, ushort bits, ushort channels) {
        int ret;
        ret = mn_CLR.GetDeviceFormatSupport32(deviceID, output, khz, bits, channels);        
        return ret;
    }
    public static ushort GetDeviceMaxChannels(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output) {
        ushort ret;
        ret = mn_CLR.GetDeviceMaxChannels32(deviceID, output);
        return ret;
    }
    public static int GetIndependentVolumeControlSupported(uint outputDeviceID) {
        int ret;
        ret = mn_CLR.GetIndependentVolumeControlSupported32(outputDeviceID);
        return ret;
    }
    public static int GetVolumeControlSupported(uint outputDeviceID) {
        int ret;
        ret = mn_CLR.GetVolumeControlSupported32(outputDeviceID);
        return ret;
    }
    public static int GetSampleAccurate(uint outputDeviceID) {
        int ret;
        ret = mn_CLR.GetSampleAccurate32(outputDeviceID);
        return ret;
    }
    public static int GetPlaybackRateControlSupported(uint outputDeviceID) {
        int ret;
        ret = mn_CLR.GetPlaybackRateControlSupported32(outputDeviceID);
        return ret;
    }
    public static int GetPitchControlSupported(uint outputDeviceID) {
        int ret;
        ret = mn_CLR.GetPitchControlSupported32(outputDeviceID);
        return ret;
    }
    public static int GetProfileDecryptKeyLoadedUDP(int profile) {
        int ret;
        ret = mn_CLR.GetProfileDecryptKeyLoadedUDP32(profile);
        return ret;
    }

    public static int GetProfileDecryptKeyUDP(int profile) {
        int ret;
        ret = mn_CLR.GetProfileDecryptKeyUDP32(profile);
        return ret;
    }

    public static int SetProfileDecryptKeyUDP(int profile, int key) {
        int ret;
        ret = mn_CLR.SetProfileDecryptKeyUDP32(profile, key);
        return ret;
    }

    public static int SetProfileReusableUDP(int profile, [MarshalAs(UnmanagedType.U1)] bool option) {
        int ret;
        ret = mn_CLR.SetProfileReusableUDP32(profile, option);
        return ret;
    }

    public static int GetProfileReusableUDP(int profile) {
        int ret;
        ret = mn_CLR.GetProfileReusableUDP32(profile);
        return ret;
    }

    public static uint GetProfileNumOperationsUDP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileNumOperationsUDP32(profile);
        return ret;
    }

    public static int SetProfileNumOperationsUDP(int profile, uint numOperations) {
        int ret;
        ret = mn_CLR.SetProfileNumOperationsUDP32(profile, numOperations);
        return ret;
    }

    /// <summary>
    /// The TCP and UDP limits are set together in one call, but each is read back with its own
    /// getter.
    /// </summary>
    public static int SetProfileSendMemoryLimit(int profile, uint memoryLimitTCP, uint memoryLimitUDP) {
        int ret;
        ret = mn_CLR.SetProfileSendMemoryLimit32(profile, memoryLimitTCP, memoryLimitUDP);
        return ret;
    }

    public static int SetProfileRecvMemoryLimit(int profile, uint memoryLimitTCP, uint memoryLimitUDP) {
        int ret;
        ret = mn_CLR.SetProfileRecvMemoryLimit32(profile, memoryLimitTCP, memoryLimitUDP);
        return ret;
    }

    public static uint GetProfileSendMemoryLimitTCP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileSendMemoryLimitTCP32(profile);
        return ret;
    }

    public static uint GetProfileRecvMemoryLimitTCP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileRecvMemoryLimitTCP32(profile);
        return ret;
    }

    public static uint GetProfileSendMemoryLimitUDP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileSendMemoryLimitUDP32(profile);
        return ret;
    }

    public static uint GetProfileRecvMemoryLimitUDP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileRecvMemoryLimitUDP32(profile);
        return ret;
    }

    /// <summary>
    /// The recycle settings take a packet count and a per-packet memory size. Each value has its
    /// own getter.
    /// </summary>
    public static int SetProfileMemoryRecycleTCP(int profile, uint numberOfPackets, uint memorySizeOfPackets) {
        int ret;
        ret = mn_CLR.SetProfileMemoryRecycleTCP32(profile, numberOfPackets, memorySizeOfPackets);
        return ret;
    }

    public static int SetProfileMemoryRecycleUDP(int profile, uint numberOfPackets, uint memorySizeOfPackets) {
        int ret;
        ret = mn_CLR.SetProfileMemoryRecycleUDP32(profile, numberOfPackets, memorySizeOfPackets);
        return ret;
    }

    public static uint GetProfileMemoryRecycleNumberOfPacketsTCP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileMemoryRecycleNumberOfPacketsTCP32(profile);
        return ret;
    }

    public static uint GetProfileMemoryRecycleMemorySizeOfPacketsTCP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileMemoryRecycleMemorySizeOfPacketsTCP32(profile);
        return ret;
    }

    public static uint GetProfileMemoryRecycleNumberOfPacketsUDP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileMemoryRecycleNumberOfPacketsUDP32(profile);
        return ret;
    }

    public static uint GetProfileMemoryRecycleMemorySizeOfPacketsUDP(int profile) {
        uint ret;
        ret = mn_CLR.GetProfileMemoryRecycleMemorySizeOfPacketsUDP32(profile);
        return ret;
    }

    public static int SetSendMemoryLimitTCP(uint instanceID, uint clientID, uint newLimit) {
        int ret;
        ret = mn_CLR.SetSendMemoryLimitTCP32(instanceID, clientID, newLimit);
        return ret;
    }

    public static int SetRecvMemoryLimitTCP(uint instanceID, uint clientID, uint newLimit) {
        int ret;
        ret = mn_CLR.SetRecvMemoryLimitTCP32(instanceID, clientID, newLimit);
        return ret;
    }

    public static uint GetSendMemoryLimitTCP(uint instanceID, uint clientID) {
        uint ret;
        ret = mn_CLR.GetSendMemoryLimitTCP32(instanceID, clientID);
        return ret;
    }

    public static uint GetRecvMemoryLimitTCP(uint instanceID, uint clientID) {
        uint ret;
        ret = mn_CLR.GetRecvMemoryLimitTCP32(instanceID, clientID);
        return ret;
    }

    public static uint GetSendMemorySizeTCP(uint instanceID, uint clientID) {
        uint ret;
        ret = mn_CLR.GetSendMemorySizeTCP32(instanceID, clientID);
        return ret;
    }

    public static uint GetRecvMemorySizeTCP(uint instanceID, uint clientID) {
        uint ret;
        ret = mn_CLR.GetRecvMemorySizeTCP32(instanceID, clientID);
        return ret;
    }

    public static int SetSendMemoryLimitUDP(uint instanceID, uint newLimit) {
        int ret;
        ret = mn_CLR.SetSendMemoryLimitUDP32(instanceID, newLimit);
        return ret;
    }

    /// <summary>
    /// The parameter order is instanceID, newLimit, clientID, which differs from
    /// SetRecvMemoryLimitTCP. Swapping the arguments still compiles because both are uint.
    /// </summary>
    public static int SetRecvMemoryLimitUDP(uint instanceID, uint newLimit, uint clientID) {
        int ret;
        ret = mn_CLR.SetRecvMemoryLimitUDP32(instanceID, newLimit, clientID);
        return ret;
    }

    public static uint GetSendMemoryLimitUDP(uint instanceID) {
        uint ret;
        ret = mn_CLR.GetSendMemoryLimitUDP32(instanceID);
        return ret;
    }

    /// <summary>
    /// The UDP receive limit is read per client, while the UDP send limit is read per instance
    /// only.
    /// </summary>
    public static uint GetRecvMemoryLimitUDP(uint instanceID, uint clientID) {
        uint ret;
        ret = mn_CLR.GetRecvMemoryLimitUDP32(instanceID, clientID);
        return ret;
    }

    public static uint GetSendMemorySizeUDP(uint instanceID) {
        uint ret;
        ret = mn_CLR.GetSendMemorySizeUDP32(instanceID);
        return ret;
    }

    public static uint GetRecvMemorySizeUDP(uint instanceID, uint clientID) {
        uint ret;
        ret = mn_CLR.GetRecvMemorySizeUDP32(instanceID, clientID);
        return ret;
    }
}
