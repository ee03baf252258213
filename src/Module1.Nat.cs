using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// NAT port maps, on the router's port-mapping service (the stand-in stubs/UpnpRouter.cs). The UPnP
// communication (one, made by StartNAT) runs every operation on its keep-last message worker; the
// caller waits for the last one when Block (WaitForLastNatOperation), PollNAT tells whether it is done.
// Each operation ends with the router's table loaded into the port-map list; a port-map ID is an
// index into that list.
//
// UpnpNatCommunication (148 bytes):
//   +0, +4 unused
//   +8   ThreadSingleMessageKeepLast (100 bytes): the worker
//   +108 PointerVector2: the port-map list (UpnpNatPortMapAction pointers)
//   +124 CriticalSection of the list (the worker swaps a loaded list in)
// UpnpNatPortMapAction (612 bytes; fields as CopyPortMapAction copies them):
//   +0 unused, +4 the mapping's ID in the router, +8 external IP (packet, text with its NUL),
//   +156 external port, +160 internal port, +164 protocol (packet), +312 internal IP (packet),
//   +460 enabled byte, +464 description (packet)
// NAT message item (ThreadMessageItem of kind MessageKindNat, 64 bytes): +52 operation (Nat*),
//   +56 the mapping's ID in the router, +60 the new internal port.
internal partial class Module1
{
    internal const int MessageKindNat = 3;
    internal const int NatLoad = 0;
    internal const int NatEnable = 1;
    internal const int NatDisable = 2;
    internal const int NatInternalPort = 3;
    internal const int NatDelete = 4;
    // The public call of each operation, for the worker's error reports.
    internal static readonly string[] natCommands = { "UpdateNAT", "EnablePortMap", "DisablePortMap", "SetPortMapInternalPort", "DeletePortMapA" };

    internal static unsafe UpnpNatCommunication* natCommunication;

    internal static unsafe UpnpNatCommunication* GetNatCommunication()
    {
        return natCommunication;
    }

    // After a blocking wait: the finished last message is let go of.
    internal static unsafe void ReleaseNatLastMessage()
    {
        ReleaseMessageItem(TakeCommunicationMessage(GetNatCommunication()));
    }

    internal static unsafe ThreadSingleMessageKeepLast* NatWorker(UpnpNatCommunication* communication)
    {
        return (ThreadSingleMessageKeepLast*)((nint)communication + 8);
    }

    internal static unsafe NativeStandard.PointerVector2* NatList(UpnpNatCommunication* communication)
    {
        return (NativeStandard.PointerVector2*)((nint)communication + 108);
    }

    // The communication, or null after reporting that NAT is not started.
    internal static unsafe UpnpNatCommunication* GetNat(string command)
    {
        if (natCommunication == null)
        {
            ReportNewError(command, "NAT is not started");
        }
        return natCommunication;
    }

    // The getters' copy of a port map: a reload on the worker frees the list's own, so the copy
    // is made under the list's lock and stays until the next getter call.
    internal static unsafe UpnpNatPortMapAction* natView;

    // A copy of the port map of the ID, or null after reporting the error.
    internal static unsafe UpnpNatPortMapAction* GetPortMap(ulong portMapID, string command)
    {
        UpnpNatCommunication* communication = GetNat(command);
        if (communication == null)
        {
            return null;
        }
        UpnpNatPortMapAction* action = null;
        LockSection((CriticalSection*)((nint)communication + 124));
        if (portMapID < GetSize(NatList(communication)))
        {
            if (natView == null)
            {
                natView = (UpnpNatPortMapAction*)calloc(1u, 612u);
            }
            action = CopyPortMapAction(natView, *GetElementAt(NatList(communication), (uint)portMapID));
        }
        UnlockSection((CriticalSection*)((nint)communication + 124));
        if (action == null)
        {
            ReportNewError(command, "The port map ID is past GetPortMapAmount");
        }
        return action;
    }

    internal static unsafe void SetPortMapText(Packet* packet, string text)
    {
        sbyte* copy = NewNativeString(text ?? "");
        SetPacketData(packet, (byte*)copy, strlen(copy) + 1u);
        free(copy);
    }

    internal static unsafe UpnpNatPortMapAction* NewPortMapAction(UpnpRouter.PortMap map)
    {
        UpnpNatPortMapAction* action = (UpnpNatPortMapAction*)calloc(1u, 612u);
        *(int*)((nint)action + 4) = map.ID;
        SetPortMapText(GetActionExternalIP(action, 0u), map.ExternalIP);
        *(int*)((nint)action + 156) = map.ExternalPort;
        *(int*)((nint)action + 160) = map.InternalPort;
        SetPortMapText(GetActionProtocol(action, 0u), map.Protocol);
        SetPortMapText(GetActionInternalIP(action, 0u), map.InternalIP);
        *(byte*)((nint)action + 460) = (byte)(map.Enabled ? 1 : 0);
        SetPortMapText(GetActionDescription(action, 0u), map.Description);
        return action;
    }

