using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

// Worker threads and their messages, on the ThreadSingle, ThreadSingleMessage and
// ThreadMessageItem code (Module1.cs, Module1.PortMapsAndAccessors.cs, Module1.Runtime.cs). Their virtual calls
// are a kind code at +0 and a switch (RunThread, RunMessageItem).
//
// ThreadSingle (80 bytes; ThreadSingleMessage 92; ThreadSingleMessageKeepLast 100):
//   +0  kind code: what the thread runs (ThreadKindMessage: the message loop)
//   +4  slot of the System.Threading.Thread (GetSlotObject)
//   +8  slot of the thread's message queue (MessageQueue; what the thread ID names in Windows)
//   +12 data given at start (GetThreadData)
//   +16 EventFlag: set while the thread is to keep running; reset asks it to end
//   +44 byte: 1 from start until the thread's function has returned (IsRunning)
//   +52 ErrorHolder; +80 ConcurrencyEvent of ThreadSingleMessage: set when its loop has ended;
//   +92 keep-last slot of ThreadSingleMessageKeepLast
// ThreadMessageItem (52 bytes, then the kind's fields):
//   +0  kind code: what running it does (MessageKind*)
//   +4  ConcurrencyEvent set when it has run (or was dropped); +16 set when its owner released it;
//   +28 CriticalSection of the two. The last of worker and owner deletes it.
internal partial class Module1
{
    internal const int ThreadKindMessage = 1;
    internal const int MessageKindEncrypt = 1;
    internal const int MessageKindShutdown = 2;

    // The calling thread's message queue (what GetMessageA reads).
    [ThreadStatic]
    private static MessageQueue currentQueue;

    internal sealed class MessageQueue : Queue<int>
    {
        // True while the thread runs a message it took.
        internal bool Busy;
    }

    internal static unsafe MessageQueue GetMessageQueue(ThreadSingle* thread)
    {
        return (MessageQueue)GetSlotObject((int*)((nint)thread + 8), () => new MessageQueue());
    }

    // A new thread object, zero-filled, with room for every thread kind.
    internal static unsafe ThreadSingle* NewThreadObject()
    {
        return (ThreadSingle*)calloc(1u, 100u);
    }

    // Deletes a thread object, with the locks and the event it holds (its thread has ended).
    internal static unsafe void DeleteThreadObject(void* thread)
    {
        ReleaseThreadParts((ThreadSingle*)thread);
        delete(thread);
    }

    // Releases the locks and the event a thread object holds, for one embedded in another object.
    internal static unsafe void ReleaseThreadParts(ThreadSingle* thread)
    {
        ReleaseSection((CriticalSection*)((nint)thread + 16));
        ReleaseSection((CriticalSection*)((nint)thread + 52));
        FreeSlotObject((int*)((nint)thread + 84));
    }

    // Starts the thread's function (kind) with its data.
    internal static unsafe void StartThread(ThreadSingle* thread, int kind, void* data)
    {
        bool running = true;
        *(int*)thread = kind;
        *(void**)((nint)thread + 12) = data;
        SetState((EventFlag*)((nint)thread + 16), &running);
        *(byte*)((nint)thread + 44) = 1;
        nint address = (nint)thread;
        Thread worker = new Thread(() => RunThread((ThreadSingle*)address)) { IsBackground = true };
        GetSlotObject((int*)((nint)thread + 4), () => worker);
        worker.Start();
    }

    internal static unsafe void RunThread(ThreadSingle* thread)
    {
        switch (*(int*)thread)
        {
            case ThreadKindMessage:
                RunMessageLoop((ThreadSingleMessage*)thread);
                break;
        }
        *(byte*)((nint)thread + 44) = 0;
    }

    // Runs the posted items until the quit message comes or the flag at +16 is reset; the items
    // still queued then are dropped.
    internal static unsafe void RunMessageLoop(ThreadSingleMessage* worker)
    {
        currentQueue = GetMessageQueue((ThreadSingle*)worker);
        // tagMSG: +4 message, +12 lParam (the item).
        byte* message = stackalloc byte[28];
        while (IsEventSet((EventFlag*)((nint)worker + 16)) && GetMessage((tagMSG*)message, null, 0u, 0u) != 0)
        {
            RunMessageItem(*(ThreadMessageItem**)(message + 12));
        }
        FlushThreadMessages(worker, false);
        SetEventState((ConcurrencyEvent*)((nint)worker + 80), true);
    }

    internal static unsafe void RunMessageItem(ThreadMessageItem* item)
    {
        switch (*(int*)item)
        {
            case MessageKindEncrypt:
                EncryptOrDecryptAllBlocks((ThreadMessageItemEncrypt*)item);
                break;
            case MessageKindShutdown:
                ShutdownMessageItem((ThreadMessageItemShutdown*)item);
                break;
            case MessageKindNat:
                RunNatItem(item);
                break;
        }
        FinishMessageItem(item);
    }

    // The worker's side: the item has run. Deletes it when its owner has released it already.
    internal static unsafe void FinishMessageItem(ThreadMessageItem* item)
    {
        if (CheckSecondAndSignalFirst(item))
        {
            DeleteMessageItem(item);
        }
    }

