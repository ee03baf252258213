/*
 * Provides pointer-level helpers for native containers, a block cipher and thread objects. It has
 * copy, move and fill routines for arrays of SoundInstanceInput and SoundInstanceOutput pointers.
 * It runs a 16-byte block cipher in AES round structure in place over a buffer described by a
 * ThreadMessageItemEncrypt, with the cipher state held inside that item between round helpers. It
 * manages the slot that a keep-last thread uses for its newest message, and it counts, drains and
 * resizes pending vectors under a lock. Every container here keeps its begin pointer at offset 0,
 * one-past-last at 4, end of storage at 8 and its allocator at 12, so sizes and capacities are
 * pointer differences; EventFlag, ErrorHolder and Timer begin with a critical section, while
 * pending queues, buffers and DxElement keep theirs at offset 4.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Writes _Count copies of the pointer held in *_Pval, starting at _First, by passing a scalar
    /// tag and a null pointer down to UninitializedFillInputs, which forwards to FillInputsCount.
    /// </summary>
    internal static unsafe void AssignInputs(SoundInstanceInput** _First, uint _Count, SoundInstanceInput** _Pval, NativeStandard.InputAllocator* _Al)
    {
        NativeStandard._Scalar_ptr_iterator_tag tag = GetInputIteratorTag(_First, _First);
        UninitializedFillInputs(_First, _Count, _Pval, _Al, NullInputPointer(_First), tag);
    }

    /// <summary>
    /// Returns a fresh scalar-pointer tag that callers pass along, so the memmove and loop
    /// overloads below are the ones chosen.
    /// </summary>
    internal static unsafe NativeStandard._Scalar_ptr_iterator_tag GetOutputIteratorTag(SoundInstanceOutput** first, SoundInstanceOutput** second)
    {
        return new NativeStandard._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Dest and returns one past the last slot written;
    /// memmove makes overlapping source and destination correct. Example: with three pointers,
    /// three slots are filled and _Dest + 3 is returned.
    /// </summary>
    internal static unsafe SoundInstanceOutput** MoveOutputsForward(SoundInstanceOutput** _First, SoundInstanceOutput** _Last, SoundInstanceOutput** _Dest, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        // This is an element count; the byte length is count times the pointer size, worked out on
        // the next line.
        int count = (int)(_Last - _First);
        memmove(_Dest, _First, (uint)(count * sizeof(SoundInstanceOutput*)));
        return _Dest + count;
    }

    /// <summary>
    /// Copies [_First, _Last) into _Dest through UninitializedCopyOutputs and returns one past the
    /// last pointer written.
    /// </summary>
    internal static unsafe SoundInstanceOutput** CopyOutputs(SoundInstanceOutput** _First, SoundInstanceOutput** _Last, SoundInstanceOutput** _Dest, NativeStandard.OutputAllocator* _Al)
    {
        NativeStandard._Scalar_ptr_iterator_tag tag = GetOutputIteratorTag(_First, _Dest);
        return UninitializedCopyOutputs(_First, _Last, _Dest, _Al, NullOutputPointer(_First), tag);
    }

    internal static unsafe SoundInstanceOutput** ToOutputPointer(SoundInstanceOutput** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores the same pointer value *_Val into every slot of [_First, _Last); an empty range
    /// (_First == _Last) writes nothing.
    /// </summary>
    internal static unsafe void FillOutputs(SoundInstanceOutput** _First, SoundInstanceOutput** _Last, SoundInstanceOutput** _Val)
    {
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// _Dest marks the end of the destination, and the copied range is placed so that it finishes
    /// there; the new start is returned. Example: with count 2 and _Dest = p + 5, start becomes p +
    /// 3, and slots p[3] and p[4] receive the two pointers.
    /// </summary>
    internal static unsafe SoundInstanceOutput** MoveOutputsBackward(SoundInstanceOutput** _First, SoundInstanceOutput** _Last, SoundInstanceOutput** _Dest, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        int count = (int)(_Last - _First);
        SoundInstanceOutput** start = _Dest - count;
        memmove(start, _First, (uint)(count * sizeof(SoundInstanceOutput*)));
        return start;
    }

    internal static unsafe NativeStandard._Scalar_ptr_iterator_tag GetInputIteratorTag(SoundInstanceInput** first, SoundInstanceInput** second)
    {
        return new NativeStandard._Scalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Works like MoveOutputsForward, for input pointers: memmove handles overlap, and the result
    /// is _Dest plus the element count.
    /// </summary>
    internal static unsafe SoundInstanceInput** MoveInputsForward(SoundInstanceInput** _First, SoundInstanceInput** _Last, SoundInstanceInput** _Dest, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        int count = (int)(_Last - _First);
        memmove(_Dest, _First, (uint)(count * sizeof(SoundInstanceInput*)));
        return _Dest + count;
    }

    /// <summary>
    /// Copies input pointers from [_First, _Last) to _Dest through UninitializedCopyInputs and
    /// returns the new end.
    /// </summary>
    internal static unsafe SoundInstanceInput** CopyInputs(SoundInstanceInput** _First, SoundInstanceInput** _Last, SoundInstanceInput** _Dest, NativeStandard.InputAllocator* _Al)
    {
        NativeStandard._Scalar_ptr_iterator_tag tag = GetInputIteratorTag(_First, _Dest);
        return UninitializedCopyInputs(_First, _Last, _Dest, _Al, NullInputPointer(_First), tag);
    }

    internal static unsafe SoundInstanceInput** ToInputPointer(SoundInstanceInput** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Assigns *_Val to each slot in [_First, _Last); nothing is written when the range is empty.
    /// </summary>
    internal static unsafe void FillInputs(SoundInstanceInput** _First, SoundInstanceInput** _Last, SoundInstanceInput** _Val)
    {
        for (; _First != _Last; _First++)
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// Places the input range so that it ends at _Dest and returns where it begins. Example: count
    /// 4 and _Dest = p + 10 give p + 6.
    /// </summary>
    internal static unsafe SoundInstanceInput** MoveInputsBackward(SoundInstanceInput** _First, SoundInstanceInput** _Last, SoundInstanceInput** _Dest, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        int count = (int)(_Last - _First);
        SoundInstanceInput** start = _Dest - count;
        memmove(start, _First, (uint)(count * sizeof(SoundInstanceInput*)));
        return start;
    }

    internal static unsafe void DestroyOutputRange(SoundInstanceOutput** _First, SoundInstanceOutput** _Last, NativeStandard.OutputAllocator* _Al, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Supplies the null pointer argument that CopyOutputs hands to UninitializedCopyOutputs.
    /// </summary>
    internal static unsafe SoundInstanceOutput** NullOutputPointer(SoundInstanceOutput** pointer)
    {
        return null;
    }

    /// <summary>
    /// Forwards to FillOutputsCount, which fills _Count slots with *_Pval.
    /// </summary>
    internal static unsafe void UninitializedFillOutputs(SoundInstanceOutput** _First, uint _Count, SoundInstanceOutput** _Pval, NativeStandard.OutputAllocator* allocator, SoundInstanceOutput** pointer, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        FillOutputsCount(_First, _Count, _Pval);
    }

    internal static unsafe void DestroyInputRange(SoundInstanceInput** _First, SoundInstanceInput** _Last, NativeStandard.InputAllocator* _Al, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe SoundInstanceInput** NullInputPointer(SoundInstanceInput** pointer)
    {
        return null;
    }

    internal static unsafe void UninitializedFillInputs(SoundInstanceInput** _First, uint _Count, SoundInstanceInput** _Pval, NativeStandard.InputAllocator* allocator, SoundInstanceInput** pointer, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        FillInputsCount(_First, _Count, _Pval);
    }

    /// <summary>
    /// memmove returns its destination, so adding count gives one past the last copied pointer.
    /// Example: five pointers copied to d return d + 5; an empty range returns _Dest unchanged.
    /// </summary>
    internal static unsafe SoundInstanceOutput** UninitializedCopyOutputs(SoundInstanceOutput** _First, SoundInstanceOutput** _Last, SoundInstanceOutput** _Dest, NativeStandard.OutputAllocator* allocator, SoundInstanceOutput** pointer, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        uint count = (uint)(_Last - _First);
        return (SoundInstanceOutput**)memmove(_Dest, _First, count * (uint)sizeof(SoundInstanceOutput*)) + count;
    }

    /// <summary>
    /// Same as UninitializedCopyOutputs, for input pointers.
    /// </summary>
    internal static unsafe SoundInstanceInput** UninitializedCopyInputs(SoundInstanceInput** _First, SoundInstanceInput** _Last, SoundInstanceInput** _Dest, NativeStandard.InputAllocator* allocator, SoundInstanceInput** pointer, NativeStandard._Scalar_ptr_iterator_tag tag)
    {
        uint count = (uint)(_Last - _First);
        return (SoundInstanceInput**)memmove(_Dest, _First, count * (uint)sizeof(SoundInstanceInput*)) + count;
    }

    /// <summary>
    /// Counts down from _Count while advancing _Dest, so a zero count leaves memory untouched and
    /// _Dest never moves past the requested slots.
    /// </summary>
    internal static unsafe void FillOutputsCount(SoundInstanceOutput** _Dest, uint _Count, SoundInstanceOutput** _Val)
    {
        for (; _Count > 0u; _Count--, _Dest++)
        {
            *_Dest = *_Val;
        }
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive input slots starting at _Dest.
    /// </summary>
    internal static unsafe void FillInputsCount(SoundInstanceInput** _Dest, uint _Count, SoundInstanceInput** _Val)
    {
        for (; _Count > 0u; _Count--, _Dest++)
        {
            *_Dest = *_Val;
        }
    }

    /// <summary>
    /// Walks the data buffer of a ThreadMessageItemEncrypt in 16-byte blocks and transforms each
    /// block in place. The int at offset 64 picks both the round count and the round key, and the
    /// byte at offset 52 picks the direction.
    /// </summary>
    internal static unsafe void* EncryptOrDecryptAllBlocks(ThreadMessageItemEncrypt* item)
    {
        // The start offset is the int at 68 times 16, the stride is the int at 72 times 16, and
        // the loop stops at the int at 60. Example: start 1, stride 2 and bound 80 visit byte
        // offsets 16, 48, 80 is excluded, so two blocks are processed.
        for (uint offset = (uint)(*(int*)((byte*)item + 68) * 16); offset < (uint)*(int*)((byte*)item + 60); offset += (uint)(*(int*)((byte*)item + 72) * 16))
        {
            // The block lies at the offset within the buffer whose pointer is stored at offset 56
            // of the item.
            byte* block = *(byte**)((byte*)item + 56) + offset;
            // A value of 1 encrypts; any other value decrypts.
            if (*((byte*)item + 52) == 1)
            {
                // Input and result are the same block pointer, so the ciphertext overwrites the
                // plaintext.
                EncryptBlock(item, block, block, GetNumRounds(*(int*)((byte*)item + 64)), GetRoundKey(*(int*)((byte*)item + 64)));
            }
            else
            {
                DecryptBlock(item, block, block, GetNumRounds(*(int*)((byte*)item + 64)), GetRoundKey(*(int*)((byte*)item + 64)));
            }
        }
        // Always returns null.
        return null;
    }

    /// <summary>
    /// Inverts EncryptBlock for one 16-byte block. The round keys are applied from the last round
    /// down to round 0, and each step that inverts a transformation runs in the reverse order from
    /// the encryption steps.
    /// </summary>
    internal static unsafe void DecryptBlock(ThreadMessageItemEncrypt* item, byte* dataToEncrypt, byte* result, byte numRounds, byte* roundKey)
    {
        // The 16-byte working state lives inside the item at offset 76. Every round helper reads
        // and writes it there, so it carries the block between the calls below.
        byte* state = (byte*)item + 76;
        for (uint row = 0u; row < 4u; row++)
        {
            for (uint column = 0u; column < 4u; column++)
            {
                // The input bytes are taken column by column (input index row + column * 4) and
                // stored row-major in the state, and the output loop at the end reverses this.
                state[row * 4u + column] = dataToEncrypt[row + column * 4u];
            }
        }

        // Decryption starts with the round key of the final encryption round.
        AddRoundKey(item, numRounds, roundKey);
        // round is unsigned and stops when it reaches 0, so rounds numRounds - 1 down to 1 run
        // here, and round 0 is left for the steps below.
        for (uint round = numRounds - 1u; round >= 1u; round--)
        {
            InverseShiftRows(item);
            InverseSubstituteBytes(item);
            AddRoundKey(item, round, roundKey);
            // InverseMixColumns follows the key addition here, which undoes encryption's
            // MixColumns-then-AddRoundKey order.
            InverseMixColumns(item);
        }

        // This final round has no InverseMixColumns, mirroring the encryption round that omits
        // MixColumns.
        InverseShiftRows(item);
        InverseSubstituteBytes(item);
        AddRoundKey(item, 0u, roundKey);

        for (int row = 0; row < 4; row++)
        {
            for (int column = 0; column < 4; column++)
            {
                // The row-major state is written back column by column. result may be the same
                // memory as dataToEncrypt, because the state is held separately.
                result[row + column * 4] = state[row * 4 + column];
            }
        }
    }

    /// <summary>
    /// Encrypts one 16-byte block through the item's state at offset 76. It adds round key 0, runs
    /// numRounds - 1 full rounds, then a final round without MixColumns.
    /// </summary>
    internal static unsafe void EncryptBlock(ThreadMessageItemEncrypt* item, byte* dataToEncrypt, byte* result, byte numRounds, byte* roundKey)
    {
        byte* state = (byte*)item + 76;
        for (uint row = 0u; row < 4u; row++)
        {
            for (uint column = 0u; column < 4u; column++)
            {
                state[row * 4u + column] = dataToEncrypt[row + column * 4u];
            }
        }

        // Round key 0 is mixed in before any substitution.
        AddRoundKey(item, 0u, roundKey);
        // The full rounds run from 1 to numRounds - 1; each one substitutes, shifts, mixes and
        // then adds that round's key.
        for (uint round = 1u; round < numRounds; round++)
        {
            SubstituteBytes(item);
            ShiftRows(item);
            MixColumns(item);
            AddRoundKey(item, round, roundKey);
        }

        // The final round skips MixColumns, so that DecryptBlock can mirror it exactly.
        SubstituteBytes(item);
        ShiftRows(item);
        AddRoundKey(item, numRounds, roundKey);

        for (int row = 0; row < 4; row++)
        {
            for (int column = 0; column < 4; column++)
            {
                result[row + column * 4] = state[row * 4 + column];
            }
        }
    }

    /// <summary>
    /// XORs one round's 16 key bytes into the state. Keys are stored 16 bytes per round, column by
    /// column. Example: round 2, column 1, row 3 reads roundKey[32 + 4 + 3] = roundKey[39] and
    /// applies it to state[13].
    /// </summary>
    internal static unsafe void AddRoundKey(ThreadMessageItemEncrypt* item, uint round, byte* roundKey)
    {
        byte* state = (byte*)item + 76;
        for (uint column = 0u; column < 4u; column++)
        {
            for (uint row = 0u; row < 4u; row++)
            {
                state[row * 4u + column] ^= roundKey[round * 4u * 4u + column * 4u + row];
            }
        }
    }

    /// <summary>
    /// Multiplies two bytes in GF(2^8) by shift-and-add. Example: 0x80 times 0x02 shifts 0x80 into
    /// 0x00, the reduction makes that 0x1B, and the second bit adds it, giving 0x1B.
    /// </summary>
    internal static unsafe byte GaloisMultiply(ThreadMessageItemEncrypt* item, byte multiplicand, byte multiplier)
    {
        byte product = 0;
        for (byte bit = 0; bit < 8; bit++)
        {
            if ((multiplier & 1) == 1)
            {
                // The product gains the current multiplicand whenever the low bit of multiplier is
                // set; addition in this field is XOR.
                product ^= multiplicand;
            }

            byte highBit = (byte)(multiplicand & 0x80);
            multiplicand = (byte)(multiplicand << 1);
            if (highBit == 0x80)
            {
                // When a set high bit was shifted out, XOR with 0x1B folds the value back into a
                // single byte of the field.
                multiplicand ^= 0x1B;
            }

            // Eight iterations consume all eight bits of multiplier.
            multiplier = (byte)(multiplier >> 1);
        }
        return product;
    }

    /// <summary>
    /// Reads the message slot at offset 92 without clearing it.
    /// </summary>
    internal static unsafe ThreadMessageItem* GetLastMessage(ThreadSingleMessageKeepLast* thread)
    {
        return *(ThreadMessageItem**)((byte*)thread + 92);
    }

    /// <summary>
    /// Returns the message in the slot and nulls the slot, so a later AddKeepLastMessage no longer
    /// passes it to ReleaseLastMessage.
    /// </summary>
    internal static unsafe ThreadMessageItem* TakeLastMessage(ThreadSingleMessageKeepLast* thread)
    {
        ThreadMessageItem* lastMessage = *(ThreadMessageItem**)((byte*)thread + 92);
        *(ThreadMessageItem**)((byte*)thread + 92) = null;
        return lastMessage;
    }

    /// <summary>
    /// Replaces the kept message and posts the new one. The slot is either the caller's custom slot
    /// or the thread's own slot at offset 92.
    /// </summary>
    internal static unsafe void AddKeepLastMessage(ThreadSingleMessageKeepLast* thread, ThreadMessageItem* message, ThreadMessageItem** lastMessage)
    {
        ThreadMessageItem** slot = SelectLastMessageSlot(thread, lastMessage);
        // ReleaseLastMessage gets the slot while it still holds the previous message, before the
        // new pointer overwrites it.
        ReleaseLastMessage(thread, slot);
        *slot = message;
        PostThreadMessage((ThreadSingleMessage*)thread, message);
    }

    /// <summary>
    /// A null custom slot makes SelectLastMessageSlot use the thread's own slot at offset 92.
    /// </summary>
    internal static unsafe void AddKeepLastMessage(ThreadSingleMessageKeepLast* thread, ThreadMessageItem* message)
    {
        AddKeepLastMessage(thread, message, null);
    }

    /// <summary>
    /// Returns customLastMessage when it is non-null; otherwise it returns the address of the slot
    /// at offset 92.
    /// </summary>
    internal static unsafe ThreadMessageItem** SelectLastMessageSlot(ThreadSingleMessageKeepLast* thread, ThreadMessageItem** customLastMessage)
    {
        if (customLastMessage == null)
        {
            return (ThreadMessageItem**)((byte*)thread + 92);
        }
        return customLastMessage;
    }

    /// <summary>
    /// Does nothing when the thread is not running. Otherwise it flushes pending messages, passing
    /// block through, and then nulls the slot at 92 without passing it to ReleaseLastMessage.
    /// </summary>
    internal static unsafe void FlushMessages(ThreadSingleMessageKeepLast* thread, [MarshalAs(UnmanagedType.U1)] bool block)
    {
        if (IsThreadRunning((ThreadSingle*)thread))
        {
            FlushThreadMessages((ThreadSingleMessage*)thread, block);
            *(ThreadMessageItem**)((byte*)thread + 92) = null;
        }
    }

    internal static unsafe void* RunTestTwoMessageItem(ThreadMessageItemTestTwo* message)
    {
        return null;
    }

    /// <summary>
    /// Releases the message through its base ThreadMessageItem type.
    /// </summary>
    internal static unsafe void ReleaseMessage(ThreadMessageItemTestTwo* message)
    {
        ReleaseMessageItem((ThreadMessageItem*)message);
    }

    /// <summary>
    /// Takes the critical section that the timer begins with.
    /// </summary>
    internal static unsafe void EnterTimerSection(Timer* timer)
    {
        LockSection((CriticalSection*)timer);
    }

    /// <summary>
    /// Holds both flags' locks, taking flag's first and compare's second, while it compares their
    /// state bytes at offset 24; the locks are released in reverse order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreFlagsEqual(EventFlag* flag, EventFlag* compare)
    {
        LockSection((CriticalSection*)flag);
        LockSection((CriticalSection*)compare);
        bool equal = *((byte*)flag + 24) == *((byte*)compare + 24);
        UnlockSection((CriticalSection*)compare);
        UnlockSection((CriticalSection*)flag);
        return equal;
    }

    /// <summary>
    /// Returns begin + _Pos without comparing _Pos to the size, so callers must keep _Pos below
    /// GetSize.
    /// </summary>
    internal static unsafe uint* GetElementAt(NativeStandard.UintContainer* container, uint _Pos)
    {
        return *(uint**)container + _Pos;
    }

    /// <summary>
    /// Holds the queue's lock at offset 4 while it empties the vector at 28, so no item can be
    /// added partway through the drain.
    /// </summary>
    internal static unsafe void DrainQueue(PendingQueue* queue)
    {
        LockSection((CriticalSection*)((byte*)queue + 4));
        // The loop ends only because RemoveQueueItem shrinks the count each time; the front item
        // at index 0 is removed on every pass.
        while (GetCountOfItems((NativeStandard.MessageItemVector*)((byte*)queue + 28)) > 0u)
        {
            RemoveQueueItem(queue, 0u);
        }
        UnlockSection((CriticalSection*)((byte*)queue + 4));
    }

    /// <summary>
    /// The count is read under the lock, but it can change as soon as the lock is released.
    /// </summary>
    internal static unsafe uint GetCountLocked(PendingQueue* queue)
    {
        LockSection((CriticalSection*)((byte*)queue + 4));
        uint count = GetCountOfItems((NativeStandard.MessageItemVector*)((byte*)queue + 28));
        UnlockSection((CriticalSection*)((byte*)queue + 4));
        return count;
    }

    /// <summary>
    /// Under the queue lock, it resizes the item vector and nulls only the newly added slots.
    /// Example: going from 2 to 5 nulls indices 2, 3 and 4; shrinking skips the loop.
    /// </summary>
    internal static unsafe void ResizeLocked(PendingQueue* queue, uint newSize)
    {
        LockSection((CriticalSection*)((byte*)queue + 4));
        NativeStandard.MessageItemVector* items = (NativeStandard.MessageItemVector*)((byte*)queue + 28);
        uint oldSize = GetCountOfItems(items);
        ResizeItems(items, newSize);
        for (uint index = oldSize; index < newSize; index++)
        {
            *GetItemPointer(items, index) = null;
        }
        UnlockSection((CriticalSection*)((byte*)queue + 4));
    }

    /// <summary>
    /// Empties the DxVector at offset 28 under the buffer's lock at offset 4, always removing index
    /// 0.
    /// </summary>
    internal static unsafe void DrainBuffer(PendingBuffer* buffer)
    {
        LockSection((CriticalSection*)((byte*)buffer + 4));
        while (GetCount((NativeStandard.DxVector*)((byte*)buffer + 28)) > 0u)
        {
            RemoveBufferItem(buffer, 0u);
        }
        UnlockSection((CriticalSection*)((byte*)buffer + 4));
    }

    /// <summary>
    /// Reads the buffer's element count while holding its lock.
    /// </summary>
    internal static unsafe uint GetBufferCountLocked(PendingBuffer* buffer)
    {
        LockSection((CriticalSection*)((byte*)buffer + 4));
        uint count = GetCount((NativeStandard.DxVector*)((byte*)buffer + 28));
        UnlockSection((CriticalSection*)((byte*)buffer + 4));
        return count;
    }

    /// <summary>
    /// Removes handle items from index 0 under the element's lock at offset 4 until the
    /// KeepLastVector at 28 is empty.
    /// </summary>
    internal static unsafe void DrainKeepLast(DxElement* element)
    {
        LockSection((CriticalSection*)((byte*)element + 4));
        while (GetKeepLastCount((NativeStandard.KeepLastVector*)((byte*)element + 28)) > 0u)
        {
            RemoveHandleItem(element, 0u);
        }
        UnlockSection((CriticalSection*)((byte*)element + 4));
    }

    /// <summary>
    /// Returns the KeepLastVector count as read under the element's lock.
    /// </summary>
    internal static unsafe uint GetKeepLastCountLocked(DxElement* element)
    {
        LockSection((CriticalSection*)((byte*)element + 4));
        uint count = GetKeepLastCount((NativeStandard.KeepLastVector*)((byte*)element + 28));
        UnlockSection((CriticalSection*)((byte*)element + 4));
        return count;
    }

    /// <summary>
    /// Copies the fields from offset 4 onward and leaves offset 0 as it is. The flag at 16 and the
    /// error holder at 52 go through their own helpers, which lock the source and target.
    /// </summary>
    internal static unsafe ThreadSingle* CopyThreadSingle(ThreadSingle* target, ThreadSingle* source)
    {
        *(int*)((byte*)target + 4) = *(int*)((byte*)source + 4);
        *(int*)((byte*)target + 8) = *(int*)((byte*)source + 8);
        *(int*)((byte*)target + 12) = *(int*)((byte*)source + 12);
        CopyStateFrom((EventFlag*)((byte*)target + 16), (EventFlag*)((byte*)source + 16));
        *((byte*)target + 44) = *((byte*)source + 44);
        *(int*)((byte*)target + 48) = *(int*)((byte*)source + 48);
        CopyErrorHolder((ErrorHolder*)((byte*)target + 52), (ErrorHolder*)((byte*)source + 52));
        return target;
    }

    /// <summary>
    /// Copies the message-thread part first. It then copies the 4-byte fields at 92 and 96, so both
    /// objects refer to the same kept message pointer.
    /// </summary>
    internal static unsafe ThreadSingleMessageKeepLast* CopyKeepLastMessage(ThreadSingleMessageKeepLast* target, ThreadSingleMessageKeepLast* source)
    {
        CopyThreadSingleMessage((ThreadSingleMessage*)target, (ThreadSingleMessage*)source);
        *(int*)((byte*)target + 92) = *(int*)((byte*)source + 92);
        *(int*)((byte*)target + 96) = *(int*)((byte*)source + 96);
        return target;
    }

    /// <summary>
    /// Copies the ThreadSingle part, then assigns the event at offset 80.
    /// </summary>
    internal static unsafe ThreadSingleMessage* CopyThreadSingleMessage(ThreadSingleMessage* target, ThreadSingleMessage* source)
    {
        CopyThreadSingle((ThreadSingle*)target, (ThreadSingle*)source);
        AssignEvent((ConcurrencyEvent*)((byte*)target + 80), (ConcurrencyEvent*)((byte*)source + 80));
        return target;
    }

    /// <summary>
    /// Holds copyMe's lock while SetState takes flag's lock, so both are held at once, in
    /// source-then-target order.
    /// </summary>
    internal static unsafe EventFlag* CopyStateFrom(EventFlag* flag, EventFlag* copyMe)
    {
        LockSection((CriticalSection*)copyMe);
        SetState(flag, (bool*)((byte*)copyMe + 24));
        UnlockSection((CriticalSection*)copyMe);
        return flag;
    }

    /// <summary>
    /// Writes a single state byte at offset 24 under the flag's own lock.
    /// </summary>
    internal static unsafe void SetState(EventFlag* flag, bool* paraObject)
    {
        LockSection((CriticalSection*)flag);
        *((byte*)flag + 24) = *(byte*)paraObject;
        UnlockSection((CriticalSection*)flag);
    }

    /// <summary>
    /// Follows the same pattern as CopyStateFrom: it locks the source, and SetErrorReport then
    /// locks the target to copy the report pointer at offset 24.
    /// </summary>
    internal static unsafe ErrorHolder* CopyErrorHolder(ErrorHolder* holder, ErrorHolder* copyMe)
    {
        LockSection((CriticalSection*)copyMe);
        SetErrorReport(holder, (ErrorReport**)((byte*)copyMe + 24));
        UnlockSection((CriticalSection*)copyMe);
        return holder;
    }

    /// <summary>
    /// Builds an iterator positioned at the begin pointer, with the container as its owner.
    /// </summary>
    internal static unsafe NativeStandard.UintIteratorWrapper* GetBegin(NativeStandard.UintContainer* container, NativeStandard.UintIteratorWrapper* iterator)
    {
        ConstructUintIterator(iterator, *(uint**)container, (NativeStandard._Container_base0*)container);
        return iterator;
    }

    /// <summary>
    /// Builds an iterator at the one-past-last pointer.
    /// </summary>
    internal static unsafe NativeStandard.UintIteratorWrapper* GetEnd(NativeStandard.UintContainer* container, NativeStandard.UintIteratorWrapper* iterator)
    {
        ConstructUintIterator(iterator, *(uint**)((byte*)container + 4), (NativeStandard._Container_base0*)container);
        return iterator;
    }

    /// <summary>
    /// The pointer difference is an element count, and an empty vector with null pointers gives 0.
    /// </summary>
    internal static unsafe uint GetSize(NativeStandard.UintContainer* container)
    {
        return (uint)(*(uint**)((byte*)container + 4) - *(uint**)container);
    }

    /// <summary>
    /// Frees storage only when begin is non-null: it orphans iterators, destroys the range and
    /// deallocates. It then nulls all three pointers either way, so calling it twice is harmless.
    /// </summary>
    internal static unsafe void ResetVector(NativeStandard.UintContainer* container)
    {
        if (*(uint**)container != null)
        {
            OrphanAllIterators((NativeStandard._Container_base0*)container);
            DestroyUintVectorRange(container, *(uint**)container, *(uint**)((byte*)container + 4));
            // The count given to DeallocateBlock is the capacity (end of storage minus begin), not
            // the size.
            DeallocateBlock((NativeStandard.UintAllocator*)((byte*)container + 12), *(uint**)container, (uint)(*(uint**)((byte*)container + 8) - *(uint**)container));
        }
        *(uint**)container = null;
        *(uint**)((byte*)container + 4) = null;
        *(uint**)((byte*)container + 8) = null;
    }

    /// <summary>
    /// Sets up the allocator at offset 12, then nulls begin, last and end, so the vector starts
    /// empty.
    /// </summary>
    internal static unsafe NativeStandard.VectorHolder* InitializeVector(NativeStandard.VectorHolder* holder, NativeStandard.UintAllocator* _Al)
    {
        InitializeUintAllocator((NativeStandard.UintAllocator*)((byte*)holder + 12), _Al);
        *(uint**)holder = null;
        *(uint**)((byte*)holder + 4) = null;
        *(uint**)((byte*)holder + 8) = null;
        return holder;
    }

    internal static unsafe void DestroyVectorBase(NativeStandard.VectorHolder* holder)
    {
    }

    internal static unsafe NativeStandard.UintAllocator* InitializeUintAllocator(NativeStandard.UintAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe NativeStandard.UintAllocator* InitializeUintAllocator(NativeStandard.UintAllocator* allocator, NativeStandard.UintAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Clears the flag byte at offset 44, which IsPendingQueueFlagClear then reports as clear.
    /// </summary>
    internal static unsafe void ClearFlag(PendingQueue* queue)
    {
        *((byte*)queue + 44) = 0;
    }

    /// <summary>
    /// The number of elements, given by last minus begin.
    /// </summary>
    internal static unsafe uint GetCountOfItems(NativeStandard.MessageItemVector* items)
    {
        return (uint)(*(ThreadMessageItem***)((byte*)items + 4) - *(ThreadMessageItem***)items);
    }

    /// <summary>
    /// Returns the address of slot _Pos with no bounds check; GetItemPointer does the same.
    /// </summary>
    internal static unsafe ThreadMessageItem** GetItemAt(NativeStandard.MessageItemVector* items, uint _Pos)
    {
        return *(ThreadMessageItem***)items + _Pos;
    }

    internal static unsafe ThreadMessageItem** GetItemPointer(NativeStandard.MessageItemVector* items, uint _Pos)
    {
        return *(ThreadMessageItem***)items + _Pos;
    }

    /// <summary>
    /// Appends a copy of *_Val. It first checks whether _Val points into this vector's own storage.
    /// </summary>
    internal static unsafe void AddMessageItem(NativeStandard.MessageItemVector* items, ThreadMessageItem** _Val)
    {
        ThreadMessageItem*** last = (ThreadMessageItem***)((byte*)items + 4);
        // Growing can move the storage, so an element already inside the vector is remembered by
        // its index and copied from its new address after ReserveCapacity.
        if (IsInRange(items, AddressOfItem(_Val)))
        {
            uint index = (uint)(AddressOfItem(_Val) - *(ThreadMessageItem***)items);
            // last equal to end of storage means the vector is full, so room for one element is
            // reserved first.
            if (*last == *(ThreadMessageItem***)((byte*)items + 8))
            {
                ReserveCapacity(items, 1u);
            }
            NoOpItems(items, *last, *last);
            ConstructItemFromElement((NativeStandard.ItemPointerAllocator*)((byte*)items + 12), *last, *(ThreadMessageItem***)items + index);
            *last += 1;
        }
        else
        {
            if (*last == *(ThreadMessageItem***)((byte*)items + 8))
            {
                ReserveCapacity(items, 1u);
            }
            NoOpItems(items, *last, *last);
            // Here _Val lies outside the vector, so its address stays valid across any
            // reallocation.
            ConstructItem((NativeStandard.ItemPointerAllocator*)((byte*)items + 12), *last, _Val);
            *last += 1;
        }
    }

    internal static unsafe void ClearPendingBufferFlag(PendingBuffer* buffer)
    {
        *((byte*)buffer + 44) = 0;
    }

    /// <summary>
    /// The element count of the DxVector.
    /// </summary>
    internal static unsafe uint GetCount(NativeStandard.DxVector* vector)
    {
        return (uint)(*(DxElement***)((byte*)vector + 4) - *(DxElement***)vector);
    }

    /// <summary>
    /// Returns begin + _Pos; the caller must keep _Pos below GetCount.
    /// </summary>
    internal static unsafe DxElement** GetItemAtIndex(NativeStandard.DxVector* vector, uint _Pos)
    {
        return *(DxElement***)vector + _Pos;
    }

    /// <summary>
    /// Appends like AddMessageItem: a _Val inside the vector is copied by index after a possible
    /// reallocation, and any other _Val is copied directly.
    /// </summary>
    internal static unsafe void AddHandle(NativeStandard.DxVector* vector, DxElement** _Val)
    {
        DxElement*** last = (DxElement***)((byte*)vector + 4);
        if (IsHandleInRange(vector, AddressOfHandle(_Val)))
        {
            uint index = (uint)(AddressOfHandle(_Val) - *(DxElement***)vector);
            if (*last == *(DxElement***)((byte*)vector + 8))
            {
                ReserveHandleCapacity(vector, 1u);
            }
            NoOpHandles(vector, *last, *last);
            ConstructHandleFromElement((NativeStandard.DxAllocator*)((byte*)vector + 12), *last, *(DxElement***)vector + index);
            *last += 1;
        }
        else
        {
            if (*last == *(DxElement***)((byte*)vector + 8))
            {
                ReserveHandleCapacity(vector, 1u);
            }
            NoOpHandles(vector, *last, *last);
            ConstructHandle((NativeStandard.DxAllocator*)((byte*)vector + 12), *last, _Val);
            *last += 1;
        }
    }

    /// <summary>
    /// The number of keep-last pointers currently stored.
    /// </summary>
    internal static unsafe uint GetKeepLastCount(NativeStandard.KeepLastVector* vector)
    {
        return (uint)(*(ThreadSingleMessageKeepLast***)((byte*)vector + 4) - *(ThreadSingleMessageKeepLast***)vector);
    }

    internal static unsafe ThreadSingleMessageKeepLast** GetKeepLastAt(NativeStandard.KeepLastVector* vector, uint _Pos)
    {
        return *(ThreadSingleMessageKeepLast***)vector + _Pos;
    }

    /// <summary>
    /// Uses the same append scheme: a source inside the vector's own storage is re-read by index
    /// after ReserveKeepLastCapacity may have moved it.
    /// </summary>
    internal static unsafe void AddKeepLast(NativeStandard.KeepLastVector* vector, ThreadSingleMessageKeepLast** _Val)
    {
        ThreadSingleMessageKeepLast*** last = (ThreadSingleMessageKeepLast***)((byte*)vector + 4);
        if (IsKeepLastInRange(vector, AddressOfKeepLast(_Val)))
        {
            uint index = (uint)(AddressOfKeepLast(_Val) - *(ThreadSingleMessageKeepLast***)vector);
            if (*last == *(ThreadSingleMessageKeepLast***)((byte*)vector + 8))
            {
                ReserveKeepLastCapacity(vector, 1u);
            }
            NoOpKeepLast(vector, *last, *last);
            ConstructKeepLastFromElement((NativeStandard.KeepLastAllocator*)((byte*)vector + 12), *last, *(ThreadSingleMessageKeepLast***)vector + index);
            *last += 1;
        }
        else
        {
            if (*last == *(ThreadSingleMessageKeepLast***)((byte*)vector + 8))
            {
                ReserveKeepLastCapacity(vector, 1u);
            }
            NoOpKeepLast(vector, *last, *last);
            ConstructKeepLast((NativeStandard.KeepLastAllocator*)((byte*)vector + 12), *last, _Val);
            *last += 1;
        }
    }

    /// <summary>
    /// Copies the report pointer into offset 24 under the holder's lock.
    /// </summary>
    internal static unsafe void SetErrorReport(ErrorHolder* holder, ErrorReport** paraObject)
    {
        LockSection((CriticalSection*)holder);
        *(ErrorReport**)((byte*)holder + 24) = *paraObject;
        UnlockSection((CriticalSection*)holder);
    }

    /// <summary>
    /// Capacity is end of storage minus begin, counted in elements.
    /// </summary>
    internal static unsafe uint GetCapacity(NativeStandard.UintContainer* container)
    {
        return (uint)(*(uint**)((byte*)container + 8) - *(uint**)container);
    }

    internal static unsafe uint GetMaxSize(NativeStandard.UintContainer* container)
    {
        return GetAllocatorMaxSize((NativeStandard.UintAllocator*)((byte*)container + 12));
    }

    internal static unsafe void DestroyUintVectorRange(NativeStandard.UintContainer* container, uint* _First, uint* _Last)
    {
        DestroyUintRange(_First, _Last, (NativeStandard.UintAllocator*)((byte*)container + 12));
    }

    /// <summary>
    /// Grows capacity by half when that stays under the maximum, and never returns less than
    /// _Count. Example: capacity 10 gives 15, but a request of 20 gives 20.
    /// </summary>
    internal static unsafe uint GetGrowthCount(NativeStandard.UintContainer* container, uint _Count)
    {
        uint capacity = GetCapacity(container);
        uint newCapacity;
        // Written as max minus half rather than capacity plus half, so the check cannot overflow;
        // if growth would exceed max, only _Count is used.
        if (GetMaxSize(container) - capacity / 2u < capacity)
        {
            newCapacity = 0u;
        }
        else
        {
            newCapacity = capacity + capacity / 2u;
        }
        if (newCapacity < _Count)
        {
            newCapacity = _Count;
        }
        return newCapacity;
    }

    /// <summary>
    /// Fills _Count slots from _Ptr with *_Pval and returns the new end, _Ptr + _Count.
    /// </summary>
    internal static unsafe uint* AppendRange(NativeStandard.UintContainer* container, uint* _Ptr, uint _Count, uint* _Pval)
    {
        UninitializedFillUints(_Ptr, _Count, _Pval, (NativeStandard.UintAllocator*)((byte*)container + 12));
        return _Ptr + _Count;
    }

    internal static unsafe void NoOpRange(NativeStandard.UintContainer* container, uint* first, uint* last)
    {
    }

    /// <summary>
    /// Frees the block with delete; ResetVector passes the capacity as count.
    /// </summary>
    internal static unsafe void DeallocateBlock(NativeStandard.UintAllocator* allocator, uint* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Obtains room for _Count uints from AllocateUints.
    /// </summary>
    internal static unsafe uint* AllocateBlock(NativeStandard.UintAllocator* allocator, uint _Count)
    {
        return AllocateUints(_Count, null);
    }

    /// <summary>
    /// True when the byte at offset 44, the byte ClearFlag writes, is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPendingQueueFlagClear(PendingQueue* queue)
    {
        return *((byte*)queue + 44) == 0;
    }

    /// <summary>
    /// Wraps the begin pointer in an iterator owned by the vector; the overload below does the same
    /// for a cursor.
    /// </summary>
    internal static unsafe NativeStandard.MessageItemIterator* GetItemsBegin(NativeStandard.MessageItemVector* items, NativeStandard.MessageItemIterator* iterator)
    {
        ConstructMessageItemIterator(iterator, *(ThreadMessageItem***)items, (NativeStandard._Container_base0*)items);
        return iterator;
    }

    internal static unsafe NativeStandard.MessageItemCursor* GetItemsBegin(NativeStandard.MessageItemVector* items, NativeStandard.MessageItemCursor* cursor)
    {
        ConstructMessageItemCursor(cursor, *(ThreadMessageItem***)items, (NativeStandard._Container_base0*)items);
        return cursor;
    }

    /// <summary>
    /// Both end overloads wrap the one-past-last pointer at offset 4.
    /// </summary>
    internal static unsafe NativeStandard.MessageItemIterator* GetItemsEnd(NativeStandard.MessageItemVector* items, NativeStandard.MessageItemIterator* iterator)
    {
        ConstructMessageItemIterator(iterator, *(ThreadMessageItem***)((byte*)items + 4), (NativeStandard._Container_base0*)items);
        return iterator;
    }

    internal static unsafe NativeStandard.MessageItemCursor* GetItemsEnd(NativeStandard.MessageItemVector* items, NativeStandard.MessageItemCursor* cursor)
    {
        ConstructMessageItemCursor(cursor, *(ThreadMessageItem***)((byte*)items + 4), (NativeStandard._Container_base0*)items);
        return cursor;
    }

    /// <summary>
    /// Tests the half-open range [begin, last), so slots beyond last but inside capacity count as
    /// outside.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInRange(NativeStandard.MessageItemVector* items, ThreadMessageItem** _Ptr)
    {
        return _Ptr < *(ThreadMessageItem***)((byte*)items + 4) && *(ThreadMessageItem***)items <= _Ptr;
    }

    /// <summary>
    /// Throws through ThrowItemsLength when adding _Count would pass the maximum. Otherwise it
    /// reallocates only when size + _Count exceeds the capacity.
    /// </summary>
    internal static unsafe void ReserveCapacity(NativeStandard.MessageItemVector* items, uint _Count)
    {
        uint size = GetCountOfItems(items);
        // Subtracting from the maximum instead of adding to size keeps this test from overflowing.
        if (GetItemsMaxSize(items) - _Count < size)
        {
            ThrowItemsLength(items);
        }
        else
        {
            size = size + _Count;
            if (size > GetItemsCapacity(items))
            {
                ReallocateItems(items, GetItemsGrowth(items, size));
            }
        }
    }

    /// <summary>
    /// Releases storage when begin is non-null, then nulls all three pointers, leaving the vector
    /// empty and reusable.
    /// </summary>
    internal static unsafe void ResetItems(NativeStandard.MessageItemVector* items)
    {
        if (*(ThreadMessageItem***)items != null)
        {
            OrphanAllIterators((NativeStandard._Container_base0*)items);
            DestroyItemRange(items, *(ThreadMessageItem***)items, *(ThreadMessageItem***)((byte*)items + 4));
            DeallocateItems((NativeStandard.ItemPointerAllocator*)((byte*)items + 12), *(ThreadMessageItem***)items, (uint)(*(ThreadMessageItem***)((byte*)items + 8) - *(ThreadMessageItem***)items));
        }
        *(ThreadMessageItem***)items = null;
        *(ThreadMessageItem***)((byte*)items + 4) = null;
        *(ThreadMessageItem***)((byte*)items + 8) = null;
    }

    internal static unsafe void NoOpItems(NativeStandard.MessageItemVector* items, ThreadMessageItem** first, ThreadMessageItem** last)
    {
    }

    /// <summary>
    /// Initializes the allocator at offset 12 and nulls the three pointers, so the holder starts
    /// empty.
    /// </summary>
    internal static unsafe NativeStandard.MessageItemVectorBase* InitializeHolder(NativeStandard.MessageItemVectorBase* holder, NativeStandard.ItemPointerAllocator* _Al)
    {
        InitializeItemPointerAllocator((NativeStandard.ItemPointerAllocator*)((byte*)holder + 12), _Al);
        *(ThreadMessageItem***)holder = null;
        *(ThreadMessageItem***)((byte*)holder + 4) = null;
        *(ThreadMessageItem***)((byte*)holder + 8) = null;
        return holder;
    }

    internal static unsafe void DestroyHolder(NativeStandard.MessageItemVectorBase* holder)
    {
    }

    internal static unsafe NativeStandard.ItemPointerAllocator* InitializeItemPointerAllocator(NativeStandard.ItemPointerAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe NativeStandard.ItemPointerAllocator* InitializeItemPointerAllocator(NativeStandard.ItemPointerAllocator* allocator, NativeStandard.ItemPointerAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// True when the buffer's flag byte at offset 44, cleared by ClearPendingBufferFlag, is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPendingBufferFlagClear(PendingBuffer* buffer)
    {
        return *((byte*)buffer + 44) == 0;
    }

    /// <summary>
    /// The two begin overloads and GetHandlesEnd wrap the begin or last pointer of the DxVector,
    /// with the vector as owner.
    /// </summary>
    internal static unsafe NativeStandard.DxIteratorWrapper* GetHandlesBegin(NativeStandard.DxVector* vector, NativeStandard.DxIteratorWrapper* iterator)
    {
        ConstructDxIteratorWrapper(iterator, *(DxElement***)vector, (NativeStandard._Container_base0*)vector);
        return iterator;
    }

    internal static unsafe NativeStandard.DxIterator* GetHandlesBegin(NativeStandard.DxVector* vector, NativeStandard.DxIterator* iterator)
    {
        ConstructDxIterator(iterator, *(DxElement***)vector, (NativeStandard._Container_base0*)vector);
        return iterator;
    }

    internal static unsafe NativeStandard.DxIteratorWrapper* GetHandlesEnd(NativeStandard.DxVector* vector, NativeStandard.DxIteratorWrapper* iterator)
    {
        ConstructDxIteratorWrapper(iterator, *(DxElement***)((byte*)vector + 4), (NativeStandard._Container_base0*)vector);
        return iterator;
    }
}
