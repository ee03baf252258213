/*
 * One instance profile and one packet serve both directions: the packet is filled, sent, received
 * into, cleared and filled again. Any step that fails prints the module's error text or a note and
 * returns 1, only the full round trip returns 0, and the finally block releases the module, packet
 * and profile on every return path.
 */
using System;
using System.Threading;

// Starts the module, runs a server (instance 0) and a client (instance 1) on 127.0.0.1, sends a
// packet each way over TCP and prints what arrived.
static class Program
{
    // RecvTCP until a packet arrives, for at most 5 seconds.
    static bool Receive(uint instance, int packet, uint client)
    {
        // 500 tries with a 10 ms sleep each make up the 5 seconds, not counting time spent inside
        // RecvTCP.
        for (int tries = 0; tries < 500; tries++)
        {
            // A nonzero result counts as a packet received; zero leads to the sleep and another
            // try.
            if (NetworkApi.RecvTCP(instance, packet, client) != 0)
            {
                return true;
            }
            Thread.Sleep(10);
        }
        return false;
    }

    // The text's ASCII bytes and a NUL (GetString reads them back).
    static void AddText(int packet, string text)
    {
        foreach (char character in text + "\0")
        {
            NetworkApi.AddUnsignedByte(packet, (byte)character);
        }
    }

    static int Main()
    {
        int profile = NetworkApi.CreateInstanceProfile();
        int packet = NetworkApi.CreatePacket();
        NetworkApi.SetMemorySize(packet, 256);
        try
        {
            if (NetworkApi.Start(2, 0) != 0 || NetworkApi.StartServer(0, 1, profile) != 0)
            {
                Console.WriteLine("Starting the server failed: " + NetworkApi.GetErrorFull());
                return 1;
            }
            ushort port = NetworkApi.GetLocalPortTCP(0);
            Console.WriteLine("Server listening on port " + port);
            // The client connects to the port the server reported, so the server has to be started
            // first.
            if (NetworkApi.Connect(1, "127.0.0.1", port, "127.0.0.1", 0, 5, true, profile) != 0)
            {
                Console.WriteLine("Connecting failed: " + NetworkApi.GetErrorFull());
                return 1;
            }
            uint id = NetworkApi.GetClientID(1);
            Console.WriteLine("Client connected with ID " + id);

            AddText(packet, "Hello from the client");
            NetworkApi.SendTCP(1, packet, 0, false, true);
            if (!Receive(0, packet, id))
            {
                Console.WriteLine("The server received nothing");
                return 1;
            }
            Console.WriteLine("Server received from client " + NetworkApi.GetClientFrom(packet) + ": " + NetworkApi.GetString(packet, NetworkApi.GetStringSize(packet), true));

            // The packet still holds the client's message; clearing it makes the reply start from
            // an empty packet.
            NetworkApi.ClearPacket(packet);
            AddText(packet, "Hello from the server");
            NetworkApi.AddInt(packet, 42);
            NetworkApi.SendTCP(0, packet, id, false, true);
            if (!Receive(1, packet, 0))
            {
                Console.WriteLine("The client received nothing");
                return 1;
            }
            // Values come back in the order they were added: the string first, then the int.
            string text = NetworkApi.GetString(packet, NetworkApi.GetStringSize(packet), true);
            Console.WriteLine("Client received: " + text + ", " + NetworkApi.GetInt(packet));
            return 0;
        }
        finally
        {
            // Runs on every return, success or failure, before the packet and profile are deleted.
            NetworkApi.Finish(uint.MaxValue);
            NetworkApi.DeletePacket(packet);
            NetworkApi.DeleteInstanceProfile(profile);
        }
    }
}
