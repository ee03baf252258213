using System;


/// <summary>
/// Static wrapper over the native toolkit. Packets, keys, profiles and sound profiles are passed as
/// long handles and network instances as UInt64 indexes. Every member forwards to Module1 and
/// returns its result unchanged, with no checks added here.
/// </summary>
public unsafe class NativeNetworkApi
{
    /// <summary>
    /// Passes both packet handles straight through. The int result is the native status, returned
    /// without interpretation.
    /// </summary>
    public static int AddPacket(long Destination, long From)
    {
        int ret = Module1.pbx(Destination, From);
        return ret;
    }
    public static int EqualPacket(long Destination, long From)
    {
        int ret = Module1.pby(Destination, From);
        return ret;
    }
    public static int ComparePacket(long Packet1, long Packet2)
    {
        int ret = Module1.pbz(Packet1, Packet2);
        return ret;
    }
    /// <summary>
    /// Error text is read through a native char pointer and converted to a managed string. Unlike
    /// GetString, the pointer is not released here, so the buffer stays owned by the native side.
    /// </summary>
    public static
     string GetErrorCommand()
    {
        String ret = null;
        // The returned pointer is not freed in this method. Adding a release here would differ
        // from how every other getter that uses ConvertStr treats its pointer.
        sbyte* read = Module1.pcr();
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetErrorFile()
    {
        String ret = null;
        sbyte* read = Module1.pcs();
        ret = Module1.ConvertStr(read);
        return ret;
    }
    /// <summary>
    /// The result comes straight from the native layer. It is not checked against the
    /// Number_of_instances value passed to Start.
    /// </summary>
    public static UInt64 GetNumInstances()
    {
        UInt64 ret = Module1.GetNetworkTimeMs();
        return ret;
    }
    public static int Encrypt(long Packet, long Key, bool Block)
    {
        int ret = Module1.pbk(Packet, Key, Block);
        return ret;
    }
    public static int Decrypt(long Packet, long Key, bool Block)
    {
        int ret = Module1.pbl(Packet, Key, Block);
        return ret;
    }
    public static int GetLastEncryptionOperationFinished(long Packet)
    {
        int ret = Module1.pbm(Packet);
        return ret;
    }
    /// <summary>
    /// The returned long is a key handle to pass to Encrypt, Decrypt or SetProfileDecryptKeyUDP,
    /// and later to DeleteKey. The four longs are handed on in order, so 4 x 64 bits gives 256 bits
    /// of key material.
    /// </summary>
    public static long CreateKey256(long key1, long key2, long key3, long key4)
    {
        long ret = Module1.pdb(key1, key2, key3, key4);
        return ret;
    }
    /// <summary>
    /// Three longs give 3 x 64 = 192 bits of key material, passed on in order.
    /// </summary>
    public static long CreateKey192(long key1, long key2, long key3)
    {
        long ret = Module1.pdc(key1, key2, key3);
        return ret;
    }
    /// <summary>
    /// Two longs give 2 x 64 = 128 bits of key material, passed on in order.
    /// </summary>
    public static long CreateKey128(long key1, long key2)
    {
        long ret = Module1.pdd(key1, key2);
        return ret;
    }
    public static int DeleteKey(long Key)
    {
        int ret = Module1.pdh(Key);
        return ret;
    }
    public static int DisconnectClient(UInt64 Instance, UInt64 ClientID)
    {
        int ret = Module1.owr(Instance, ClientID);
        return ret;
    }
    public static UInt64 ClientConnected(UInt64 Instance, UInt64 ClientID)
    {
        // The native result is cast to UInt64 before it is returned.
        UInt64 ret = (UInt64)Module1.ows(Instance, ClientID);
        return ret;
    }
    public static long GetErrorLine()
    {
        // The native line number is cast to long, so the caller always receives a 64-bit value
        // whatever width the native call returns.
        long ret = (long)Module1.pcw();
        return ret;
    }
    public static long GetErrorCode()
    {
        long ret = Module1.pcu();
        return ret;
    }
    /// <summary>
    /// Each Add method forwards one value to the native packet writer. The int result is the native
    /// status and is not checked here.
    /// </summary>
    public static int AddInt(long Packet, int Add)
    {
        int ret = Module1.pah(Packet, Add);
        return ret;
    }
    public static int AddLong(long Packet, long Add)
    {
        int ret = Module1.paj(Packet, Add);
        return ret;
    }
    public static int AddFloat(long Packet, float Add)
    {
        int ret = Module1.pak(Packet, Add);
        return ret;
    }
    public static int AddUnsignedByte(long Packet, byte Add)
    {
        int ret = Module1.pal(Packet, Add);
        return ret;
    }
    public static int AddDouble(long Packet, double Add)
    {
        int ret = Module1.pao(Packet, Add);
        return ret;
    }
    public static int AddUnsignedShort(long Packet, UInt16 Add)
    {
        // The explicit ushort cast matches UInt16 to the native parameter and does not change the
        // value.
        int ret = Module1.par(Packet, (ushort)Add);
        return ret;
    }
    public static int AddUnsignedInt(long Packet, UInt32 Add)
    {
        int ret = Module1.pag(Packet, Add);
        return ret;
    }
    public static UInt64 GetClientFrom(long Packet)
    {
        UInt64 ret = Module1.own(Packet);
        return ret;
    }
    public static UInt64 GetLocalInterfaceAmount()
    {
        UInt64 ret = Module1.GetFrameCounter();
        return ret;
    }
    public static int GetInt(long Packet)
    {
        int ret = Module1.pay(Packet);
        return ret;
    }
    public static long GetLong(long Packet)
    {
        long ret = Module1.pba(Packet);
        return ret;
    }
    public static byte GetUnsignedByte(long Packet)
    {
        byte ret = Module1.pbc(Packet);
        return ret;
    }
    public static double GetDouble(long Packet)
    {
        double ret = Module1.pbf(Packet);
        return ret;
    }
    public static UInt16 GetUnsignedShort(long Packet)
    {
        // The native result is narrowed to UInt16, so any bits above the low 16 are dropped. For
        // example, 0x12345 becomes 0x2345.
        UInt16 ret = (UInt16)Module1.pbi(Packet);
        return ret;
    }
    /// <summary>
    /// This returns UInt64 even though AddUnsignedInt takes a UInt32. The value is widened and
    /// never truncated.
    /// </summary>
    public static UInt64 GetUnsignedInt(long Packet)
    {
        UInt64 ret = Module1.pax(Packet);
        return ret;
    }
    public static UInt64 GetAge(long Packet)
    {
        UInt64 ret = Module1.pbt(Packet);
        return ret;
    }
    public static UInt64 GetPacketRemainder(long Packet)
    {
        UInt64 ret = Module1.paw(Packet);
        return ret;
    }
    public static int ClearPacket(long Packet)
    {
        int ret = Module1.pbw(Packet);
        return ret;
    }
    public static double GetPercentTCP(UInt64 Instance, UInt64 ClientID)
    {
        double ret = Module1.oyc(Instance, ClientID);
        return ret;
    }
    public static int AddSizeT(long Packet, UInt64 Data)
    {
        int ret = Module1.pas(Packet, Data);
        return ret;
    }
    public static UInt64 GetSizeT(long Packet)
    {
        UInt64 ret = Module1.pbs(Packet);
        return ret;
    }
    /// <summary>
    /// Keep_packet and Block_until_sent are passed through exactly as given. Whether the packet
    /// handle stays valid after the call is decided by the native side.
    /// </summary>
    public static int SendUDP(UInt64 Instance, long Packet, UInt64 ClientID, bool Keep_packet, bool Block_until_sent)
    {
        int ret = Module1.oyq(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
        return ret;
    }
    public static int SendTCP(UInt64 Instance, long Packet, UInt64 ClientID, bool Keep_packet, bool Block_until_sent)
    {
        int ret = Module1.oys(Instance, Packet, ClientID, Keep_packet, Block_until_sent);
        return ret;
    }
    /// <summary>
    /// Client_exclude is handed on unchanged, so its meaning when no client should be excluded is
    /// defined by the native side.
    /// </summary>
    public static int SendAllTCP(UInt64 Instance, long Packet, bool Keep_packet, bool Block_until_sent, UInt64 Client_exclude)
    {
        int ret = Module1.oyt(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
        return ret;
    }
    public static int SendAllUDP(UInt64 Instance, long Packet, bool Keep_packet, bool Block_until_sent, UInt64 Client_exclude)
    {
        int ret = Module1.oyu(Instance, Packet, Keep_packet, Block_until_sent, Client_exclude);
        return ret;
    }
    public static UInt64 RecvTCP(UInt64 Instance, long Packet, UInt64 ClientID)
    {
        UInt64 ret = Module1.oyo(Instance, Packet, ClientID);
        return ret;
    }
    /// <summary>
    /// OperationID is passed only for UDP. The TCP receive takes no such argument.
    /// </summary>
    public static UInt64 RecvUDP(UInt64 Instance, long Packet, UInt64 ClientID, UInt64 OperationID)
    {
        UInt64 ret = Module1.oyp(Instance, Packet, ClientID, OperationID);
        return ret;
    }
    /// <summary>
    /// These two counts are passed to the native start-up call. The Instance arguments taken by
    /// other methods are indexes into what it creates.
    /// </summary>
    public static int Start(UInt64 Number_of_instances, UInt64 Number_of_threads)
    {
        int ret = Module1.ovx(Number_of_instances, Number_of_threads);
        return ret;
    }
    public static int StartServer(UInt64 Instance, UInt64 MaxClients, long Profile)
    {
        int ret = Module1.owb(Instance, MaxClients, Profile);
        return ret;
    }
    public static int SetServerTimeout(UInt64 Instance, UInt64 Timeout_in_seconds)
    {
        int ret = Module1.owd(Instance, Timeout_in_seconds);
        return ret;
    }
    public static UInt64 GetServerTimeout(UInt64 Instance)
    {
        UInt64 ret = Module1.owe(Instance);
        return ret;
    }
    public static UInt64 ClientJoined(UInt64 Instance)
    {
        UInt64 ret = (UInt64)Module1.owh(Instance);
        return ret;
    }
    public static UInt64 ClientLeft(UInt64 Instance)
    {
        UInt64 ret = Module1.owi(Instance);
        return ret;
    }
    public static int PollConnect(UInt64 Instance)
    {
        // The native result is cast to int, so any bits above 32 are dropped.
        int ret = (int)Module1.oxq(Instance);
        return ret;
    }
    public static int Connect(UInt64 Instance, string IP_TCP, ushort Port_TCP, string IP_UDP, ushort Port_UDP, UInt64 Timeout_seconds, bool Block, long Profile)
    {
        int ret = Module1.oxk(Instance, IP_TCP, Port_TCP, IP_UDP, Port_UDP, Timeout_seconds, Block, Profile);
        return ret;
    }
    public static int StopConnect(UInt64 Instance)
    {
        int ret = Module1.oxs(Instance);
        return ret;
    }
    public static UInt64 GetLogicalCPU()
    {
        UInt64 ret = Module1.pdj();
        return ret;
    }
    public static int Finish(UInt64 Instance)
    {
        int ret = Module1.ovy(Instance);
        return ret;
    }
    public static UInt64 GetMaxClients(UInt64 Instance)
    {
        UInt64 ret = Module1.oxu(Instance);
        return ret;
    }
    public static UInt64 GetMaxOperations(UInt64 Instance)
    {
        UInt64 ret = Module1.oxv(Instance);
        return ret;
    }
    public static UInt64 GetRecvSizeTCP(UInt64 Instance, UInt64 ClientID)
    {
        UInt64 ret = Module1.oyd(Instance, ClientID);
        return ret;
    }
    public static UInt64 GetRecvSizeUDP(UInt64 Instance)
    {
        UInt64 ret = Module1.oxw(Instance);
        return ret;
    }
    public static UInt64 GetThreads()
    {
        UInt64 ret = Module1.GetUpTimeMs();
        return ret;
    }
    /// <summary>
    /// The native state is narrowed to sbyte, keeping only the low 8 bits as a signed value.
    /// </summary>
    public static sbyte GetState(UInt64 Instance)
    {


        return (sbyte)Module1.oxz(Instance);

    }
    public static sbyte GetModeUDP(UInt64 Instance)
    {


        return (sbyte)Module1.oya(Instance);

    }
    public static int GetErrorMode(int Mode)
    {
        int ret = Module1.pda(Mode);
        return ret;
    }
    public static int GetEnabledUDP(UInt64 Instance)
    {
        int ret = Module1.oyb(Instance);
        return ret;
    }
    public static UInt16 GetLocalPortTCP(UInt64 Instance)
    {
        UInt16 ret = Module1.ozk(Instance);
        return ret;
    }
    public static UInt16 GetLocalPortUDP(UInt64 Instance)
    {
        UInt16 ret = Module1.ozn(Instance);
        return ret;
    }
    public static UInt16 GetConnectPortTCP(UInt64 Instance)
    {
        UInt16 ret = Module1.oxm(Instance);
        return ret;
    }
    public static UInt16 GetConnectPortUDP(UInt64 Instance)
    {
        UInt16 ret = Module1.oxp(Instance);
        return ret;
    }
    public static UInt16 GetClientPortTCP(UInt64 Instance, UInt64 ClientID)
    {
        UInt16 ret = Module1.owk(Instance, ClientID);
        return ret;
    }
    public static UInt16 GetClientPortUDP(UInt64 Instance, UInt64 ClientID)
    {
        UInt16 ret = Module1.owm(Instance, ClientID);
        return ret;
    }
    public static UInt64 GetClientID(UInt64 Instance)
    {
        UInt64 ret = Module1.oxt(Instance);
        return ret;
    }
    public static long CreatePacket()
    {
        long ret = Module1.pca();
        return ret;
    }
    public static int DeletePacket(long Packet)
    {
        int ret = Module1.pcb(Packet);
        return ret;
    }
    public static int SetMemorySize(long Packet, UInt64 Size)
    {
        int ret = Module1.pcc(Packet, Size);
        return ret;
    }
    public static UInt64 GetMemorySize(long Packet)
    {
        UInt64 ret = Module1.pcd(Packet);
        return ret;
    }
    public static int SetUsedSize(long Packet, UInt64 Size)
    {
        int ret = Module1.pce(Packet, Size);
        return ret;
    }
    public static UInt64 GetUsedSize(long Packet)
    {
        UInt64 ret = Module1.pcf(Packet);
        return ret;
    }
    public static int SetCursor(long Packet, UInt64 Position)
    {
        int ret = Module1.pcg(Packet, Position);
        return ret;
    }
    public static UInt64 GetCursor(long Packet)
    {
        UInt64 ret = Module1.pch(Packet);
        return ret;
    }
    public static UInt64 GetOperation(long Packet)
    {
        UInt64 ret = Module1.pbu(Packet);
        return ret;
    }
    public static UInt64 GetInstance(long Packet)
    {
        UInt64 ret = Module1.pbv(Packet);
        return ret;
    }
    public static
     string GetLocalInterface(UInt64 Number)
    {
        String ret = null;
        // The native pointer from oyw goes through rmk before it is converted. ConvertStr runs on
        // the pointer returned by rmk, not on the one returned by oyw.
        sbyte* read = Module1.rmk(Module1.oyw(Number));
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetHostName()
    {
        String ret = null;
        sbyte* read = Module1.GetTempStringBuffer();
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static UInt64 GetUnsignedLong(long Packet)
    {
        UInt64 ret = Module1.pbr(Packet);
        return ret;
    }
    /// <summary>
    /// The native result is narrowed to sbyte, so values above 127 come back negative. For example,
    /// 200 becomes -56.
    /// </summary>
    public static SByte GetByte(long Packet)
    {


        return (sbyte)Module1.pbd(Packet);

    }
    /// <summary>
    /// The native result is narrowed to short, so values above 32767 come back negative. For
    /// example, 40000 becomes -25536.
    /// </summary>
    public static Int16 GetShort(long Packet)
    {


        return (short)Module1.pbh(Packet);

    }
    public static int AddUnsignedLong(long Packet, UInt64 Add)
    {
        int ret = Module1.pau(Packet, Add);
        return ret;
    }
    public static int AddByte(long Packet, SByte Add)
    {
        int ret = Module1.pam(Packet, Add);
        return ret;
    }
    public static int AddShort(long Packet, Int16 Add)
    {
        int ret = Module1.paq(Packet, Add);
        return ret;
    }
    public static
     string GetErrorOperation()
    {
        String ret = null;
        sbyte* read = Module1.pcq();
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetErrorFull()
    {
        String ret = null;
        sbyte* read = Module1.pct();
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static float GetFloat(long Packet)
    {
        float ret = Module1.pbb(Packet);
        return ret;
    }
    /// <summary>
    /// This is the only string getter that releases its native buffer. The string must be copied by
    /// ConvertStr first, because fs is released straight after by srr.
    /// </summary>
    public static
     string GetString(long Packet, UInt64 Length, bool NullTerminated)
    {
        sbyte* fs;
        String ret = null;
        fs = Module1.pbn(Packet, Length, NullTerminated);
        ret = Module1.ConvertStr(fs);
        // Releasing fs before ConvertStr has run would make it read memory that has already been
        // released.
        Module1.srr(fs);
        return ret;
    }
    public static
     string GetLocalIPTCP(UInt64 Instance)
    {
        String ret = null;
        sbyte* read = Module1.ozj(Instance);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetLocalIPUDP(UInt64 Instance)
    {
        String ret = null;
        sbyte* read = Module1.ozm(Instance);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetConnectIPTCP(UInt64 Instance)
    {
        String ret = null;
        sbyte* read = Module1.oxl(Instance);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetConnectIPUDP(UInt64 Instance)
    {
        String ret = null;
        sbyte* read = Module1.oxo(Instance);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetClientIPTCP(UInt64 Instance, UInt64 ClientID)
    {
        String ret = null;
        sbyte* read = Module1.owj(Instance, ClientID);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetClientIPUDP(UInt64 Instance, UInt64 ClientID)
    {
        String ret = null;
        sbyte* read = Module1.owl(Instance, ClientID);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetPortMapExternalIP(UInt64 PortMapID)
    {
        String ret = null;
        sbyte* read = Module1.pky(PortMapID);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetPortMapProtocol(UInt64 PortMapID)
    {
        String ret = null;
        sbyte* read = Module1.plb(PortMapID);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetPortMapInternalIP(UInt64 PortMapID)
    {
        String ret = null;
        sbyte* read = Module1.plc(PortMapID);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static
     string GetPortMapDescription(UInt64 PortMapID)
    {
        String ret = null;
        sbyte* read = Module1.ple(PortMapID);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static int PollNAT()
    {
        int ret = Module1.plk();
        return ret;
    }
    /// <summary>
    /// The NAT and port-map calls return long, unlike the int results of most other calls. Keep the
    /// width when wrapping them.
    /// </summary>
    public static long StartNAT(bool Block)
    {
        long ret = Module1.pko(Block);
        return ret;
    }
    public static long FinishNAT()
    {
        long ret = Module1.pkp();
        return ret;
    }
    public static long UpdateNAT(bool Block)
    {
        long ret = Module1.pkq(Block);
        return ret;
    }
    public static UInt64 GetPortMapAmount()
    {
        UInt64 ret = Module1.pks();
        return ret;
    }
    public static long EnablePortMap(UInt64 PortMapID, bool Block)
    {
        long ret = Module1.pkt(PortMapID, Block);
        return ret;
    }
    public static long DisablePortMap(UInt64 PortMapID, bool Block)
    {
        long ret = Module1.pku(PortMapID, Block);
        return ret;
    }
    public static long SetPortMapInternalPort(UInt64 PortMapID, int InternalPort, bool Block)
    {
        long ret = Module1.pkw(PortMapID, InternalPort, Block);
        return ret;
    }
    public static int GetPortMapExternalPort(UInt64 PortMapID)
    {
        int ret = Module1.pkz(PortMapID);
        return ret;
    }
    public static int GetPortMapInternalPort(UInt64 PortMapID)
    {
        int ret = Module1.pla(PortMapID);
        return ret;
    }
    public static int GetPortMapEnabled(UInt64 PortMapID)
    {
        int ret = Module1.pld(PortMapID);
        return ret;
    }
    public static long DeletePortMapA(UInt64 PortMapID, bool Block)
    {
        long ret = Module1.plf(PortMapID, Block);
        return ret;
    }
    public static
     string GetVersion()
    {
        String ret = null;
        sbyte* read = Module1.GetCachedBuffer();
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static bool GetErrorFlag()
    {


        // The native flag is cast to bool. This relies on the native call returning a value that
        // C# can convert to bool.
        return (bool)Module1.HasPendingWork();

    }
    /// <summary>
    /// SetErrorFlag and ClearErrorFlag take no arguments and return nothing, so the caller gets no
    /// status back from either.
    /// </summary>
    public static void SetErrorFlag()
    {
        Module1.EnableGlobalFlag();
    }
    public static void ClearErrorFlag()
    {
        Module1.DisableGlobalFlag();
    }
    public static int ToggleErrorMode(int Mode)
    {
        int ret = Module1.pcy(Mode);
        return ret;
    }
    public static int Erase(long Packet, UInt64 StartPos, UInt64 Amount)
    {
        int ret = Module1.pci(Packet, StartPos, Amount);
        return ret;
    }
    public static int Insert(long Packet, UInt64 Amount)
    {
        int ret = Module1.pcj(Packet, Amount);
        return ret;
    }
    public static long CreatePacketFromPacket(long FromPacket)
    {
        long ret = Module1.pck(FromPacket);
        return ret;
    }
    public static int ChangeMemorySize(long Packet, UInt64 Size)
    {
        int ret = Module1.pcn(Packet, Size);
        return ret;
    }
    public static int FlushRecvTCP(UInt64 Instance, UInt64 Client)
    {
        int ret = Module1.owv(Instance, Client);
        return ret;
    }
    public static int FlushRecvUDP(UInt64 Instance, UInt64 Client)
    {
        int ret = Module1.oww(Instance, Client);
        return ret;
    }
    public static int ChangeBufferSizeTCP(UInt64 Instance, UInt64 Client, UInt64 iSize)
    {
        int ret = Module1.owx(Instance, Client, iSize);
        return ret;
    }
    public static int SetAutoResizeTCP(UInt64 Instance, UInt64 Client, bool bAutoResize)
    {
        int ret = Module1.owy(Instance, Client, bAutoResize);
        return ret;
    }
    public static int GetAutoResizeTCP(UInt64 Instance, UInt64 Client)
    {
        int ret = Module1.oyn(Instance, Client);
        return ret;
    }
    public static UInt64 GetBytesTCP(UInt64 Instance, UInt64 Client)
    {
        UInt64 ret = Module1.oye(Instance, Client);
        return ret;
    }
    public static int GetHandshakeEnabledTCP(UInt64 Instance)
    {
        int ret = Module1.oyf(Instance);
        return ret;
    }
    public static SByte GetModeTCP(UInt64 Instance)
    {


        return (sbyte)Module1.oyg(Instance);

    }
    public static int ShutdownClient(UInt64 Instance, UInt64 Client)
    {
        int ret = Module1.owq(Instance, Client);
        return ret;
    }
    public static int GetGracefulDisconnectEnabledTCP(UInt64 Instance)
    {
        int ret = Module1.oyh(Instance);
        return ret;
    }
    public static UInt32 GetSendTimeout(UInt64 Instance)
    {
        UInt32 ret = Module1.oyi(Instance);
        return ret;
    }
    public static UInt64 GetStoreAmountTCP(UInt64 Instance, UInt64 Client)
    {
        UInt64 ret = Module1.oyj(Instance, Client);
        return ret;
    }
    public static UInt64 GetStoreAmountUDP(UInt64 Instance, UInt64 Client)
    {
        UInt64 ret = Module1.oyk(Instance, Client);
        return ret;
    }
    public static int GetPostfixTCP(UInt64 Instance, long Packet)
    {
        int ret = Module1.oyl(Instance, Packet);
        return ret;
    }
    /// <summary>
    /// The int counts are cast to ulong. A negative count becomes a very large value; for example,
    /// -1 becomes 18446744073709551615.
    /// </summary>
    public static int StartSound(int NoInputInstances, int NoOutputInstances)
    {
        // Casting a negative int to ulong in an unchecked context wraps instead of throwing.
        int ret = Module1.nsx((ulong)NoInputInstances, (ulong)NoOutputInstances);
        return ret;
    }
    public static int FinishSound()
    {
        int ret = Module1.nsy();
        return ret;
    }
    public static UInt64 GetNumInputInstances()
    {
        UInt64 ret = Module1.nsz();
        return ret;
    }
    public static UInt64 GetNumOutputInstances()
    {
        UInt64 ret = Module1.nta();
        return ret;
    }
    public static int FinishOutput(UInt64 InstanceID)
    {
        int ret = Module1.ntx(InstanceID);
        return ret;
    }
    public static int PlayData(UInt64 InstanceID, long Packet)
    {
        int ret = Module1.nty(InstanceID, Packet);
        return ret;
    }
    /// <summary>
    /// The percentage is widened to double before it is passed on, so only whole-number changes can
    /// be requested through this wrapper.
    /// </summary>
    public static int SetDataVolume(UInt16 BitsPerSample, long Packet, int PercentageChange)
    {
        int ret = Module1.nuf(BitsPerSample, Packet, (double)PercentageChange);
        return ret;
    }
    public static int GetDataVolume(UInt16 BitsPerSample, long Packet)
    {
        int ret = Module1.nug(BitsPerSample, Packet);
        return ret;
    }
    public static ushort GetOutputChannels(UInt64 InstanceID)
    {
        ushort ret = Module1.nua(InstanceID);
        return ret;
    }
    public static UInt64 GetOutputSamplesPerSec(UInt64 InstanceID)
    {
        UInt64 ret = Module1.nub(InstanceID);
        return ret;
    }
    public static UInt16 GetOutputBitsPerSample(UInt64 InstanceID)
    {
        UInt16 ret = Module1.nuc(InstanceID);
        return ret;
    }
    public static UInt64 GetOutputStoredDataCap(UInt64 InstanceID)
    {
        UInt64 ret = Module1.nud(InstanceID);
        return ret;
    }
    public static UInt64 GetOutputLastAddedCap(UInt64 InstanceID)
    {
        UInt64 ret = Module1.nue(InstanceID);
        return ret;
    }
    public static double GetHardwarePlaybackRate(UInt64 InstanceID)
    {
        double ret = Module1.nuh(InstanceID);
        return ret;
    }
    public static double GetHardwarePitch(UInt64 InstanceID)
    {
        double ret = Module1.nui(InstanceID);
        return ret;
    }
    public static UInt16 GetHardwareVolumeLeft(UInt64 InstanceID)
    {
        UInt16 ret = Module1.nuj(InstanceID);
        return ret;
    }
    public static UInt16 GetHardwareVolumeRight(UInt64 InstanceID)
    {
        UInt16 ret = Module1.nuk(InstanceID);
        return ret;
    }
    public static int SetHardwarePlaybackRate(UInt64 InstanceID, double Rate)
    {
        int ret = Module1.nul(InstanceID, Rate);
        return ret;
    }
    public static int SetHardwarePitch(UInt64 InstanceID, double Pitch)
    {
        int ret = Module1.nun(InstanceID, Pitch);
        return ret;
    }
    public static int SetHardwareVolume(UInt64 InstanceID, UInt16 Left, UInt16 Right)
    {
        int ret = Module1.nuo(InstanceID, Left, Right);
        return ret;
    }
    public static int FinishInput(UInt64 InstanceID)
    {
        int ret = Module1.ntl(InstanceID);
        return ret;
    }
    public static int PauseInput(UInt64 InstanceID)
    {
        int ret = Module1.ntm(InstanceID);
        return ret;
    }
    public static int UnpauseInput(UInt64 InstanceID)
    {
        int ret = Module1.ntn(InstanceID);
        return ret;
    }
    public static UInt64 GetInputData(UInt64 InstanceID, long Packet)
    {
        UInt64 ret = Module1.ntq(InstanceID, Packet);
        return ret;
    }
    public static int GetInputUnpaused(UInt64 InstanceID)
    {
        int ret = Module1.nto(InstanceID);
        return ret;
    }
    public static int GetInputPaused(UInt64 InstanceID)
    {
        int ret = Module1.ntp(InstanceID);
        return ret;
    }
    public static ushort GetInputChannels(UInt64 InstanceID)
    {
        ushort ret = Module1.ntr(InstanceID);
        return ret;
    }
    public static UInt64 GetInputSamplesPerSec(UInt64 InstanceID)
    {
        UInt64 ret = Module1.nts(InstanceID);
        return ret;
    }
    public static UInt16 GetInputBitsPerSample(UInt64 InstanceID)
    {
        UInt16 ret = Module1.ntt(InstanceID);
        return ret;
    }
    public static UInt64 GetInputNoBuffers(UInt64 InstanceID)
    {
        UInt64 ret = Module1.ntu(InstanceID);
        return ret;
    }
    public static UInt64 GetInputTimeLength(UInt64 InstanceID)
    {
        UInt64 ret = Module1.ntv(InstanceID);
        return ret;
    }
    public static UInt64 GetNumInputDevices()
    {
        UInt64 ret = Module1.nsj();
        return ret;
    }
    public static UInt64 GetNumOutputDevices()
    {
        UInt64 ret = Module1.nsk();
        return ret;
    }
    /// <summary>
    /// Device IDs are uint here, while the audio instance IDs used elsewhere are UInt64. Output
    /// chooses between the output device list and the input device list.
    /// </summary>
    public static UInt16 GetDeviceManuID(uint DeviceID, bool Output)
    {
        UInt16 ret = Module1.nsl(DeviceID, Output);
        return ret;
    }
    public static UInt16 GetDeviceProductID(uint DeviceID, bool Output)
    {
        UInt16 ret = Module1.nsm(DeviceID, Output);
        return ret;
    }
    public static byte GetDeviceDriverMinorVersion(uint DeviceID, bool Output)
    {
        byte ret = Module1.nsn(DeviceID, Output);
        return ret;
    }
    public static byte GetDeviceDriverMajorVersion(uint DeviceID, bool Output)
    {
        byte ret = Module1.nso(DeviceID, Output);
        return ret;
    }
    public static
     string GetDeviceName(uint DeviceID, bool Output)
    {
        String ret = null;
        sbyte* read = Module1.nsp(DeviceID, Output);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static int GetNagleEnabled(UInt64 Instance)
    {
        int ret = Module1.oym(Instance);
        return ret;
    }
    public static UInt64 GetStringSize(long packet)
    {
        UInt64 ret = Module1.pbj(packet);
        return ret;
    }
    public static int SetProfileBufferSizes(long profile, UInt64 recvSizeTCP, UInt64 recvSizeUDP)
    {
        int ret = Module1.owt(profile, recvSizeTCP, recvSizeUDP);
        return ret;
    }
    public static int SetProfileEnabledUDP(long profile, bool option)
    {
        int ret = Module1.owu(profile, option);
        return ret;
    }
    public static int SetProfileAutoResizeTCP(long profile, bool autoResize)
    {
        int ret = Module1.owz(profile, autoResize);
        return ret;
    }
    public static int SetProfileHandshakeEnabled(long profile, bool option)
    {
        int ret = Module1.oxa(profile, option);
        return ret;
    }
    public static int SetProfileModeTCP(long profile, sbyte modeTCP)
    {
        int ret = Module1.oxb(profile, modeTCP);
        return ret;
    }
    public static int SetProfileGracefulDisconnectEnabled(long profile, bool option)
    {
        int ret = Module1.oxd(profile, option);
        return ret;
    }
    /// <summary>
    /// The argument is in milliseconds and narrower than the value returned by
    /// GetProfileSendTimeout, which is UInt64.
    /// </summary>
    public static int SetProfileSendTimeout(long profile, UInt32 timeoutMilliseconds)
    {
        int ret = Module1.oxe(profile, timeoutMilliseconds);
        return ret;
    }
    public static int SetProfilePostfixTCP(long profile, long packet)
    {
        int ret = Module1.oxf(profile, packet);
        return ret;
    }
    public static int SetProfileNagleEnabledTCP(long profile, bool option)
    {
        int ret = Module1.oxg(profile, option);
        return ret;
    }
    /// <summary>
    /// Per its argument name this takes milliseconds, while SetServerTimeout takes seconds. Check
    /// which unit applies before reusing a value from one in the other.
    /// </summary>
    public static int SetProfileServerTimeout(long profile, UInt64 timeoutMilliseconds)
    {
        int ret = Module1.owf(profile, timeoutMilliseconds);
        return ret;
    }
    public static int SetProfileModeUDP(long profile, sbyte modeUDP)
    {
        int ret = Module1.oxc(profile, modeUDP);
        return ret;
    }
    public static UInt64 GetProfileBufferSizeTCP(long profile)
    {
        UInt64 ret = Module1.ozq(profile);
        return ret;
    }
    public static UInt64 GetProfileBufferSizeUDP(long profile)
    {
        UInt64 ret = Module1.ozr(profile);
        return ret;
    }
    public static int GetProfileEnabledUDP(long profile)
    {
        int ret = Module1.ozs(profile);
        return ret;
    }
    public static int GetProfileAutoResizeTCP(long profile)
    {
        int ret = Module1.ozt(profile);
        return ret;
    }
    /// <summary>
    /// The native result is returned directly as NetMode.ProtocolMode, while SetProfileModeTCP
    /// takes an sbyte for the same setting.
    /// </summary>
    public static NetMode.ProtocolMode GetProfileModeTCP(long profile)
    {

        NetMode.ProtocolMode ret = Module1.ozv(profile);
        return ret;
    }
    public static int GetProfileHandshakeEnabled(long profile)
    {
        int ret = Module1.ozu(profile);
        return ret;
    }
    public static int GetProfileGracefulDisconnectEnabled(long profile)
    {
        int ret = Module1.ozx(profile);
        return ret;
    }
    public static UInt64 GetProfileSendTimeout(long profile)
    {
        UInt64 ret = Module1.ozy(profile);
        return ret;
    }
    public static int GetProfilePostfixTCP(long profile, long destination)
    {
        int ret = Module1.ozz(profile, destination);
        return ret;
    }
    public static int GetProfileNagleEnabledTCP(long profile)
    {
        int ret = Module1.paa(profile);
        return ret;
    }
    public static UInt64 GetProfileServerTimeout(long profile)
    {
        UInt64 ret = Module1.owg(profile);
        return ret;
    }
    public static
     string GetProfileLocalIPTCP(long profile)
    {
        String ret = null;
        sbyte* read = Module1.oza(profile);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static UInt16 GetProfileLocalPortTCP(long profile)
    {
        UInt16 ret = Module1.ozb(profile);
        return ret;
    }
    public static
     string GetProfileLocalIPUDP(long profile)
    {
        String ret = null;
        sbyte* read = Module1.ozd(profile);
        ret = Module1.ConvertStr(read);
        return ret;
    }
    public static UInt16 GetProfileLocalPortUDP(long profile)
    {
        UInt16 ret = Module1.oze(profile);
        return ret;
    }
    public static NetMode.ProtocolMode GetProfileModeUDP(long profile)
    {

        NetMode.ProtocolMode ret = Module1.ozw(profile);
        return ret;
    }
    public static long CreateInstanceProfile()
    {
        long ret = Module1.pab();
        return ret;
    }
    public static long CreateInstanceProfileFrom(long profile)
    {
        long ret = Module1.pad(profile);
        return ret;
    }
    public static int DeleteInstanceProfile(long profile)
    {
        int ret = Module1.pac(profile);
        return ret;
    }
    /// <summary>
    /// Returns a long from the native call, not the int status returned by the other profile
    /// setters.
    /// </summary>
    public static long AssignInstanceProfile(long dest, long source)
    {
        long ret = Module1.pae(dest, source);
        return ret;
    }
    public static int CompareInstanceProfile(long profile1, long profile2)
    {
        int ret = Module1.paf(profile1, profile2);
        return ret;
    }
    public static bool GetConnecting(UInt64 instanceID)
    {


        // The native result is cast to bool before it is returned.
        return (bool)Module1.oxr(instanceID);

    }
    public static long CreateSoundProfile()
    {
        long ret = Module1.ntb();
        return ret;
    }
    public static int DeleteSoundProfile(long profile)
    {
        int ret = Module1.ntc(profile);
        return ret;
    }
    /// <summary>
    /// The parameter named khz is passed unchanged to the native call. Its unit is decided by the
    /// native side, while GetSoundProfileSamplesPerSecond reads the value back as samples per
    /// second.
    /// </summary>
    public static int SetSoundProfile(long profile, uint khz, UInt16 bitsPerSample, UInt16 channels)
    {
        int ret = Module1.ntd(profile, khz, bitsPerSample, channels);
        return ret;
    }
    public static int SetSoundProfileHighQuality(long profile)
    {
        int ret = Module1.nte(profile);
        return ret;
    }
    public static int SetSoundProfileMediumQuality(long profile)
    {
        int ret = Module1.ntf(profile);
        return ret;
    }
    public static int SetSoundProfileLowQuality(long profile)
    {
        int ret = Module1.ntg(profile);
        return ret;
    }
    public static UInt16 GetSoundProfileChannels(long profile)
    {
        UInt16 ret = Module1.nth(profile);
        return ret;
    }
    public static uint GetSoundProfileSamplesPerSecond(long profile)
    {
        uint ret = Module1.nti(profile);
        return ret;
    }
    public static UInt16 GetSoundProfileBitsPerSample(long profile)
    {
        UInt16 ret = Module1.ntj(profile);
        return ret;
    }
    /// <summary>
    /// soundFormat is passed as a long handle and is expected to be a sound profile handle.
    /// msStoredDataCap is handed on unchanged.
    /// </summary>
    public static int StartOutput(UInt64 instanceID, uint outputDeviceID, UInt64 msStoredDataCap, UInt64 timeGapCap, long soundFormat)
    {
        int ret = Module1.ntw(instanceID, outputDeviceID, msStoredDataCap, timeGapCap, soundFormat);
        return ret;
    }
    public static int StartInput(UInt64 instanceID, uint inputDeviceID, UInt64 numBuffers, UInt64 buffTimeLength, long soundFormat)
    {
        int ret = Module1.ntk(instanceID, inputDeviceID, numBuffers, buffTimeLength, soundFormat);
        return ret;
    }
    public static int GetDeviceFormatSupport(uint deviceID, bool output, uint khz, UInt16 bits, UInt16 channels)
    {
        int ret = Module1.nsq(deviceID, output, khz, bits, channels);
        return ret;
    }
    public static UInt16 GetDeviceMaxChannels(uint deviceID, bool output)
    {
        UInt16 ret = Module1.nsr(deviceID, output);
        return ret;
    }
    public static int GetIndependentVolumeControlSupported(uint outputDeviceID)
    {
        int ret = Module1.nss(outputDeviceID);
        return ret;
    }
    public static int GetVolumeControlSupported(uint outputDeviceID)
    {
        int ret = Module1.nsw(outputDeviceID);
        return ret;
    }
    public static int GetSampleAccurate(uint outputDeviceID)
    {
        int ret = Module1.nsv(outputDeviceID);
        return ret;
    }
    public static int GetPlaybackRateControlSupported(uint outputDeviceID)
    {
        int ret = Module1.nsu(outputDeviceID);
        return ret;
    }
    public static int GetPitchControlSupported(uint outputDeviceID)
    {
        int ret = Module1.nst(outputDeviceID);
        return ret;
    }
    public static int GetProfileDecryptKeyLoadedUDP(long profile)
    {
        int ret = Module1.pel(profile);
        return ret;
    }
    public static long GetProfileDecryptKeyUDP(long profile)
    {
        long ret = Module1.pem(profile);
        return ret;
    }
    public static int SetProfileDecryptKeyUDP(long profile, long key)
    {
        int ret = Module1.pen(profile, key);
        return ret;
    }
    public static int SetProfileReusableUDP(long profile, bool option)
    {
        int ret = Module1.peo(profile, option);
        return ret;
    }
    public static int GetProfileReusableUDP(long profile)
    {
        int ret = Module1.pep(profile);
        return ret;
    }
    public static UInt64 GetProfileNumOperationsUDP(long profile)
    {
        UInt64 ret = Module1.peq(profile);
        return ret;
    }
    public static int SetProfileNumOperationsUDP(long profile, UInt64 numOperations)
    {
        int ret = Module1.per(profile, numOperations);
        return ret;
    }
    public static int SetProfileSendMemoryLimit(long profile, UInt64 memoryLimitTCP, UInt64 memoryLimitUDP)
    {
        int ret = Module1.pdk(profile, memoryLimitTCP, memoryLimitUDP);
        return ret;
    }
    public static int SetProfileRecvMemoryLimit(long profile, UInt64 memoryLimitTCP, UInt64 memoryLimitUDP)
    {
        int ret = Module1.pdl(profile, memoryLimitTCP, memoryLimitUDP);
        return ret;
    }
    public static UInt64 GetProfileSendMemoryLimitTCP(long profile)
    {
        UInt64 ret = Module1.pdm(profile);
        return ret;
    }
    public static UInt64 GetProfileRecvMemoryLimitTCP(long profile)
    {
        UInt64 ret = Module1.pdn(profile);
        return ret;
    }
    public static UInt64 GetProfileSendMemoryLimitUDP(long profile)
    {
        UInt64 ret = Module1.pdo(profile);
        return ret;
    }
    public static UInt64 GetProfileRecvMemoryLimitUDP(long profile)
    {
        UInt64 ret = Module1.pdp(profile);
        return ret;
    }
    public static int SetProfileMemoryRecycleTCP(long profile, UInt64 numberOfPackets, UInt64 memorySizeOfPackets)
    {
        int ret = Module1.pdq(profile, numberOfPackets, memorySizeOfPackets);
        return ret;
    }
    public static int SetProfileMemoryRecycleUDP(long profile, UInt64 numberOfPackets, UInt64 memorySizeOfPackets)
    {
        int ret = Module1.pdr(profile, numberOfPackets, memorySizeOfPackets);
        return ret;
    }
    public static UInt64 GetProfileMemoryRecycleNumberOfPacketsTCP(long profile)
    {
        UInt64 ret = Module1.pds(profile);
        return ret;
    }
    public static UInt64 GetProfileMemoryRecycleMemorySizeOfPacketsTCP(long profile)
    {
        UInt64 ret = Module1.pdt(profile);
        return ret;
    }
    public static UInt64 GetProfileMemoryRecycleNumberOfPacketsUDP(long profile)
    {
        UInt64 ret = Module1.pdu(profile);
        return ret;
    }
    public static UInt64 GetProfileMemoryRecycleMemorySizeOfPacketsUDP(long profile)
    {
        UInt64 ret = Module1.pdv(profile);
        return ret;
    }
    public static int SetSendMemoryLimitTCP(UInt64 instanceID, UInt64 clientID, UInt64 newLimit)
    {
        int ret = Module1.pec(instanceID, clientID, newLimit);
        return ret;
    }
    public static int SetRecvMemoryLimitTCP(UInt64 instanceID, UInt64 clientID, UInt64 newLimit)
    {
        int ret = Module1.ped(instanceID, clientID, newLimit);
        return ret;
    }
    public static UInt64 GetSendMemoryLimitTCP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.pee(instanceID, clientID);
        return ret;
    }
    public static UInt64 GetRecvMemoryLimitTCP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.pef(instanceID, clientID);
        return ret;
    }
    public static UInt64 GetSendMemorySizeTCP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.peg(instanceID, clientID);
        return ret;
    }
    public static UInt64 GetRecvMemorySizeTCP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.peh(instanceID, clientID);
        return ret;
    }
    /// <summary>
    /// Sending has one UDP limit per instance, with no client ID.
    /// </summary>
    public static int SetSendMemoryLimitUDP(UInt64 instanceID, UInt64 newLimit)
    {
        int ret = Module1.pdw(instanceID, newLimit);
        return ret;
    }
    /// <summary>
    /// The argument order differs from the TCP setter: newLimit comes before clientID. Swapping
    /// them would set the limit on the wrong client.
    /// </summary>
    public static int SetRecvMemoryLimitUDP(UInt64 instanceID, UInt64 newLimit, UInt64 clientID)
    {
        int ret = Module1.pdx(instanceID, newLimit, clientID);
        return ret;
    }
    public static UInt64 GetSendMemoryLimitUDP(UInt64 instanceID)
    {
        UInt64 ret = Module1.pdy(instanceID);
        return ret;
    }
    /// <summary>
    /// Here clientID is the second argument, unlike in SetRecvMemoryLimitUDP.
    /// </summary>
    public static UInt64 GetRecvMemoryLimitUDP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.pdz(instanceID, clientID);
        return ret;
    }
    public static UInt64 GetSendMemorySizeUDP(UInt64 instanceID)
    {
        UInt64 ret = Module1.pea(instanceID);
        return ret;
    }
    public static UInt64 GetRecvMemorySizeUDP(UInt64 instanceID, UInt64 clientID)
    {
        UInt64 ret = Module1.peb(instanceID, clientID);
        return ret;
    }
}