    // Deletes the list's port maps and frees its block.
    internal static unsafe void ReleasePortMaps(NativeStandard.PointerVector2* list)
    {
        for (uint index = 0u; index < GetSize(list); index++)
        {
            ReleasePortMapAction(*GetElementAt(list, index));
        }
        ClearAndFree(list);
    }

    internal static unsafe void ReleasePortMapAction(UpnpNatPortMapAction* action)
    {
        ReleasePacketData(GetActionExternalIP(action, 0u));
        ReleasePacketData(GetActionProtocol(action, 0u));
        ReleasePacketData(GetActionInternalIP(action, 0u));
        ReleasePacketData(GetActionDescription(action, 0u));
        delete(action);
    }

    // The worker's side: loads the router's table into a new list and swaps it in for the old.
    internal static unsafe void LoadPortMaps(UpnpNatCommunication* communication)
    {
        byte* list = stackalloc byte[16];
        InitVectorWithAllocator((NativeStandard.VectorRoot*)list, null);
        foreach (UpnpRouter.PortMap map in UpnpRouter.List())
        {
            UpnpNatPortMapAction* action = NewPortMapAction(map);
            AppendElement((NativeStandard.PointerVector2*)list, &action);
        }
        byte* old = stackalloc byte[12];
        LockSection((CriticalSection*)((nint)communication + 124));
        memmove(old, NatList(communication), 12u);
        memmove(NatList(communication), list, 12u);
        UnlockSection((CriticalSection*)((nint)communication + 124));
        memmove(list, old, 12u);
        ReleasePortMaps((NativeStandard.PointerVector2*)list);
    }

    // The worker runs a NAT message item: the router call, then the table is loaded again.
    internal static unsafe void RunNatItem(ThreadMessageItem* item)
    {
        UpnpNatCommunication* communication = GetNatCommunication();
        int operation = *(int*)((nint)item + 52);
        int id = *(int*)((nint)item + 56);
        bool done = true;
        switch (operation)
        {
            case NatEnable:
                done = UpnpRouter.Enable(id);
                break;
            case NatDisable:
                done = UpnpRouter.Disable(id);
                break;
            case NatInternalPort:
                done = UpnpRouter.EditInternalPort(id, *(int*)((nint)item + 60));
                break;
            case NatDelete:
                done = UpnpRouter.Remove(id);
                break;
        }
        // The list is reloaded before the error is stored: PollNAT answers -1 once a report is there.
        LoadPortMaps(communication);
        if (!done)
        {
            SetErrorReport((ThreadSingle*)NatWorker(communication), NewErrorReport(natCommands[operation], "The router has no such port map"));
        }
    }

    // Hands an operation to the worker; with block, waits for it. -1 when it failed.
    internal static unsafe long RunNatOperation(UpnpNatCommunication* communication, int operation, UpnpNatPortMapAction* action, int internalPort, bool block)
    {
        ResetCommunicationError(communication);
        ThreadMessageItem* item = (ThreadMessageItem*)calloc(1u, 64u);
        *(int*)item = MessageKindNat;
        *(int*)((nint)item + 52) = operation;
        *(int*)((nint)item + 56) = action == null ? 0 : *(int*)((nint)action + 4);
        *(int*)((nint)item + 60) = internalPort;
        AddKeepLastMessage(NatWorker(communication), item);
        WaitForLastNatOperation(block);
        return block && HasCommunicationError(communication) ? -1 : 0;
    }

    // GetPortMapExternalIP
    internal static unsafe sbyte* GetPortMapExternalIP(ulong PortMapID)
    {
        UpnpNatPortMapAction* action = GetPortMap(PortMapID, "GetPortMapExternalIP");
        return action == null ? null : (sbyte*)PacketData(GetActionExternalIP(action, (uint)PortMapID));
    }

    // GetPortMapProtocol
    internal static unsafe sbyte* GetPortMapProtocol(ulong PortMapID)
    {
        UpnpNatPortMapAction* action = GetPortMap(PortMapID, "GetPortMapProtocol");
        return action == null ? null : (sbyte*)PacketData(GetActionProtocol(action, (uint)PortMapID));
    }

    // GetPortMapInternalIP
    internal static unsafe sbyte* GetPortMapInternalIP(ulong PortMapID)
    {
        UpnpNatPortMapAction* action = GetPortMap(PortMapID, "GetPortMapInternalIP");
        return action == null ? null : (sbyte*)PacketData(GetActionInternalIP(action, (uint)PortMapID));
    }

    // GetPortMapDescription
    internal static unsafe sbyte* GetPortMapDescription(ulong PortMapID)
    {
        UpnpNatPortMapAction* action = GetPortMap(PortMapID, "GetPortMapDescription");
        return action == null ? null : (sbyte*)PacketData(GetActionDescription(action, (uint)PortMapID));
    }

