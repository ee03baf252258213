internal partial class Module1
{
    /// <summary>
    /// Reads the thread pointer stored in the item's field at offset 52 and clears that thread's
    /// event flag through ResetEvent. The return value is always null, so callers get nothing back
    /// to use.
    /// </summary>
    internal static unsafe void* ShutdownMessageItem(ThreadMessageItemShutdown* item)
    {
        ResetEvent((ThreadSingle*)(*(int*)((nint)item + 52)));
        void* result = null;
        return result;
    }

    /// <summary>
    /// Uses the queue's critical section at offset 4 and its thread vector at offset 28, the same
    /// two fields that GetPendingCount uses.
    /// </summary>
    internal static unsafe void DrainQueue(WorkQueue* queue)
    {
        LockSection((CriticalSection*)((nint)queue + 4));
        // The lock is held for the whole drain. Each pass removes index 0 until the count reaches
        // zero, so RemoveQueuedThread must shrink the vector or this loop never ends.
        while (GetThreadVectorCount((NativeStandard.ThreadVector*)((nint)queue + 28)) > 0u)
        {
            RemoveQueuedThread(queue, 0u);
        }
        UnlockSection((CriticalSection*)((nint)queue + 4));
    }

    /// <summary>
    /// The vector count is read under the queue's critical section, so it never reflects a
    /// half-finished drain or insert. The number may be stale as soon as the section is released.
    /// </summary>
    internal static unsafe uint GetPendingCount(WorkQueue* queue)
    {
        uint count;
        LockSection((CriticalSection*)((nint)queue + 4));
        count = GetThreadVectorCount((NativeStandard.ThreadVector*)((nint)queue + 28));
        UnlockSection((CriticalSection*)((nint)queue + 4));
        uint result = count;
        return result;
    }

    /// <summary>
    /// Zeroes the byte at offset 44. IsInactive then returns true until something writes a nonzero
    /// value there again.
    /// </summary>
    internal static unsafe void ClearActiveFlag(WorkQueue* queue)
    {
        *(sbyte*)((nint)queue + 44) = 0;
    }

    /// <summary>
    /// True when the byte at offset 44 is zero, which is the state ClearActiveFlag leaves. No lock
    /// is taken, so the read is not ordered against other threads' writes.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsInactive(WorkQueue* queue)
    {
        int flag;
        if (*(byte*)((nint)queue + 44) == 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Binds the iterator to the vector's first-element pointer at offset 0 and records the vector
    /// as its owner. The caller supplies the iterator storage and gets the same pointer back.
    /// </summary>
    internal static unsafe NativeStandard.ThreadIterator* CreateIterator(NativeStandard.ThreadVector* vector, NativeStandard.ThreadIterator* iterator)
    {
        InitIteratorAt(iterator, (ThreadSingle**)(*(int*)vector), (NativeStandard._Container_base0*)vector);
        NativeStandard.ThreadIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// The const form of CreateIterator. It binds to the same first-element position through
    /// BindIterator directly, with no cast through InitIteratorAt.
    /// </summary>
    internal static unsafe NativeStandard.ThreadConstIterator* CreateIterator(NativeStandard.ThreadVector* vector, NativeStandard.ThreadConstIterator* iterator)
    {
        BindIterator(iterator, (ThreadSingle**)(*(int*)vector), (NativeStandard._Container_base0*)vector);
        NativeStandard.ThreadConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Binds the iterator to the vector's last pointer at offset 4. That position is one past the
    /// final element, so for an empty vector it equals the begin position.
    /// </summary>
    internal static unsafe NativeStandard.ThreadConstIterator* CreateEndIterator(NativeStandard.ThreadVector* vector, NativeStandard.ThreadConstIterator* iterator)
    {
        BindIterator(iterator, (ThreadSingle**)(*(int*)((nint)vector + 4)), (NativeStandard._Container_base0*)vector);
        NativeStandard.ThreadConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// The vector keeps three 4-byte pointers (first at 0, last at 4, end of capacity at 8) and the
    /// allocator at 12. Iterators are orphaned before the elements are destroyed and the buffer
    /// freed, so no iterator stays bound to freed memory. The buffer is freed with its capacity in
    /// slots: with first=0x1000 and end=0x1010 that is 16&gt;&gt;2 = 4. The three pointers are
    /// zeroed afterwards, so a second call finds first equal to 0 and skips the free.
    /// </summary>
    internal static unsafe void ReleaseBuffer(NativeStandard.ThreadVector* vector)
    {
        if (*(int*)vector != 0)
        {
            OrphanAllIterators((NativeStandard._Container_base0*)vector);
            DestroyThreadRange(vector, (ThreadSingle**)(*(int*)vector), (ThreadSingle**)(*(int*)((nint)vector + 4)));
            FreeThreadBuffer((NativeStandard.ThreadAllocator*)((nint)vector + 12), (ThreadSingle**)(*(int*)vector), (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    /// <summary>
    /// Sets all three buffer pointers to zero, so count and capacity both read as 0 and
    /// ReleaseBuffer will free nothing until something is allocated.
    /// </summary>
    internal static unsafe NativeStandard.ThreadVectorBase* InitItemVector(NativeStandard.ThreadVectorBase* vector, NativeStandard.ThreadAllocator* allocator)
    {
        AssignAllocator((NativeStandard.ThreadAllocator*)((nint)vector + 12), allocator);
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    internal static unsafe void DisposeItemVector(NativeStandard.ThreadVectorBase* vector)
    {
    }

    /// <summary>
    /// Returns the allocator it is given; it holds no data that would need copying.
    /// </summary>
    internal static unsafe NativeStandard.ThreadAllocator* GetAllocator(NativeStandard.ThreadAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the target unchanged and never reads other, so assigning an allocator copies
    /// nothing.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStandard.ThreadAllocator* AssignAllocator(NativeStandard.ThreadAllocator* allocator, NativeStandard.ThreadAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// The iterator's first 4 bytes hold its current slot address; this returns that raw position.
    /// </summary>
    internal static unsafe ThreadSingle** GetThreadIteratorPointer(NativeStandard.ThreadConstIterator* iterator)
    {
        ThreadSingle** head = (ThreadSingle**)(*(int*)iterator);
        return head;
    }

    /// <summary>
    /// Forwards to BindIterator by treating the mutable iterator as the const form, since both
    /// store the position in their first word.
    /// </summary>
    internal static unsafe NativeStandard.ThreadIterator* InitIteratorAt(NativeStandard.ThreadIterator* iterator, ThreadSingle** position, NativeStandard._Container_base0* container)
    {
        BindIterator((NativeStandard.ThreadConstIterator*)iterator, position, container);
        return iterator;
    }

    /// <summary>
    /// Moves the iterator by offset elements through MoveIterator and returns it, so calls can be
    /// chained.
    /// </summary>
    internal static unsafe NativeStandard.ThreadIterator* AdvanceIterator(NativeStandard.ThreadIterator* iterator, int offset)
    {
        MoveIterator((NativeStandard.ThreadConstIterator*)iterator, offset);
        NativeStandard.ThreadIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Stores the slot address in the iterator's first word, then links the iterator to the
    /// container through AdoptContainer. OrphanAllIterators can later act on every iterator linked
    /// this way.
    /// </summary>
    internal static unsafe NativeStandard.ThreadConstIterator* BindIterator(NativeStandard.ThreadConstIterator* iterator, ThreadSingle** position, NativeStandard._Container_base0* container)
    {
        *(int*)iterator = (int)position;
        AdoptContainer((NativeStandard._Iterator_base0*)iterator, container);
        return iterator;
    }

    /// <summary>
    /// Negates the offset and delegates, so retreating by 2 moves the stored address back by 8
    /// bytes.
    /// </summary>
    internal static unsafe NativeStandard.ThreadConstIterator* RetreatIterator(NativeStandard.ThreadConstIterator* iterator, int offset)
    {
        NativeStandard.ThreadConstIterator* result = MoveIterator(iterator, -offset);
        return result;
    }

    /// <summary>
    /// Each element is a 4-byte pointer, so the offset is scaled by 4. An offset of 3 adds 12 bytes
    /// to the stored address. There is no check against the container's bounds.
    /// </summary>
    internal static unsafe NativeStandard.ThreadConstIterator* MoveIterator(NativeStandard.ThreadConstIterator* iterator, int offset)
    {
        *(int*)iterator = *(int*)iterator + offset * 4;
        NativeStandard.ThreadConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// SelectThreadCopyTag picks the tag that chooses the raw-pointer overload below. The result is
    /// one past the last slot written.
    /// </summary>
    internal static unsafe ThreadSingle** CopyRange(ThreadSingle** _First, ThreadSingle** _Last, ThreadSingle** _Dest)
    {
        ThreadSingle** end;
        NativeStandard._Scalar_ptr_iterator_tag tag = SelectThreadCopyTag(_First, _Dest);
        end = CopyRange(_First, _Last, _Dest, tag);
        return end;
    }

    /// <summary>
    /// The count is the byte distance divided by 4. With _First=0x1000 and _Last=0x100C that is 3
    /// slots, memmove copies 12 bytes, and the result is _Dest+12. memmove is used because source
    /// and destination may overlap, as they do when elements shift inside one buffer.
    /// </summary>
    internal static unsafe ThreadSingle** CopyRange(ThreadSingle** _First, ThreadSingle** _Last, ThreadSingle** _Dest, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        int count = (int)((nint)_Last - (nint)_First >> 2);
        memmove(_Dest, _First, (uint)(count * 4));
        ThreadSingle** end = (ThreadSingle**)((nint)_Dest + count * 4);
        return end;
    }

    /// <summary>
    /// The counted lock begins with its critical section, so releasing the section at offset 0
    /// releases the lock's only system resource.
    /// </summary>
    internal static unsafe void DestroyLock(CountedLock* countedLock)
    {
        ReleaseSection((CriticalSection*)countedLock);
    }

    /// <summary>
    /// Returns the pointer stored at offset 12 of the thread object as an untyped pointer;
    /// ownership stays with the thread object.
    /// </summary>
    internal static unsafe void* GetThreadData(ThreadSingle* thread)
    {
        void* data = (void*)(*(int*)((nint)thread + 12));
        return data;
    }

    /// <summary>
    /// Reads the 32-bit value at offset 8 and reinterprets it as unsigned.
    /// </summary>
    internal static unsafe uint GetThreadId(ThreadSingle* thread)
    {
        uint count = (uint)(*(int*)((nint)thread + 8));
        return count;
    }

    /// <summary>
    /// ResetEvent performs the same reset on the event at offset 16.
    /// </summary>
    internal static unsafe void ShutdownWorker(ThreadSingle* thread, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool block)
    {
        bool wait = true;
        // The event state is reset first. The thread is stopped only when it is still running, and
        // JoinThread is called only when the caller asks to block.
        bool reset = false;
        SetState((EventFlag*)((nint)thread + 16), &reset);
        if (IsRunning(thread))
        {
            RequestThreadExit(thread);
        }
        if (block == wait)
        {
            JoinThread(thread);
        }
    }

    /// <summary>
    /// The inverse of IsEventSet for the event at offset 16; it takes that event's lock for the
    /// read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEventUnset(ThreadSingle* thread)
    {
        int flag;
        if (!IsEventSet((EventFlag*)((nint)thread + 16)))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Reads the byte at offset 44 without a lock. Any nonzero value counts as running.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRunning(ThreadSingle* thread)
    {
        bool running = *(byte*)((nint)thread + 44) != 0;
        return running;
    }

    /// <summary>
    /// Reads the 32-bit value at offset 48 as unsigned, so a stored -1 would be returned as
    /// 4294967295.
    /// </summary>
    internal static unsafe uint GetThreadCount(ThreadSingle* thread)
    {
        uint count = (uint)(*(int*)((nint)thread + 48));
        return count;
    }

    /// <summary>
    /// Returns the static startThreadId as it was last written; nothing here sets it.
    /// </summary>
    internal static uint GetStartThreadId()
    {
        uint id = startThreadId;
        return id;
    }

    /// <summary>
    /// Passes the object straight to DeleteThreadObject. The pointer must not be used afterwards.
    /// </summary>
    internal static unsafe void ReleaseWorker(ThreadSingle* @object)
    {
        DeleteThreadObject(@object);
    }

    /// <summary>
    /// Thin wrapper over NewThreadObject. The caller owns the worker and gives it back through
    /// ReleaseWorker.
    /// </summary>
    internal static unsafe ThreadSingle* AllocateWorker()
    {
        ThreadSingle* worker = NewThreadObject();
        return worker;
    }

    internal static unsafe void SetErrorReport(ThreadSingle* thread, ErrorReport* report)
    {
        // Any report already held is freed before the new one is stored. The holder's lock is held
        // across the read, the free and the write, so no two callers free the same report.
        LockSection((CriticalSection*)((nint)thread + 52));
        ErrorReport* previous = GetErrorReportValue((ErrorHolder*)((nint)thread + 52));
        if (previous != null)
        {
            FreeErrorReport(previous, 1u);
        }
        SetErrorReportValue((ErrorHolder*)((nint)thread + 52), report);
        UnlockSection((CriticalSection*)((nint)thread + 52));
    }

    /// <summary>
    /// Flag bit 1 chooses whether the memory is deleted after the members are destroyed. With flags
    /// 0 only the members are torn down. The pointer is returned in both cases, so after a delete
    /// the returned value must not be dereferenced.
    /// </summary>
    internal static unsafe void* FreeErrorReport(ErrorReport* report, uint flags)
    {
        DestroyErrorReportMembers(report);
        if ((flags & 1u) != 0u)
        {
            delete(report);
        }
        void* result = report;
        return result;
    }

    /// <summary>
    /// Returns the stored report without taking ownership; SetErrorReport or ClearErrorReport may
    /// free it later, so the pointer is only good until one of them runs.
    /// </summary>
    internal static unsafe ErrorReport* GetErrorReport(ThreadSingle* thread)
    {
        ErrorReport* report = GetErrorReportValue((ErrorHolder*)((nint)thread + 52));
        return report;
    }

    /// <summary>
    /// True when a report is stored. The read locks only briefly, so the answer can change as soon
    /// as it returns.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasErrorReport(ThreadSingle* thread)
    {
        int flag;
        if (GetErrorReportValue((ErrorHolder*)((nint)thread + 52)) != null)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Follows the same order as SetErrorReport: the section at offset 52 is held while the old
    /// report is read, freed with delete, and replaced by null. Calling it when no report is stored
    /// only writes null again.
    /// </summary>
    internal static unsafe void ClearErrorReport(ThreadSingle* thread)
    {
        LockSection((CriticalSection*)((nint)thread + 52));
        ErrorReport* previous = GetErrorReportValue((ErrorHolder*)((nint)thread + 52));
        if (previous != null)
        {
            FreeErrorReport(previous, 1u);
        }
        SetErrorReportValue((ErrorHolder*)((nint)thread + 52), null);
        UnlockSection((CriticalSection*)((nint)thread + 52));
    }

    /// <summary>
    /// SetState receives the address of a local false value. This is the same step ShutdownWorker
    /// and ShutdownMessageItem rely on to clear the event at offset 16.
    /// </summary>
    internal static unsafe void ResetEvent(ThreadSingle* thread)
    {
        bool reset = false;
        SetState((EventFlag*)((nint)thread + 16), &reset);
    }

    /// <summary>
    /// Only the leading critical section is initialized here; the flag byte at offset 24 is left as
    /// it was.
    /// </summary>
    internal static unsafe EventFlag* InitEventFlag(EventFlag* flag)
    {
        InitializeSection((CriticalSection*)flag);
        return flag;
    }

    /// <summary>
    /// The flag byte at offset 24 is read while holding the section at offset 0. The copy is taken
    /// before unlocking, so the returned value is the one seen under the lock.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEventSet(EventFlag* flag)
    {
        LockSection((CriticalSection*)flag);
        bool result;
        bool isSet = *(byte*)((nint)flag + 24) != 0;
        UnlockSection((CriticalSection*)flag);
        result = isSet;
        return result;
    }

    /// <summary>
    /// Locks are taken in argument order and released in reverse. Both counts at offset 24 are
    /// therefore compared while neither can change.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameCount(CountedLock* countedLock, CountedLock* compare)
    {
        LockSection((CriticalSection*)countedLock);
        LockSection((CriticalSection*)compare);
        int flag;
        if (*(int*)((nint)countedLock + 24) == *(int*)((nint)compare + 24))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result;
        bool same = flag != 0;
        UnlockSection((CriticalSection*)compare);
        UnlockSection((CriticalSection*)countedLock);
        result = same;
        return result;
    }

    /// <summary>
    /// The section is held around the read-modify-write, so concurrent IncrementCount and
    /// DecrementCount calls are not lost. Nothing stops the count from going below zero.
    /// </summary>
    internal static unsafe void DecrementCount(CountedLock* countedLock, int amount)
    {
        LockSection((CriticalSection*)countedLock);
        *(int*)((nint)countedLock + 24) = *(int*)((nint)countedLock + 24) - amount;
        UnlockSection((CriticalSection*)countedLock);
    }

    /// <summary>
    /// Same locked read-modify-write as DecrementCount, with the amount added. A negative amount
    /// lowers the count.
    /// </summary>
    internal static unsafe void IncrementCount(CountedLock* countedLock, int amount)
    {
        LockSection((CriticalSection*)countedLock);
        *(int*)((nint)countedLock + 24) = *(int*)((nint)countedLock + 24) + amount;
        UnlockSection((CriticalSection*)countedLock);
    }

    /// <summary>
    /// The signed count is reinterpreted as unsigned after it is read under the lock, so a count of
    /// -1 would be returned as 4294967295.
    /// </summary>
    internal static unsafe uint GetCount(CountedLock* countedLock)
    {
        LockSection((CriticalSection*)countedLock);
        uint result;
        uint count = (uint)(*(int*)((nint)countedLock + 24));
        UnlockSection((CriticalSection*)countedLock);
        result = count;
        return result;
    }

    /// <summary>
    /// Initializes only the holder's leading critical section; the stored pointer at offset 24 is
    /// set by later calls to SetErrorReportValue.
    /// </summary>
    internal static unsafe ErrorHolder* InitErrorHolder(ErrorHolder* holder)
    {
        InitializeSection((CriticalSection*)holder);
        return holder;
    }

    /// <summary>
    /// Stores the pointer as a 32-bit value at offset 24. The previous value is overwritten, not
    /// freed; SetErrorReport frees it first.
    /// </summary>
    internal static unsafe void SetErrorReportValue(ErrorHolder* holder, ErrorReport* report)
    {
        LockSection((CriticalSection*)holder);
        *(int*)((nint)holder + 24) = (int)report;
        UnlockSection((CriticalSection*)holder);
    }

    /// <summary>
    /// SetErrorReport and ClearErrorReport already hold this same section when they call here, so
    /// it is entered again by the thread that holds it. Other callers get a single locked read.
    /// </summary>
    internal static unsafe ErrorReport* GetErrorReportValue(ErrorHolder* holder)
    {
        LockSection((CriticalSection*)holder);
        ErrorReport* result;
        ErrorReport* report = (ErrorReport*)(*(int*)((nint)holder + 24));
        UnlockSection((CriticalSection*)holder);
        result = report;
        return result;
    }

    /// <summary>
    /// Thin wrapper over the ANSI GetMessageA. It passes back that function's result: nonzero for a
    /// message, 0 for WM_QUIT, and -1 on error.
    /// </summary>
    internal static unsafe int GetMessage(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
    {
        int result = GetMessageA(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);
        return result;
    }

    /// <summary>
    /// The exit request is made before the wait, so the event at offset 80 can be signalled by the
    /// stopping thread. If the order is swapped, the wait can block with no request pending.
    /// </summary>
    internal static unsafe void ShutdownMessageWorker(ThreadSingleMessage* worker)
    {
        RequestThreadExit((ThreadSingle*)worker);
        WaitForEvent((ConcurrencyEvent*)((nint)worker + 80));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasPendingMessage(ThreadSingleMessage* worker)
    {
        int flag;
        // Returns true only when HasQueuedMessage reports a message and the thread's event is not set.
        if (HasQueuedMessage(worker) && IsEventUnset((ThreadSingle*)worker))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Frees the parts of the shared message-item base that this item starts with.
    /// </summary>
    internal static unsafe void DestroyTestItem(ThreadMessageItemTest* item)
    {
        ReleaseMessageItemParts((ThreadMessageItem*)item);
    }

    internal static unsafe void WaitForLastNatOperation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool block)
    {
        bool expected = true;
        // WaitForCommunication and ReleaseNatLastMessage run only when block is true.
        if (block == expected)
        {
            WaitForCommunication(GetNatCommunication());
            ReleaseNatLastMessage();
        }
    }

    /// <summary>
    /// Forwards to crt_strchr and returns its result unchanged.
    /// </summary>
    internal static unsafe sbyte* strchr(sbyte* _Str, int _Ch)
    {
        sbyte* found = crt_strchr(_Str, _Ch);
        return found;
    }

    /// <summary>
    /// Allocates length plus one byte for the terminator. For "abc", strlen gives 3, so 4
    /// zero-filled bytes are allocated and filled by strcpy_s. Both a null input and a failed
    /// calloc return null, so callers must check. The copy is heap memory the caller must free.
    /// </summary>
    internal static unsafe sbyte* WspiapiStrdup(sbyte* pszString)
    {
        sbyte* copy, result;
        if (pszString == null)
        {
            result = null;
        }
        else
        {
            uint size = strlen(pszString) + 1u;
            copy = (sbyte*)calloc(1u, size);
            if (copy == null)
            {
                result = null;
            }
            else
            {
                strcpy_s(copy, size, pszString);
                result = copy;
            }
        }
        return result;
    }

    internal static unsafe int WspiapiParseV4Address(sbyte* pszAddress, uint* pdwAddress)
    {
        int result;
        int dots = 0;
        uint address = 0u;
        for (sbyte* current = pszAddress; *current != 0; current = (sbyte*)((nint)current + 1))
        {
            if (*current == 46)
            {
                dots = dots + 1;
            }
        }
        if (dots != 3)
        {
            result = 0;
        }
        else
        {
            address = inet_addr(pszAddress);
            if (address == uint.MaxValue)
            {
                result = 0;
            }
            else
            {
                *(int*)pdwAddress = (int)address;
                result = 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Builds a single 32-byte addrinfo and its 16-byte sockaddr_in, both from calloc, so unset
    /// fields are zero. If the second allocation fails, the first is freed before returning null.
    /// The family is 2 (AF_INET). The port and address are stored as given, with no byte-order
    /// conversion. ai_addrlen is set to 16 and ai_addr to the new socket address. The canonical
    /// name and next pointer stay null.
    /// </summary>
    internal static unsafe addrinfo* WspiapiNewAddrInfo(int iSocketType, int iProtocol, ushort wPort, uint dwAddress)
    {
        addrinfo* info = (addrinfo*)calloc(1u, 32u);
        sockaddr_in* socketAddress;
        addrinfo* result;
        if (info == null)
        {
            result = null;
        }
        else
        {
            socketAddress = (sockaddr_in*)calloc(1u, 16u);
            if (socketAddress == null)
            {
                free(info);
                result = null;
            }
            else
            {
                *(short*)socketAddress = 2;
                *(ushort*)((nint)socketAddress + 2) = wPort;
                *(int*)((nint)socketAddress + 4) = (int)dwAddress;
                *(int*)((nint)info + 4) = 2;
                *(int*)((nint)info + 8) = iSocketType;
                *(int*)((nint)info + 12) = iProtocol;
                *(int*)((nint)info + 16) = 16;
                *(int*)((nint)info + 24) = (int)socketAddress;
                result = info;
            }
        }
        return result;
    }

    /// <summary>
    /// For each node, the canonical-name pointer at offset 20 and the address pointer at offset 24
    /// are freed when nonzero. The next pointer at offset 28 is read into ptHead before the node is
    /// freed, because it cannot be read from freed memory. A null head does nothing.
    /// </summary>
    internal static unsafe void WspiapiLegacyFreeAddrInfo(addrinfo* ptHead)
    {
        addrinfo* current = ptHead;
        while (current != null)
        {
            if (*(int*)((nint)current + 20) != 0)
            {
                free((void*)(*(int*)((nint)current + 20)));
            }
            if (*(int*)((nint)current + 24) != 0)
            {
                free((void*)(*(int*)((nint)current + 24)));
            }
            ptHead = (addrinfo*)(*(int*)((nint)current + 28));
            free(current);
            current = ptHead;
        }
    }

    /// <summary>
    /// Returns 0 when completionQueue is null, so callers can ask before InitializeRuntime or after
    /// ShutdownRuntime.
    /// </summary>
    internal static unsafe uint GetWorkerThreadCount()
    {
        bool expected = true;
        uint depth;
        if (HasQueue() == expected)
        {
            depth = GetWorkQueueThreadCount(completionQueue);
        }
        else
        {
            depth = 0u;
        }
        return depth;
    }

    /// <summary>
    /// Same value as GetWorkerThreadCount, under another name.
    /// </summary>
    internal static uint ReadWorkerThreadCount()
    {
        uint depth = GetWorkerThreadCount();
        return depth;
    }

    /// <summary>
    /// Adds one to the worker count: with 3 workers it returns 4, and with no queue it returns 1.
    /// </summary>
    internal static uint GetWorkerThreadCountPlusOne()
    {
        uint slot = GetWorkerThreadCount() + 1u;
        return slot;
    }

    /// <summary>
    /// Returns the static hostName pointer without copying it; callers must not free it.
    /// </summary>
    internal static unsafe sbyte* GetHostNameString()
    {
        sbyte* handle = hostName;
        return handle;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasQueue()
    {
        int flag;
        if (completionQueue != null)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Posts straight to completionQueue with no null check, so callers should first confirm
    /// HasQueue.
    /// </summary>
    internal static unsafe void PostQueueItem(void* @object, CompletionKey* key)
    {
        PostWorkQueueItem(completionQueue, @object, key);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsStarted()
    {
        bool started = runtimeStarted;
        return started;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsHostReady()
    {
        bool stopping = hostReady;
        return stopping;
    }

    /// <summary>
    /// The group is freed with flag 1, so it is both destroyed and deleted. The static pointer is
    /// cleared even when it was already null.
    /// </summary>
    internal static unsafe void ReleaseInstanceGroup()
    {
        NetInstanceGroup* group = instanceGroup;
        if (group != null)
        {
            FreeInstanceGroup(group, 1u);
        }
        instanceGroup = null;
    }

    /// <summary>
    /// Flag bit 1 chooses whether the memory is deleted after DestroyInstanceGroup runs. The
    /// pointer is returned in either case.
    /// </summary>
    internal static unsafe void* FreeInstanceGroup(NetInstanceGroup* group, uint flags)
    {
        DestroyInstanceGroup(group);
        if ((flags & 1u) != 0u)
        {
            delete(group);
        }
        void* result = group;
        return result;
    }

    /// <summary>
    /// The instance group begins with a container queue, so destroying that queue tears down the
    /// group's contents.
    /// </summary>
    internal static unsafe void DestroyInstanceGroup(NetInstanceGroup* group)
    {
        DestroyContainerQueue((ContainerQueue*)group);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasInstanceGroup()
    {
        int flag;
        if (instanceGroup != null)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// The runtime is marked started first, then host info is set up, then the completion queue is
    /// started with numThreads and the instance group is created with numInstances. IsReady returns
    /// true only when all four of these states are present.
    /// </summary>
    internal static void InitializeRuntime(uint numThreads, uint numInstances)
    {
        MarkRuntimeStarted();
        InitializeHostInfo();
        StartCompletionQueue(numThreads);
        CreateInstanceGroup(numInstances);
    }

    internal static void ShutdownRuntime()
    {
        // MarkRuntimeStopped runs before the instance group is released. The group pointer is then set to null,
        // so a second shutdown finds no group and does not free it twice.
        MarkRuntimeStopped();
        ReleaseInstanceGroup();
        StopCompletionQueue();
        ReleaseHostInfo();
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsReady()
    {
        int flag;
        if (IsStarted() && HasInstanceGroup() && IsHostReady() && HasQueue())
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Returns 0 when there is no group, otherwise the count GetGroupInstanceCount reports for the
    /// static group.
    /// </summary>
    internal static unsafe uint GetRuntimeInstanceCount()
    {
        uint count;
        if (!HasInstanceGroup())
        {
            count = 0u;
        }
        else
        {
            count = GetGroupInstanceCount(instanceGroup);
        }
        return count;
    }

    /// <summary>
    /// Same layout as WorkQueue: the section at offset 4 and the vector at offset 28.
    /// </summary>
    internal static unsafe void DrainAddressQueue(AddressQueue* queue)
    {
        LockSection((CriticalSection*)((nint)queue + 4));
        // The lock is held while entries are removed from the front until none remain. Each call
        // to RemoveQueuedAddress must remove one entry, or this loop never ends.
        while (GetAddressCount((NativeStandard.AddressVector*)((nint)queue + 28)) > 0u)
        {
            RemoveQueuedAddress(queue, 0u);
        }
        UnlockSection((CriticalSection*)((nint)queue + 4));
    }

    /// <summary>
    /// Reads the address vector's count under the queue's section, so a concurrent drain or insert
    /// is never seen half-done.
    /// </summary>
    internal static unsafe uint GetAddressQueueCount(AddressQueue* queue)
    {
        uint count;
        LockSection((CriticalSection*)((nint)queue + 4));
        count = GetAddressCount((NativeStandard.AddressVector*)((nint)queue + 28));
        UnlockSection((CriticalSection*)((nint)queue + 4));
        uint result = count;
        return result;
    }

    /// <summary>
    /// The lock is held while containers are removed from the front until none remain. Each call to
    /// RemoveContainerAt must remove one entry, or the loop never ends.
    /// </summary>
    internal static unsafe void ReleaseInstanceList(ContainerQueue* queue)
    {
        LockSection((CriticalSection*)((nint)queue + 4));
        while (GetContainerCount((NativeStandard.InstanceContainerVector*)((nint)queue + 28)) > 0u)
        {
            RemoveContainerAt(queue, 0u);
        }
        UnlockSection((CriticalSection*)((nint)queue + 4));
    }

    /// <summary>
    /// Reads the container vector's count under the section at offset 4.
    /// </summary>
    internal static unsafe uint GetInstanceCount(ContainerQueue* queue)
    {
        uint count;
        LockSection((CriticalSection*)((nint)queue + 4));
        count = GetContainerCount((NativeStandard.InstanceContainerVector*)((nint)queue + 28));
        UnlockSection((CriticalSection*)((nint)queue + 4));
        uint result = count;
        return result;
    }

    /// <summary>
    /// Zeroes the byte at offset 44; IsNotDisposed then returns true.
    /// </summary>
    internal static unsafe void ClearDisposedFlag(AddressQueue* queue)
    {
        *(sbyte*)((nint)queue + 44) = 0;
    }

    /// <summary>
    /// Count is (last - first) / 4. With first=0x2000 and last=0x2010 there are 4 addresses. An
    /// unallocated vector has both pointers 0 and gives 0.
    /// </summary>
    internal static unsafe uint GetAddressCount(NativeStandard.AddressVector* vector)
    {
        uint count = (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
        return count;
    }

    /// <summary>
    /// No bounds check is made, so callers must pass a position below the count. Position 2 gives
    /// first+8.
    /// </summary>
    internal static unsafe NetAddress** GetAddressAt(NativeStandard.AddressVector* vector, uint position)
    {
        NetAddress** slot = (NetAddress**)(*(int*)vector + (int)(position * 4u));
        return slot;
    }

    /// <summary>
    /// If value points into this vector's own buffer, ReserveAddresses may reallocate and move it.
    /// Its index is therefore saved first and the source is re-read from the new buffer at
    /// first+index*4. For example, value at first+8 gives index 2, which stays valid after growth.
    /// In both branches the new element is built at last, and last is then advanced by one 4-byte
    /// slot.
    /// </summary>
    internal static unsafe void AddAddress(NativeStandard.AddressVector* vector, NetAddress** value)
    {
        if (IsAddressInRange(vector, AddressOfNetAddress(value)))
        {
            uint index = (uint)(int)((nint)AddressOfNetAddress(value) - *(int*)vector >> 2);
            if (*(int*)((nint)vector + 4) == *(int*)((nint)vector + 8))
            {
                ReserveAddresses(vector, 1u);
            }
            NoOpAddresses(vector, (NetAddress**)(*(int*)((nint)vector + 4)), (NetAddress**)(*(int*)((nint)vector + 4)));
            ConstructAddressPointerAt((NativeStandard.AddressAllocator*)((nint)vector + 12), (NetAddress**)(*(int*)((nint)vector + 4)), (NetAddress**)(*(int*)vector + (int)(index * 4u)));
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
        else
        {
            if (*(int*)((nint)vector + 4) == *(int*)((nint)vector + 8))
            {
                ReserveAddresses(vector, 1u);
            }
            NoOpAddresses(vector, (NetAddress**)(*(int*)((nint)vector + 4)), (NetAddress**)(*(int*)((nint)vector + 4)));
            ConstructAddressPointer((NativeStandard.AddressAllocator*)((nint)vector + 12), (NetAddress**)(*(int*)((nint)vector + 4)), value);
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
    }

    /// <summary>
    /// Same arithmetic as GetAddressCount: the byte span from first to last divided by 4.
    /// </summary>
    internal static unsafe uint GetContainerCount(NativeStandard.InstanceContainerVector* vector)
    {
        uint count = (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
        return count;
    }

    /// <summary>
    /// No bounds check is made; the slot is first + position*4, so position 0 is the first element.
    /// </summary>
    internal static unsafe NetInstanceContainer** GetContainerAt(NativeStandard.InstanceContainerVector* vector, uint position)
    {
        NetInstanceContainer** slot = (NetInstanceContainer**)(*(int*)vector + (int)(position * 4u));
        return slot;
    }

    /// <summary>
    /// Same aliasing guard as AddAddress: the index is taken before ReserveContainers can move the
    /// buffer, and the source is re-read from the new buffer.
    /// </summary>
    internal static unsafe void AddContainer(NativeStandard.InstanceContainerVector* vector, NetInstanceContainer** value)
    {
        if (IsContainerInRange(vector, AddressOfContainer(value)))
        {
            uint index = (uint)(int)((nint)AddressOfContainer(value) - *(int*)vector >> 2);
            if (*(int*)((nint)vector + 4) == *(int*)((nint)vector + 8))
            {
                ReserveContainers(vector, 1u);
            }
            NoOpContainers(vector, (NetInstanceContainer**)(*(int*)((nint)vector + 4)), (NetInstanceContainer**)(*(int*)((nint)vector + 4)));
            ConstructContainerPointerAt((NativeStandard.InstanceContainerAllocator*)((nint)vector + 12), (NetInstanceContainer**)(*(int*)((nint)vector + 4)), (NetInstanceContainer**)(*(int*)vector + (int)(index * 4u)));
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
        else
        {
            if (*(int*)((nint)vector + 4) == *(int*)((nint)vector + 8))
            {
                ReserveContainers(vector, 1u);
            }
            NoOpContainers(vector, (NetInstanceContainer**)(*(int*)((nint)vector + 4)), (NetInstanceContainer**)(*(int*)((nint)vector + 4)));
            ConstructContainerPointer((NativeStandard.InstanceContainerAllocator*)((nint)vector + 12), (NetInstanceContainer**)(*(int*)((nint)vector + 4)), value);
            *(int*)((nint)vector + 4) = *(int*)((nint)vector + 4) + 4;
        }
    }

    /// <summary>
    /// Reads the byte at offset 44 without a lock and returns true when it is zero, the state
    /// ClearDisposedFlag leaves.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotDisposed(AddressQueue* queue)
    {
        int flag;
        if (*(byte*)((nint)queue + 44) == 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Binds the mutable iterator to the first address slot and registers it with the vector
    /// through BindAddressIterator.
    /// </summary>
    internal static unsafe NativeStandard.AddressIterator* CreateAddressIterator(NativeStandard.AddressVector* vector, NativeStandard.AddressIterator* iterator)
    {
        BindAddressIterator(iterator, (NetAddress**)(*(int*)vector), (NativeStandard._Container_base0*)vector);
        NativeStandard.AddressIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// The const form, bound to the same first slot through BindAddressCursor.
    /// </summary>
    internal static unsafe NativeStandard.AddressConstIterator* CreateAddressIterator(NativeStandard.AddressVector* vector, NativeStandard.AddressConstIterator* iterator)
    {
        BindAddressCursor(iterator, (NetAddress**)(*(int*)vector), (NativeStandard._Container_base0*)vector);
        NativeStandard.AddressConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Binds to the last pointer, one past the final address. Begin and end are equal when the
    /// vector is empty.
    /// </summary>
    internal static unsafe NativeStandard.AddressIterator* CreateAddressEndIterator(NativeStandard.AddressVector* vector, NativeStandard.AddressIterator* iterator)
    {
        BindAddressIterator(iterator, (NetAddress**)(*(int*)((nint)vector + 4)), (NativeStandard._Container_base0*)vector);
        NativeStandard.AddressIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// The const end iterator, at the same one-past-last position.
    /// </summary>
    internal static unsafe NativeStandard.AddressConstIterator* CreateAddressEndIterator(NativeStandard.AddressVector* vector, NativeStandard.AddressConstIterator* iterator)
    {
        BindAddressCursor(iterator, (NetAddress**)(*(int*)((nint)vector + 4)), (NativeStandard._Container_base0*)vector);
        NativeStandard.AddressConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Same computation as GetAddressAt; the caller must keep the position within the count.
    /// </summary>
    internal static unsafe NetAddress** GetAddressSlot(NativeStandard.AddressVector* vector, uint position)
    {
        NetAddress** slot = (NetAddress**)(*(int*)vector + (int)(position * 4u));
        return slot;
    }

    /// <summary>
    /// True when first &lt;= pointer &lt; last, that is, when the pointer lies on a live element.
    /// Slots past last, in unused capacity, count as outside. An empty vector has first equal to
    /// last, so it never matches.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAddressInRange(NativeStandard.AddressVector* vector, NetAddress** pointer)
    {
        int flag;
        if (!((nuint)(nint)pointer >= (uint)(*(int*)((nint)vector + 4))) && !((uint)(*(int*)vector) > (nuint)(nint)pointer))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// With max 1073741823, size 10 and count 1, the check is 1073741822 &lt; 10, which is false,
    /// so size becomes 11. The vector is reallocated only when 11 exceeds the current capacity.
    /// </summary>
    internal static unsafe void ReserveAddresses(NativeStandard.AddressVector* vector, uint count)
    {
        uint size = GetAddressCount(vector);
        // Written as max minus count so that size plus count can never overflow uint. When the
        // request would pass the maximum, ThrowAddressVectorLength is called instead of growing.
        if (GetAddressMaxSize(vector) - count < size)
        {
            ThrowAddressVectorLength(vector);
        }
        else
        {
            size = size + count;
            if (size > GetAddressCapacity(vector))
            {
                ReallocateAddressVector(vector, GrowAddressCapacity(vector, size));
            }
        }
    }

    /// <summary>
    /// Same sequence as ReleaseBuffer: orphan iterators, destroy the elements, free the buffer by
    /// capacity, then zero the three pointers so a repeated call frees nothing.
    /// </summary>
    internal static unsafe void ClearAddresses(NativeStandard.AddressVector* vector)
    {
        if (*(int*)vector != 0)
        {
            OrphanAllIterators((NativeStandard._Container_base0*)vector);
            DestroyAddressRange(vector, (NetAddress**)(*(int*)vector), (NetAddress**)(*(int*)((nint)vector + 4)));
            FreeAddressBuffer((NativeStandard.AddressAllocator*)((nint)vector + 12), (NetAddress**)(*(int*)vector), (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static unsafe void NoOpAddresses(NativeStandard.AddressVector* vector, NetAddress** first, NetAddress** last)
    {
    }

    /// <summary>
    /// Zeroes first, last and end so the holder starts empty with capacity 0.
    /// </summary>
    internal static unsafe NativeStandard.AddressVectorBase* InitAddressHolder(NativeStandard.AddressVectorBase* vector, NativeStandard.AddressAllocator* allocator)
    {
        AssignAddressAllocator((NativeStandard.AddressAllocator*)((nint)vector + 12), allocator);
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }

    internal static unsafe void DisposeAddressHolder(NativeStandard.AddressVectorBase* vector)
    {
    }

    /// <summary>
    /// Returns the allocator it is given.
    /// </summary>
    internal static unsafe NativeStandard.AddressAllocator* GetAddressAllocator(NativeStandard.AddressAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the target unchanged and never reads other.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeStandard.AddressAllocator* AssignAddressAllocator(NativeStandard.AddressAllocator* allocator, NativeStandard.AddressAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Returns true when the byte at offset 44 is zero; the read is not locked.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDisabled(ContainerQueue* queue)
    {
        int flag;
        if (*(byte*)((nint)queue + 44) == 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Binds the mutable container iterator to the first slot and registers it with the vector.
    /// </summary>
    internal static unsafe NativeStandard.InstanceContainerIterator* CreateContainerIterator(NativeStandard.InstanceContainerVector* vector, NativeStandard.InstanceContainerIterator* iterator)
    {
        BindContainerIterator(iterator, (NetInstanceContainer**)(*(int*)vector), (NativeStandard._Container_base0*)vector);
        NativeStandard.InstanceContainerIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Const form of the begin iterator for the container vector.
    /// </summary>
    internal static unsafe NativeStandard.InstanceContainerConstIterator* CreateContainerIterator(NativeStandard.InstanceContainerVector* vector, NativeStandard.InstanceContainerConstIterator* iterator)
    {
        BindContainerCursor(iterator, (NetInstanceContainer**)(*(int*)vector), (NativeStandard._Container_base0*)vector);
        NativeStandard.InstanceContainerConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Binds to the last pointer, one past the final container.
    /// </summary>
    internal static unsafe NativeStandard.InstanceContainerConstIterator* CreateContainerEndIterator(NativeStandard.InstanceContainerVector* vector, NativeStandard.InstanceContainerConstIterator* iterator)
    {
        BindContainerCursor(iterator, (NetInstanceContainer**)(*(int*)((nint)vector + 4)), (NativeStandard._Container_base0*)vector);
        NativeStandard.InstanceContainerConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Same half-open test as IsAddressInRange: first &lt;= pointer &lt; last.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsContainerInRange(NativeStandard.InstanceContainerVector* vector, NetInstanceContainer** pointer)
    {
        int flag;
        if (!((nuint)(nint)pointer >= (uint)(*(int*)((nint)vector + 4))) && !((uint)(*(int*)vector) > (nuint)(nint)pointer))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// The subtraction on the left keeps size + count within uint. Growth goes through
    /// GrowContainerCapacity, which may return more than needed.
    /// </summary>
    internal static unsafe void ReserveContainers(NativeStandard.InstanceContainerVector* vector, uint count)
    {
        uint size = GetContainerCount(vector);
        // Written as max minus count so that size plus count can never overflow uint. When the
        // request would pass the maximum, ThrowContainerVectorLength is called instead of growing.
        if (GetContainerMaxSize(vector) - count < size)
        {
            ThrowContainerVectorLength(vector);
        }
        else
        {
            size = size + count;
            if (size > GetContainerCapacity(vector))
            {
                ReallocateContainerVector(vector, GrowContainerCapacity(vector, size));
            }
        }
    }

    /// <summary>
    /// Orphans iterators, destroys the elements, frees the buffer by its capacity, then zeroes the
    /// pointers so a second call skips the free.
    /// </summary>
    internal static unsafe void ClearContainers(NativeStandard.InstanceContainerVector* vector)
    {
        if (*(int*)vector != 0)
        {
            OrphanAllIterators((NativeStandard._Container_base0*)vector);
            DestroyContainerRange(vector, (NetInstanceContainer**)(*(int*)vector), (NetInstanceContainer**)(*(int*)((nint)vector + 4)));
            FreeContainerBuffer((NativeStandard.InstanceContainerAllocator*)((nint)vector + 12), (NetInstanceContainer**)(*(int*)vector), (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2));
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }

    internal static unsafe void NoOpContainers(NativeStandard.InstanceContainerVector* vector, NetInstanceContainer** first, NetInstanceContainer** last)
    {
    }

    internal static unsafe void DisposeContainerHolder(NativeStandard.InstanceContainerVectorBase* vector)
    {
    }

    /// <summary>
    /// Returns the raw slot address held in the iterator's first word.
    /// </summary>
    internal static unsafe NetAddress** GetAddressBase(NativeStandard.AddressConstIterator* iterator)
    {
        NetAddress** position = (NetAddress**)(*(int*)iterator);
        return position;
    }

    /// <summary>
    /// Returns the raw container slot address held in the iterator's first word.
    /// </summary>
    internal static unsafe NetInstanceContainer** GetContainerBase(NativeStandard.InstanceContainerConstIterator* iterator)
    {
        NetInstanceContainer** position = (NetInstanceContainer**)(*(int*)iterator);
        return position;
    }

    /// <summary>
    /// Releases the address's lock before the optional delete chosen by flag bit 1. The pointer is
    /// returned either way.
    /// </summary>
    internal static unsafe void* DestroyAddress(NetAddress* address, uint flags)
    {
        ReleaseAddressLock(address);
        if ((flags & 1u) != 0u)
        {
            delete(address);
        }
        void* result = address;
        return result;
    }

    /// <summary>
    /// Deactivates the container's slot first, then deletes the container when flag bit 1 is set.
    /// </summary>
    internal static unsafe void* DestroyContainer(NetInstanceContainer* container, uint flags)
    {
        DeactivateSlot(container);
        if ((flags & 1u) != 0u)
        {
            delete(container);
        }
        void* result = container;
        return result;
    }

    /// <summary>
    /// Capacity is (end - first) / 4: the slots allocated, used or not.
    /// </summary>
    internal static unsafe uint GetAddressCapacity(NativeStandard.AddressVector* vector)
    {
        uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
        return capacity;
    }

    /// <summary>
    /// Delegates to the allocator's limit, which GetMaxAddressCount fixes at 1073741823.
    /// </summary>
    internal static unsafe uint GetAddressMaxSize(NativeStandard.AddressVector* vector)
    {
        uint maxSize = GetMaxAddressCount((NativeStandard.AddressAllocator*)((nint)vector + 12));
        return maxSize;
    }

    /// <summary>
    /// Passes the live range [first, last) to DestroyAddressPointers with the vector's allocator at
    /// offset 12.
    /// </summary>
    internal static unsafe void DestroyAddressRange(NativeStandard.AddressVector* vector, NetAddress** _First, NetAddress** _Last)
    {
        DestroyAddressPointers(_First, _Last, (NativeStandard.AddressAllocator*)((nint)vector + 12));
    }

    /// <summary>
    /// Grows by half again: capacity 4 gives 6, and capacity 1 gives 1 (1/2 is 0). If 1.5x would
    /// pass the maximum, grown becomes 0. The result is then raised to count, so it is never below
    /// what was asked: capacity 1 with count 2 returns 2, and capacity 0 with count 1 returns 1.
    /// </summary>
    internal static unsafe uint GrowAddressCapacity(NativeStandard.AddressVector* vector, uint count)
    {
        uint capacity = GetAddressCapacity(vector);
        int grown;
        if (GetAddressMaxSize(vector) - capacity / 2u < capacity)
        {
            grown = 0;
        }
        else
        {
            grown = (int)(capacity + capacity / 2u);
        }
        capacity = (uint)grown;
        if (capacity < count)
        {
            capacity = count;
        }
        uint result = capacity;
        return result;
    }

    /// <summary>
    /// Frees the buffer with delete; the allocator and count are not used.
    /// </summary>
    internal static unsafe void FreeAddressBuffer(NativeStandard.AddressAllocator* allocator, NetAddress** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// The number of slots between first and the end of capacity, each 4 bytes.
    /// </summary>
    internal static unsafe uint GetContainerCapacity(NativeStandard.InstanceContainerVector* vector)
    {
        uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
        return capacity;
    }

    /// <summary>
    /// Returns the allocator's fixed limit from GetMaxContainerCount.
    /// </summary>
    internal static unsafe uint GetContainerMaxSize(NativeStandard.InstanceContainerVector* vector)
    {
        uint maxSize = GetMaxContainerCount((NativeStandard.InstanceContainerAllocator*)((nint)vector + 12));
        return maxSize;
    }

    /// <summary>
    /// Destroys each pointer in the half-open range [first, last) through the vector's allocator.
    /// </summary>
    internal static unsafe void DestroyContainerRange(NativeStandard.InstanceContainerVector* vector, NetInstanceContainer** _First, NetInstanceContainer** _Last)
    {
        DestroyContainerPointers(_First, _Last, (NativeStandard.InstanceContainerAllocator*)((nint)vector + 12));
    }

    /// <summary>
    /// Same 1.5x rule as GrowAddressCapacity: capacity 8 gives 12, then the result is raised to
    /// count if still short.
    /// </summary>
    internal static unsafe uint GrowContainerCapacity(NativeStandard.InstanceContainerVector* vector, uint count)
    {
        uint capacity = GetContainerCapacity(vector);
        int grown;
        if (GetContainerMaxSize(vector) - capacity / 2u < capacity)
        {
            grown = 0;
        }
        else
        {
            grown = (int)(capacity + capacity / 2u);
        }
        capacity = (uint)grown;
        if (capacity < count)
        {
            capacity = count;
        }
        uint result = capacity;
        return result;
    }

    /// <summary>
    /// Frees the buffer with delete; count and allocator are not read.
    /// </summary>
    internal static unsafe void FreeContainerBuffer(NativeStandard.InstanceContainerAllocator* allocator, NetInstanceContainer** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Stores the position and links the iterator to its container through the const form.
    /// </summary>
    internal static unsafe NativeStandard.AddressIterator* BindAddressIterator(NativeStandard.AddressIterator* iterator, NetAddress** position, NativeStandard._Container_base0* container)
    {
        BindAddressCursor((NativeStandard.AddressConstIterator*)iterator, position, container);
        return iterator;
    }

    /// <summary>
    /// Moves the address iterator by offset elements of 4 bytes and returns it.
    /// </summary>
    internal static unsafe NativeStandard.AddressIterator* OffsetAddressIterator(NativeStandard.AddressIterator* iterator, int offset)
    {
        AdvanceAddressCursor((NativeStandard.AddressConstIterator*)iterator, offset);
        NativeStandard.AddressIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Writes the slot address into the iterator's first word and registers the iterator with the
    /// container, so OrphanAllIterators can later detach it.
    /// </summary>
    internal static unsafe NativeStandard.AddressConstIterator* BindAddressCursor(NativeStandard.AddressConstIterator* iterator, NetAddress** position, NativeStandard._Container_base0* container)
    {
        *(int*)iterator = (int)position;
        AdoptContainer((NativeStandard._Iterator_base0*)iterator, container);
        return iterator;
    }

    /// <summary>
    /// Negates the offset, so retreating by 1 subtracts 4 bytes.
    /// </summary>
    internal static unsafe NativeStandard.AddressConstIterator* RetreatAddressCursor(NativeStandard.AddressConstIterator* iterator, int offset)
    {
        NativeStandard.AddressConstIterator* result = AdvanceAddressCursor(iterator, -offset);
        return result;
    }

    /// <summary>
    /// Returns the negation of AreAddressCursorsEqual, so two iterators at the same slot compare as
    /// not unequal.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAddressCursor(NativeStandard.AddressConstIterator* iterator, NativeStandard.AddressConstIterator* _Right)
    {
        int flag;
        if (!AreAddressCursorsEqual(iterator, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Stores the position and links the container iterator through its const form.
    /// </summary>
    internal static unsafe NativeStandard.InstanceContainerIterator* BindContainerIterator(NativeStandard.InstanceContainerIterator* iterator, NetInstanceContainer** position, NativeStandard._Container_base0* container)
    {
        BindContainerCursor((NativeStandard.InstanceContainerConstIterator*)iterator, position, container);
        return iterator;
    }

    /// <summary>
    /// Advances the container iterator by offset 4-byte slots and returns it for chaining.
    /// </summary>
    internal static unsafe NativeStandard.InstanceContainerIterator* OffsetContainerIterator(NativeStandard.InstanceContainerIterator* iterator, int offset)
    {
        AdvanceContainerCursor((NativeStandard.InstanceContainerConstIterator*)iterator, offset);
        NativeStandard.InstanceContainerIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Stores the slot address in the first word, then registers the iterator with the container.
    /// </summary>
    internal static unsafe NativeStandard.InstanceContainerConstIterator* BindContainerCursor(NativeStandard.InstanceContainerConstIterator* iterator, NetInstanceContainer** position, NativeStandard._Container_base0* container)
    {
        *(int*)iterator = (int)position;
        AdoptContainer((NativeStandard._Iterator_base0*)iterator, container);
        return iterator;
    }

    /// <summary>
    /// Negates the offset and advances, moving back by offset*4 bytes.
    /// </summary>
    internal static unsafe NativeStandard.InstanceContainerConstIterator* RetreatContainerCursor(NativeStandard.InstanceContainerConstIterator* iterator, int offset)
    {
        NativeStandard.InstanceContainerConstIterator* result = AdvanceContainerCursor(iterator, -offset);
        return result;
    }

    /// <summary>
    /// Ignores the allocator and asks AllocateAddressPointerBlock for count slots, passing null as
    /// its second argument.
    /// </summary>
    internal static unsafe NetAddress** AllocateAddresses(NativeStandard.AddressAllocator* allocator, uint count)
    {
        NetAddress** buffer = AllocateAddressPointerBlock(count, null);
        return buffer;
    }

    /// <summary>
    /// The limit is the largest count whose byte size still fits in uint: 1073741823 * 4 =
    /// 4294967292. Since the limit is a nonzero constant, the first branch is the one taken.
    /// </summary>
    internal static unsafe uint GetMaxAddressCount(NativeStandard.AddressAllocator* allocator)
    {
        uint limit = 1073741823u;
        uint chosen;
        if (0u < limit)
        {
            chosen = limit;
        }
        else
        {
            chosen = 1u;
        }
        uint result = chosen;
        return result;
    }

    /// <summary>
    /// Ignores the allocator and requests count container slots from AllocateContainerPointerBlock.
    /// </summary>
    internal static unsafe NetInstanceContainer** AllocateContainers(NativeStandard.InstanceContainerAllocator* allocator, uint count)
    {
        NetInstanceContainer** buffer = AllocateContainerPointerBlock(count, null);
        return buffer;
    }

    /// <summary>
    /// Same fixed limit as GetMaxAddressCount, so that count * 4 bytes fits in uint.
    /// </summary>
    internal static unsafe uint GetMaxContainerCount(NativeStandard.InstanceContainerAllocator* allocator)
    {
        uint limit = 1073741823u;
        uint chosen;
        if (0u < limit)
        {
            chosen = limit;
        }
        else
        {
            chosen = 1u;
        }
        uint result = chosen;
        return result;
    }

    /// <summary>
    /// The offset is scaled by the 4-byte slot size; an offset of -2 moves the stored address back
    /// 8 bytes. The result is not checked against the vector's bounds.
    /// </summary>
    internal static unsafe NativeStandard.AddressConstIterator* AdvanceAddressCursor(NativeStandard.AddressConstIterator* iterator, int offset)
    {
        *(int*)iterator = *(int*)iterator + offset * 4;
        NativeStandard.AddressConstIterator* result = iterator;
        return result;
    }
}
