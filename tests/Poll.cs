using System;
using System.Diagnostics;
using System.Threading;

internal static class Poll
{
    // Polls until the answer is not zero, for at most 5 seconds.
    internal static long WaitFor(Func<long> answer)
    {
        Stopwatch watch = Stopwatch.StartNew();
        long value;
        while ((value = answer()) == 0 && watch.ElapsedMilliseconds < 5000)
        {
            Thread.Sleep(5);
        }
        return value;
    }
}
