using System.Collections.Generic;

// Stands in for the router's UPnP port-mapping service (a router's static port-mapping table, as a
// UPnP NAT client reads and edits it), which cannot be had here. It is an in-process table of
// mappings: external IP and port, protocol "TCP" or "UDP", internal IP and port, enabled and
// description. It answers list, add, remove, enable, disable and edit-internal-port. Nothing in the
// library's public surface adds a mapping: tests and the owner's setup call Add, as a router's
// owner would. Each mapping gets an ID when added; the library names mappings by it.
internal static class UpnpRouter
{
    internal sealed class PortMap
    {
        internal int ID;
        internal string ExternalIP;
        internal int ExternalPort;
        internal string Protocol;
        internal string InternalIP;
        internal int InternalPort;
        internal bool Enabled;
        internal string Description;

        internal PortMap Copy()
        {
            return (PortMap)MemberwiseClone();
        }
    }

    static readonly List<PortMap> table = new List<PortMap>();
    static int lastID;

    // Copies of the mappings, in the order they were added.
    internal static PortMap[] List()
    {
        lock (table)
        {
            return table.ConvertAll(map => map.Copy()).ToArray();
        }
    }

    internal static int Add(string externalIP, int externalPort, string protocol, string internalIP, int internalPort, bool enabled, string description)
    {
        lock (table)
        {
            table.Add(new PortMap { ID = ++lastID, ExternalIP = externalIP, ExternalPort = externalPort, Protocol = protocol, InternalIP = internalIP, InternalPort = internalPort, Enabled = enabled, Description = description });
            return lastID;
        }
    }

    // The calls below answer false when the router has no mapping of that ID.
    internal static bool Remove(int id)
    {
        lock (table)
        {
            return table.RemoveAll(map => map.ID == id) != 0;
        }
    }

    internal static bool Enable(int id)
    {
        return Change(id, map => map.Enabled = true);
    }

    internal static bool Disable(int id)
    {
        return Change(id, map => map.Enabled = false);
    }

    internal static bool EditInternalPort(int id, int internalPort)
    {
        return Change(id, map => map.InternalPort = internalPort);
    }

    static bool Change(int id, System.Action<PortMap> change)
    {
        lock (table)
        {
            PortMap map = table.Find(entry => entry.ID == id);
            if (map != null)
            {
                change(map);
            }
            return map != null;
        }
    }
}
