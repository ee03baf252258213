using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    // The runtime's globals. runtimeStarted: set first by Start, cleared first by Finish of all.
    // hostReady: the host name and interfaces are read; IsReady needs it. startThreadId: the
    // managed ID of the thread that started the runtime. hostName: the host name as a C string.
    internal static unsafe bool runtimeStarted;
    internal static unsafe bool hostReady;
    internal static unsafe uint startThreadId;
    internal static unsafe sbyte* hostName;
    // The completion queue (null when not started). A WorkQueue is 12 bytes: +0 the slot of its
    // item collection, +4 the worker-thread count, +8 the slot of its worker threads.
    internal static unsafe WorkQueue* completionQueue;
    // The instance group (null when not started), laid out as a ContainerQueue: +4 its lock
    // (CriticalSection), +28 the vector of NetInstanceContainer pointers, slot n holding instance
    // ID n, +44 the flag byte IsDisabled reads.
    internal static unsafe NetInstanceGroup* instanceGroup;
    // The local IPv4 interface addresses, as C strings, and their count.
    internal static unsafe sbyte** localInterfaces;
    internal static uint localInterfaceCount;
    // GetVersion's text: the version the build file gives the assembly.
    internal static unsafe sbyte* versionText = NewNativeString(typeof(Module1).Assembly.GetName().Version.ToString(3));

    // Start
    internal static unsafe int Start(ulong Number_of_instances, ulong Number_of_threads)
    {
        if (IsStarted())
        {
            ReportNewError("Start", "The module is already started");
            return -1;
        }
        uint threads = (uint)Number_of_threads;
        if (threads == 0u)
        {
            threads = (uint)Environment.ProcessorCount;
        }
        InitializeRuntime(threads, (uint)Number_of_instances);
        return 0;
    }

    // GetLogicalCPU
    internal static unsafe ulong GetLogicalCPU()
    {
        return (ulong)Environment.ProcessorCount;
    }

    // Finish
    internal static unsafe int Finish(ulong Instance)
    {
        uint id = (uint)Instance;
        // Every bit set finishes everything.
        if (id == uint.MaxValue)
        {
            ShutdownRuntime();
            return 0;
        }
        if (!HasInstanceGroup() || !FinishInstance(instanceGroup, id))
        {
            ReportNewError("Finish", "Instance ID past the instance count");
            return -1;
        }
        return 0;
    }

    // Finishes instance id of the group; false when the ID is past the count.
    internal static unsafe bool FinishInstance(NetInstanceGroup* group, uint id)
    {
        bool found = false;
        LockSection((CriticalSection*)((nint)group + 4));
        if (id < GetContainerCount((NativeStandard.InstanceContainerVector*)((nint)group + 28)))
        {
            DeactivateSlot(*GetContainerAt((NativeStandard.InstanceContainerVector*)((nint)group + 28), id));
            found = true;
        }
        UnlockSection((CriticalSection*)((nint)group + 4));
        return found;
    }

    // GetLocalInterface: the string itself stands for its index string.
    internal static unsafe sbyte* new_IdxString(sbyte* stringIndex)
    {
        return stringIndex;
    }

    // GetLocalInterface: the runtime's own copy of the n-th address, kept until Finish.
    internal static unsafe sbyte* GetLocalInterface(ulong Number)
    {
        if (Number >= localInterfaceCount)
        {
            ReportNewError("GetLocalInterface", "Interface number past the interface count");
            return null;
        }
        return localInterfaces[(uint)Number];
    }

    internal static uint GetLocalInterfaceCount()
    {
        return localInterfaceCount;
    }

    // First start step: the runtime counts as started.
    internal static void MarkRuntimeStarted()
    {
        runtimeStarted = true;
        startThreadId = (uint)Thread.CurrentThread.ManagedThreadId;
    }

    // Second start step: the host name and the local IPv4 interfaces (loopback included).
    internal static unsafe void InitializeHostInfo()
    {
        hostName = NewNativeString(Dns.GetHostName());
        System.Collections.Generic.List<string> addresses = new System.Collections.Generic.List<string>();
        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            foreach (UnicastIPAddressInformation unicast in adapter.GetIPProperties().UnicastAddresses)
            {
                if (unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    addresses.Add(unicast.Address.ToString());
                }
            }
        }
        localInterfaces = (sbyte**)calloc((uint)addresses.Count + 1u, 4u);
        for (int index = 0; index < addresses.Count; index++)
        {
            localInterfaces[index] = NewNativeString(addresses[index]);
        }
        localInterfaceCount = (uint)addresses.Count;
        hostReady = true;
    }

    // Third start step: the completion queue and its worker threads.
    internal static unsafe void StartCompletionQueue(uint numThreads)
    {
        WorkQueue* queue = (WorkQueue*)calloc(1u, 12u);
        *(uint*)((nint)queue + 4) = numThreads;
        BlockingCollection<(IntPtr, IntPtr)> items = (BlockingCollection<(IntPtr, IntPtr)>)GetSlotObject((int*)queue, () => new BlockingCollection<(IntPtr, IntPtr)>());
        Thread[] workers = (Thread[])GetSlotObject((int*)((nint)queue + 8), () => new Thread[numThreads]);
        for (int index = 0; index < workers.Length; index++)
        {
            workers[index] = new Thread(RunQueueWorker) { IsBackground = true };
            workers[index].Start(items);
        }
        completionQueue = queue;
    }

    // A worker takes (object, key) pairs until the queue is closed and emptied.
    internal static unsafe void RunQueueWorker(object items)
    {
        foreach ((IntPtr, IntPtr) item in ((BlockingCollection<(IntPtr, IntPtr)>)items).GetConsumingEnumerable())
        {
            OnQueueItem((void*)item.Item1, (CompletionKey*)item.Item2);
        }
    }

    // What a worker does with a posted item. The key is a socket's CompletionKey (NetSocket
    // +100); the socket's kind at +116 says whose item it is (1 TCP).
    internal static unsafe void OnQueueItem(void* @object, CompletionKey* key)
    {
        NetSocket* socket = (NetSocket*)((nint)key - 100);
        if (*(int*)((nint)socket + 116) == 1)
        {
            OnTcpQueueItem(socket, @object);
        }
    }

    internal static unsafe void PostWorkQueueItem(WorkQueue* queue, void* @object, CompletionKey* key)
    {
        ((BlockingCollection<(IntPtr, IntPtr)>)GetSlotObject((int*)queue, null)).Add(((IntPtr)@object, (IntPtr)key));
    }

    internal static unsafe uint GetWorkQueueThreadCount(WorkQueue* queue)
    {
        return *(uint*)((nint)queue + 4);
    }

    // Last start step: the instance group with one inactive slot per instance.
    internal static unsafe void CreateInstanceGroup(uint numInstances)
    {
        NetInstanceGroup* group = (NetInstanceGroup*)calloc(1u, 48u);
        InitializeSection((CriticalSection*)((nint)group + 4));
        ReserveContainers((NativeStandard.InstanceContainerVector*)((nint)group + 28), numInstances);
        for (uint id = 0u; id < numInstances; id++)
        {
            // A NetInstanceContainer: +0 its instance ID, +4 its state byte (0 inactive, as
            // GetState answers), +8 its NetInstance* (Module1.TcpInstances.cs).
            NetInstanceContainer* container = (NetInstanceContainer*)calloc(1u, 12u);
            *(uint*)container = id;
            AddContainer((NativeStandard.InstanceContainerVector*)((nint)group + 28), &container);
        }
        instanceGroup = group;
    }

    internal static unsafe uint GetGroupInstanceCount(NetInstanceGroup* group)
    {
        return GetInstanceCount((ContainerQueue*)group);
    }

    // The instance group's teardown: every slot, then the vector and the lock.
    internal static unsafe void DestroyContainerQueue(ContainerQueue* queue)
    {
        ReleaseInstanceList(queue);
        ClearContainers((NativeStandard.InstanceContainerVector*)((nint)queue + 28));
        ReleaseSection((CriticalSection*)((nint)queue + 4));
    }

    // Removes (and deletes) the slot at position.
    internal static unsafe void RemoveContainerAt(ContainerQueue* queue, uint position)
    {
        NativeStandard.InstanceContainerVector* vector = (NativeStandard.InstanceContainerVector*)((nint)queue + 28);
        LockSection((CriticalSection*)((nint)queue + 4));
        DestroyContainer(*GetContainerAt(vector, position), 1u);
        memmove(GetContainerAt(vector, position), GetContainerAt(vector, position + 1u), (GetContainerCount(vector) - position - 1u) * 4u);
        *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) - 4;
        UnlockSection((CriticalSection*)((nint)queue + 4));
    }

    // First shutdown step: the runtime no longer counts as started.
    internal static void MarkRuntimeStopped()
    {
        runtimeStarted = false;
    }

    // Third shutdown step: the completion queue closes; its workers finish the waiting items
    // and end.
    internal static unsafe void StopCompletionQueue()
    {
        WorkQueue* queue = completionQueue;
        if (queue == null)
        {
            return;
        }
        ((BlockingCollection<(IntPtr, IntPtr)>)GetSlotObject((int*)queue, null)).CompleteAdding();
        foreach (Thread worker in (Thread[])GetSlotObject((int*)((nint)queue + 8), null))
        {
            worker.Join();
        }
        completionQueue = null;
        ((IDisposable)GetSlotObject((int*)queue, null)).Dispose();
        FreeSlotObject((int*)queue);
        FreeSlotObject((int*)((nint)queue + 8));
        delete(queue);
    }

    // Last shutdown step: the host name and the interfaces go.
    internal static unsafe void ReleaseHostInfo()
    {
        for (uint index = 0u; index < localInterfaceCount; index++)
        {
            FreeMemory(localInterfaces[index]);
        }
        localInterfaceCount = 0u;
        FreeMemory(localInterfaces);
        localInterfaces = null;
        FreeMemory(hostName);
        hostName = null;
        hostReady = false;
        startThreadId = 0u;
    }
}