    // The owner's side: the owner is done with the item. Deletes it when it has run already.
    internal static unsafe void ReleaseMessageItem(ThreadMessageItem* item)
    {
        if (CheckFirstAndSignalSecond(item))
        {
            DeleteMessageItem(item);
        }
    }

    internal static unsafe void DeleteMessageItem(ThreadMessageItem* item)
    {
        ReleaseMessageItemParts(item);
        delete(item);
    }

    // Frees what the base item holds: its events' wait handles (each event's +4) and its lock.
    internal static unsafe void ReleaseMessageItemParts(ThreadMessageItem* item)
    {
        FreeSlotObject((int*)((nint)item + 8));
        FreeSlotObject((int*)((nint)item + 20));
        ReleaseSection((CriticalSection*)((nint)item + 28));
    }

    internal static unsafe void ReleaseLastMessage(ThreadSingleMessageKeepLast* thread, ThreadMessageItem** lastMessage)
    {
        if (*lastMessage != null)
        {
            ReleaseMessageItem(*lastMessage);
            *lastMessage = null;
        }
    }

    // Queues the item for the worker's loop (item 0 is the quit message).
    internal static unsafe void PostThreadMessage(ThreadSingleMessage* worker, ThreadMessageItem* item)
    {
        MessageQueue queue = GetMessageQueue((ThreadSingle*)worker);
        lock (queue)
        {
            queue.Enqueue((int)item);
            Monitor.PulseAll(queue);
        }
    }

    // Takes the calling thread's next message, waiting for one: WM_USER (0x400) with the item in
    // lParam, or WM_QUIT (0x12), for which it returns 0.
    internal static unsafe int GetMessageA(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
    {
        MessageQueue queue = currentQueue;
        int item;
        lock (queue)
        {
            queue.Busy = false;
            Monitor.PulseAll(queue);
            while (queue.Count == 0)
            {
                Monitor.Wait(queue);
            }
            item = queue.Dequeue();
            queue.Busy = item != 0;
        }
        *(uint*)((nint)lpMsg + 4) = item != 0 ? 0x400u : 0x12u;
        *(int*)((nint)lpMsg + 12) = item;
        return item != 0 ? 1 : 0;
    }

    // Drops the queued items (they count as run; a quit message stays); with block, also waits
    // until the worker has finished the item it runs.
    internal static unsafe void FlushThreadMessages(ThreadSingleMessage* worker, [MarshalAs(UnmanagedType.U1)] bool block)
    {
        MessageQueue queue = GetMessageQueue((ThreadSingle*)worker);
        lock (queue)
        {
            int[] items = queue.ToArray();
            queue.Clear();
            foreach (int item in items)
            {
                if (item == 0)
                {
                    queue.Enqueue(0);
                }
                else
                {
                    FinishMessageItem((ThreadMessageItem*)item);
                }
            }
            while (block && queue.Busy)
            {
                Monitor.Wait(queue);
            }
        }
    }

    // Whether a message waits in the worker's queue.
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasQueuedMessage(ThreadSingleMessage* worker)
    {
        MessageQueue queue = GetMessageQueue((ThreadSingle*)worker);
        lock (queue)
        {
            return queue.Count > 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsThreadRunning(ThreadSingle* thread)
    {
        return *(int*)((nint)thread + 4) != 0 && ((Thread)GetSlotObject((int*)((nint)thread + 4), null)).IsAlive;
    }

    // Wakes the thread to end: a message worker gets the quit message.
    internal static unsafe void RequestThreadExit(ThreadSingle* thread)
    {
        if (*(int*)thread == ThreadKindMessage)
        {
            PostThreadMessage((ThreadSingleMessage*)thread, null);
        }
    }

    // Waits until the thread has ended, then lets go of the thread and its queue.
    internal static unsafe void JoinThread(ThreadSingle* thread)
    {
        if (*(int*)((nint)thread + 4) != 0)
        {
            ((Thread)GetSlotObject((int*)((nint)thread + 4), null)).Join();
            FreeSlotObject((int*)((nint)thread + 4));
        }
        FreeSlotObject((int*)((nint)thread + 8));
    }

    // The encryption workers: one message worker per logical CPU, started on first use.
    internal static unsafe ThreadSingleMessage** encryptWorkers;
    internal static int encryptWorkerCount;
    private static readonly object encryptWorkerLock = new object();

    internal static unsafe int GetEncryptWorkerCount()
    {
        lock (encryptWorkerLock)
        {
            if (encryptWorkerCount == 0)
            {
                int count = Environment.ProcessorCount;
                encryptWorkers = (ThreadSingleMessage**)calloc((uint)count, 4u);
                for (int index = 0; index < count; index++)
                {
                    encryptWorkers[index] = (ThreadSingleMessage*)NewThreadObject();
                    StartThread((ThreadSingle*)encryptWorkers[index], ThreadKindMessage, null);
                }
                encryptWorkerCount = count;
            }
            return encryptWorkerCount;
        }
    }
}