    // PollNAT
    internal static unsafe int PollNAT()
    {
        UpnpNatCommunication* communication = GetNat("PollNAT");
        if (communication == null)
        {
            return -1;
        }
        // No last message: the last operation was waited for (Block) and its error reported then.
        bool running = GetLastMessage(NatWorker(communication)) != null && PollCommunication(communication);
        return HasCommunicationError(communication) ? -1 : running ? 0 : 1;
    }

    // StartNAT
    internal static unsafe long StartNAT([MarshalAs(UnmanagedType.U1)] bool Block)
    {
        if (natCommunication != null)
        {
            ReportNewError("StartNAT", "NAT is already started");
            return -1;
        }
        UpnpNatCommunication* communication = (UpnpNatCommunication*)calloc(1u, 148u);
        InitVectorWithAllocator((NativeStandard.VectorRoot*)NatList(communication), null);
        StartThread((ThreadSingle*)NatWorker(communication), ThreadKindMessage, null);
        natCommunication = communication;
        return RunNatOperation(communication, NatLoad, null, 0, Block);
    }

    // FinishNAT
    internal static unsafe long FinishNAT()
    {
        UpnpNatCommunication* communication = GetNat("FinishNAT");
        if (communication == null)
        {
            return -1;
        }
        ThreadSingle* worker = (ThreadSingle*)NatWorker(communication);
        // The quit message comes after the queued operations: the worker runs them, then ends.
        ShutdownMessageWorker((ThreadSingleMessage*)worker);
        JoinThread(worker);
        ReleaseLastMessage(NatWorker(communication), (ThreadMessageItem**)((nint)worker + 92));
        ClearErrorReport(worker);
        ReleaseThreadParts(worker);
        ReleasePortMaps(NatList(communication));
        ReleaseSection((CriticalSection*)((nint)communication + 124));
        if (natView != null)
        {
            ReleasePortMapAction(natView);
            natView = null;
        }
        natCommunication = null;
        delete(communication);
        return 0;
    }

    // UpdateNAT
    internal static unsafe long UpdateNAT([MarshalAs(UnmanagedType.U1)] bool Block)
    {
        UpnpNatCommunication* communication = GetNat("UpdateNAT");
        return communication == null ? -1 : RunNatOperation(communication, NatLoad, null, 0, Block);
    }

    // GetPortMapAmount
    internal static unsafe ulong GetPortMapAmount()
    {
        UpnpNatCommunication* communication = GetNat("GetPortMapAmount");
        if (communication == null)
        {
            return 0;
        }
        LockSection((CriticalSection*)((nint)communication + 124));
        uint amount = GetSize(NatList(communication));
        UnlockSection((CriticalSection*)((nint)communication + 124));
        return amount;
    }

    // The port-map operations: the ID is checked here, the router is called by the worker.
    internal static unsafe long RunPortMapOperation(ulong portMapID, int operation, int internalPort, bool block)
    {
        UpnpNatPortMapAction* action = GetPortMap(portMapID, natCommands[operation]);
        return action == null ? -1 : RunNatOperation(natCommunication, operation, action, internalPort, block);
    }

    // EnablePortMap
    internal static unsafe long EnablePortMap(ulong PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        return RunPortMapOperation(PortMapID, NatEnable, 0, Block);
    }

    // DisablePortMap
    internal static unsafe long DisablePortMap(ulong PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        return RunPortMapOperation(PortMapID, NatDisable, 0, Block);
    }

    // SetPortMapInternalPort
    internal static unsafe long SetPortMapInternalPort(ulong PortMapID, int InternalPort, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        return RunPortMapOperation(PortMapID, NatInternalPort, InternalPort, Block);
    }

    // GetPortMapExternalPort
    internal static unsafe int GetPortMapExternalPort(ulong PortMapID)
    {
        UpnpNatPortMapAction* action = GetPortMap(PortMapID, "GetPortMapExternalPort");
        return action == null ? 0 : GetActionExternalPort(action, (uint)PortMapID);
    }

    // GetPortMapInternalPort
    internal static unsafe int GetPortMapInternalPort(ulong PortMapID)
    {
        UpnpNatPortMapAction* action = GetPortMap(PortMapID, "GetPortMapInternalPort");
        return action == null ? 0 : GetActionInternalPort(action, (uint)PortMapID);
    }

    // GetPortMapEnabled
    internal static unsafe int GetPortMapEnabled(ulong PortMapID)
    {
        UpnpNatPortMapAction* action = GetPortMap(PortMapID, "GetPortMapEnabled");
        return action == null ? -1 : IsPortMapEnabled(action, (uint)PortMapID) ? 1 : 0;
    }

    // DeletePortMapA
    internal static unsafe long DeletePortMapA(ulong PortMapID, [MarshalAs(UnmanagedType.U1)] bool Block)
    {
        return RunPortMapOperation(PortMapID, NatDelete, 0, Block);
    }
}
