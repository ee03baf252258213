/*
 * Drives the native containers directly on zero-filled blocks from calloc: the growth and copying
 * of a message-item vector, removal and draining in the element vector that a queue block holds,
 * and first-in-first-out order in an event queue. Each test treats fixed byte offsets in its block
 * as the structures it drives, checks counts through the module's accessors, and then releases
 * what it set up before deleting the block.
 */
using System;
using NativeStandard;
using Xunit;

// The native vectors and store vectors, driven through the native layer's own code paths.
[Collection("native")]
public unsafe class ContainerTests
{
    [Fact]
    public void AppendingGrowsByHalfAndKeepsElementsEvenWhenTheValueLivesInTheVector()
    {
        // The block is zero-filled, so the vector starts with count and capacity 0; the five
        // appends below end at a count of 5.
        var items = (MessageItemVector*)Module1.calloc(16u, 1u);
        // Capacity grows by half of itself but always gains room for the new element: 0 to 1, 1 to
        // 2 (half of 1 is 0), 2 to 3, 3 to 4, and later 4 to 6.
        var expectedCapacity = new uint[] { 1, 2, 3, 4 };
        for (int i = 0; i < 4; i++)
        {
            // The elements are small integers cast to pointers; they are only stored and compared,
            // never dereferenced.
            var value = (ThreadMessageItem*)(100 + i);
            Module1.AddMessageItem(items, &value);
            Assert.Equal(expectedCapacity[i], Module1.GetMessageItemCapacity(items));
        }
        // Full: appending its own first element moves the block, and the copy is read from the new one.
        Module1.AddMessageItem(items, Module1.GetItemAt(items, 0u));
        // 4 + 4 / 2 = 6, the half-growth step once the block is full.
        Assert.Equal(6u, Module1.GetMessageItemCapacity(items));
        Assert.Equal(5u, Module1.GetCountOfItems(items));
        for (uint i = 0; i < 4u; i++)
        {
            Assert.Equal(100 + (int)i, (int)*Module1.GetItemAt(items, i));
        }
        // The fifth element holds 100, the value that element 0 held when it was passed in.
        Assert.Equal(100, (int)*Module1.GetItemAt(items, 4u));
        // ResetItems only empties the count; the test deletes the block itself afterwards.
        Module1.ResetItems(items);
        Assert.Equal(0u, Module1.GetCountOfItems(items));
        Module1.delete(items);
    }

    [Fact]
    public void RemovalAtAnIndexShiftsTheTailAndTheDrainEmptiesTheStore()
    {
        // The vector is read from byte 28 of the 48-byte block and the critical section from byte
        // 4; the event test below uses the same two offsets.
        var queue = (SyncMessageQueue*)Module1.calloc(48u, 1u);
        var vector = (PointerVector2*)((byte*)queue + 28);
        for (int i = 1; i <= 3; i++)
        {
            var value = (UpnpNatPortMapAction*)i;
            Module1.AppendElement(vector, &value);
        }
        // Removing index 1 from 1, 2, 3 shifts 3 down to index 1, leaving a count of 2.
        Module1.RemoveQueueMessage(queue, 1u);
        Assert.Equal(2u, Module1.GetQueueCount(queue));
        Assert.Equal(1, (int)*Module1.GetElementAt(vector, 0u));
        Assert.Equal(3, (int)*Module1.GetElementAt(vector, 1u));
        // Two elements and 2^30 - 2 more would pass the maximum of 2^30 - 1: a length error.
        Assert.Throws<InvalidOperationException>(() => Module1.ReserveElements(vector, 1073741822u));
        Module1.DrainQueue(queue);
        Assert.Equal(0u, Module1.GetQueueCount(queue));
        Module1.ClearAndFree(vector);
        // After ClearAndFree the int at byte 8 of the vector reads 0.
        Assert.Equal(0, *(int*)((byte*)vector + 8));
        // The section is released on its own before the block that holds it is deleted.
        Module1.ReleaseSection((CriticalSection*)((byte*)queue + 4));
        Module1.delete(queue);
    }

    [Fact]
    public void TheEventQueueIsFirstInFirstOutAndClearingReleasesItsObjects()
    {
        var entry = (EventQueueEntry*)Module1.calloc(48u, 1u);
        var queue = (EventQueue*)((byte*)entry + 28);
        // The list is initialised before the first push; calloc only zero-fills it.
        Module1.InitEventList(queue);
        var objects = new uint*[3];
        for (int i = 0; i < 3; i++)
        {
            // Each object is its own 4-byte allocation, so clearing the queue can release it.
            objects[i] = (uint*)Module1.calloc(4u, 1u);
            uint* value = objects[i];
            Module1.PushEventQueue(queue, &value);
        }
        Assert.Equal(3u, Module1.GetEventCount(entry));
        Assert.True(objects[0] == *Module1.GetEventQueueFront(queue));
        Assert.True(objects[2] == *Module1.GetEventQueueBack(queue));
        Module1.PopEventQueue(queue);
        // The popped object is deleted by the test, while the two still queued are left to
        // ClearEvents.
        Module1.delete(objects[0]);
        Assert.True(objects[1] == *Module1.GetEventQueueFront(queue));
        Module1.ClearEvents(entry);
        Assert.Equal(0u, Module1.GetEventCount(entry));
        Module1.ReleaseSection((CriticalSection*)((byte*)entry + 4));
        Module1.delete(entry);
    }
}
