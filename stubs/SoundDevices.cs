using System;
using System.Collections.Generic;

// Stands in for the machine's wave-audio input and output devices, which cannot be had here.
// Two output and two input devices. An open output device takes buffers and plays them at its
// format's byte rate as wall time passes; the open input device of the same ID records at its own
// byte rate what that output played (silence when nothing played; the two are expected to share a
// format). Each device reports its capabilities; an output device keeps its hardware volume, pitch
// and playback rate. Output device 1 has no pitch, playback-rate or independent volume control.
internal static class SoundDevices
{
    internal sealed class Caps
    {
        internal ushort ManufacturerID, ProductID, MaxChannels;
        internal byte DriverMajor, DriverMinor;
        internal string Name;
        internal bool Volume, IndependentVolume, Pitch, PlaybackRate, SampleAccurate;
    }

    private static readonly Caps[] outputCaps =
    {
        new Caps { ManufacturerID = 1, ProductID = 101, DriverMajor = 2, DriverMinor = 5, Name = "Stand-in Speakers", MaxChannels = 2, Volume = true, IndependentVolume = true, Pitch = true, PlaybackRate = true, SampleAccurate = true },
        new Caps { ManufacturerID = 1, ProductID = 102, DriverMajor = 1, DriverMinor = 0, Name = "Stand-in Headset", MaxChannels = 1, Volume = true },
    };

    private static readonly Caps[] inputCaps =
    {
        new Caps { ManufacturerID = 1, ProductID = 201, DriverMajor = 2, DriverMinor = 5, Name = "Stand-in Line In", MaxChannels = 2 },
        new Caps { ManufacturerID = 1, ProductID = 202, DriverMajor = 1, DriverMinor = 0, Name = "Stand-in Microphone", MaxChannels = 1 },
    };

    private static readonly uint[] rates = { 8000, 11025, 22050, 44100, 48000 };
    private static readonly object gate = new object();
    private static readonly int epoch = Environment.TickCount;
    private static readonly Output[] openOutputs = new Output[2];
    private static readonly Input[] openInputs = new Input[2];

    internal static uint Count(bool output)
    {
        return (uint)(output ? outputCaps : inputCaps).Length;
    }

    // null when there is no such device.
    internal static Caps GetCaps(uint id, bool output)
    {
        Caps[] caps = output ? outputCaps : inputCaps;
        return id < caps.Length ? caps[id] : null;
    }

    internal static bool SupportsFormat(uint id, bool output, uint samplesPerSec, ushort bits, ushort channels)
    {
        Caps caps = GetCaps(id, output);
        return caps != null && Array.IndexOf(rates, samplesPerSec) >= 0 && (bits == 8 || bits == 16) && channels >= 1 && channels <= caps.MaxChannels;
    }

    // Opens a device; null when there is no such device, it does not take the format or it is
    // already open.
    internal static Output OpenOutput(uint id, uint samplesPerSec, ushort bits, ushort channels)
    {
        lock (gate)
        {
            if (!SupportsFormat(id, true, samplesPerSec, bits, channels) || openOutputs[id] != null)
            {
                return null;
            }
            return openOutputs[id] = new Output(id, samplesPerSec, bits, channels);
        }
    }

    internal static Input OpenInput(uint id, uint samplesPerSec, ushort bits, ushort channels, int capacity)
    {
        lock (gate)
        {
            if (!SupportsFormat(id, false, samplesPerSec, bits, channels) || openInputs[id] != null)
            {
                return null;
            }
            return openInputs[id] = new Input(id, samplesPerSec, bits, channels, capacity);
        }
    }

    internal abstract class Device
    {
        internal readonly uint Id;
        internal readonly int ByteRate, Block;

        protected Device(uint id, uint samplesPerSec, ushort bits, ushort channels)
        {
            Id = id;
            Block = bits / 8 * channels;
            ByteRate = (int)samplesPerSec * Block;
        }

        // The byte of the device's stream that is due at this moment (block-aligned).
        internal long Position()
        {
            long ms = unchecked((uint)(Environment.TickCount - epoch));
            return ms * ByteRate / 1000 / Block * Block;
        }
    }

    internal sealed class Output : Device
    {
        // Queued buffers, each with the stream position where it starts playing.
        private readonly List<KeyValuePair<long, byte[]>> buffers = new List<KeyValuePair<long, byte[]>>();
        internal ushort VolumeLeft = 0xFFFF, VolumeRight = 0xFFFF;
        internal double Pitch = 1.0, PlaybackRate = 1.0;

        internal Output(uint id, uint samplesPerSec, ushort bits, ushort channels) : base(id, samplesPerSec, bits, channels) { }

        private long End()
        {
            KeyValuePair<long, byte[]> last = buffers.Count == 0 ? default : buffers[buffers.Count - 1];
            return Math.Max(Position(), last.Key + (last.Value?.Length ?? 0));
        }

        // Bytes taken but not yet played.
        internal int Queued()
        {
            lock (gate)
            {
                return (int)(End() - Position());
            }
        }

        // Plays the buffer after those already queued.
        internal void Write(byte[] data)
        {
            lock (gate)
            {
                openInputs[Id]?.Record();
                long now = Position();
                buffers.RemoveAll(b => b.Key + b.Value.Length <= now);
                buffers.Add(new KeyValuePair<long, byte[]>(End(), data));
            }
        }

        // The byte played at a stream position; -1 when nothing played there.
        internal int PlayedAt(long position)
        {
            foreach (KeyValuePair<long, byte[]> b in buffers)
            {
                if (position >= b.Key && position < b.Key + b.Value.Length)
                {
                    return b.Value[position - b.Key];
                }
            }
            return -1;
        }

        internal bool SetVolume(ushort left, ushort right)
        {
            Caps caps = outputCaps[Id];
            if (!caps.Volume)
            {
                return false;
            }
            VolumeLeft = left;
            VolumeRight = caps.IndependentVolume ? right : left;
            return true;
        }

        internal bool SetPitch(double pitch)
        {
            if (!outputCaps[Id].Pitch)
            {
                return false;
            }
            Pitch = pitch;
            return true;
        }

        internal bool SetPlaybackRate(double rate)
        {
            if (!outputCaps[Id].PlaybackRate)
            {
                return false;
            }
            PlaybackRate = rate;
            return true;
        }

        // Stops playing and drops what is queued.
        internal void Close()
        {
            lock (gate)
            {
                openInputs[Id]?.Record();
                openOutputs[Id] = null;
            }
        }
    }

    internal sealed class Input : Device
    {
        private readonly byte silence;
        private readonly int capacity;
        private readonly List<byte> recorded = new List<byte>();
        private long next;
        private bool running = true;

        // capacity: the bytes the device's buffers hold; what would not fit is lost.
        internal Input(uint id, uint samplesPerSec, ushort bits, ushort channels, int capacity) : base(id, samplesPerSec, bits, channels)
        {
            silence = bits == 8 ? (byte)128 : (byte)0;
            this.capacity = capacity;
            next = Position();
        }

        // Records up to now what the output of the same ID played.
        internal void Record()
        {
            long now = Position();
            Output output = openOutputs[Id];
            for (; running && next < now && recorded.Count < capacity; next++)
            {
                int played = output == null ? -1 : output.PlayedAt(next * output.ByteRate / ByteRate);
                recorded.Add(played < 0 ? silence : (byte)played);
            }
            next = now;
        }

        // Stops or restarts recording.
        internal void SetRunning(bool run)
        {
            lock (gate)
            {
                Record();
                running = run;
            }
        }

        // Hands over what was recorded since the last read.
        internal byte[] Read()
        {
            lock (gate)
            {
                Record();
                byte[] data = recorded.ToArray();
                recorded.Clear();
                return data;
            }
        }

        internal void Close()
        {
            lock (gate)
            {
                openInputs[Id] = null;
            }
        }
    }
}
