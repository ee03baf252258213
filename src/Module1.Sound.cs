/*
 * Runs sound input and output through two global lists of fixed-size instance records that
 * StartSound builds and FinishSound tears down. StartSound must come first, because every instance
 * call resolves its ID through GetSoundInstance, which also checks whether the device slot at +0
 * is set. StartOutput and StartInput check a sound profile against the device, copy its 20-byte
 * format into the instance, open the device and keep it in the slot; FinishOutput, FinishInput and
 * FinishSound close it again. Sound profiles are separate native blocks, so changing one after a
 * start leaves running instances alone. The volume helpers work on packet samples directly and
 * need no started instance.
 */
using System;
using System.Runtime.InteropServices;

// Sound: device capabilities, sound profiles and the input/output instances. The devices are the
// stand-in in stubs/SoundDevices.cs; an instance keeps its open device in a slot (GCHandle).
//
// The instance lists (SoundLists, 32 bytes): +0 the input vector of SoundInstanceInput* (begin,
// end, capacity end, allocator at +12), +16 the output vector of SoundInstanceOutput*, the same
// way. Instance IDs are indexes into them.
// A sound profile (SoundProfile, 20 bytes) is a PCM wave format: +0 format tag (1), +2 channels,
// +4 samples per second, +8 bytes per second, +12 block align, +14 bits per sample, +16 extra size.
// SoundInstanceOutput (36 bytes): +0 device slot (0 when not started), +4 device ID, +8 its
// format (a profile's 20 bytes), +28 msStoredDataCap, +32 timeGapCap.
// SoundInstanceInput (40 bytes): +0 device slot, +4 device ID, +8 format, +28 number of buffers,
// +32 buffer time length (ms), +36 paused byte.
internal struct SoundLists { }
/// <summary>
/// These types have no fields because their memory is reached only through pointers and byte
/// offsets.
/// </summary>
internal struct SoundProfile { }

internal partial class Module1
{
    /// <summary>
    /// Null while sound is not started. Every list access tests this first, StartSound sets it and
    /// FinishSound frees it and sets it back to null.
    /// </summary>
    internal static unsafe SoundLists* soundLists;
    // The last name GetDeviceName returned (valid until its next call).
    internal static unsafe sbyte* soundDeviceName;

    // The instance at an ID of a list (+0 inputs, +16 outputs); null after reporting an error.
    // started: whether the call needs the instance started (true) or not started (false).
    internal static unsafe void* GetSoundInstance(string command, int list, ulong id, bool started)
    {
        // list is a byte offset into SoundLists: 0 is the input vector and 16 the output vector.
        string kind = list == 0 ? "input" : "output";
        if (soundLists == null)
        {
            ReportNewError(command, "Sound is not started");
            return null;
        }
        void** begin = *(void***)((nint)soundLists + list);
        void** end = *(void***)((nint)soundLists + list + 4);
        // The count is the end pointer minus the begin pointer. With 3 instances, IDs 0 to 2 pass
        // and ID 3 is reported. Because id is unsigned, no negative index can reach begin[id].
        if (id >= (ulong)(end - begin))
        {
            ReportNewError(command, "The " + kind + " instance ID is out of range");
            return null;
        }
        void* instance = begin[id];
        // A nonzero slot at +0 marks an open device. The call fails both when it needs a started
        // instance and finds none and when it needs a free one and finds it started.
        if ((*(int*)instance != 0) != started)
        {
            ReportNewError(command, "The " + kind + " instance is " + (started ? "not started" : "already started"));
            return null;
        }
        return instance;
    }

    internal static unsafe SoundDevices.Output GetOutputDevice(string command, ulong id)
    {
        // This is for callers that need only the device, not the instance record.
        return GetOutputDevice(command, id, out _);
    }

    internal static unsafe SoundDevices.Output GetOutputDevice(string command, ulong id, out void* instance)
    {
        instance = GetSoundInstance(command, 16, id, true);
        // Reads back the device object kept in the instance's slot. The started check above makes
        // sure the slot is set.
        return instance == null ? null : (SoundDevices.Output)GetSlotObject((int*)instance, null);
    }

    internal static unsafe SoundDevices.Input GetInputDevice(string command, ulong id, out void* instance)
    {
        instance = GetSoundInstance(command, 0, id, true);
        return instance == null ? null : (SoundDevices.Input)GetSlotObject((int*)instance, null);
    }

    internal static unsafe SoundProfile* ToSoundProfile(string command, long profile)
    {
        // The handle is taken as a 32-bit address, the same form CreateSoundProfile returns.
        SoundProfile* result = (SoundProfile*)(nint)(int)profile;
        if (result == null)
        {
            ReportNewError(command, "The sound profile is null");
        }
        return result;
    }

    internal static unsafe void SetWaveFormat(SoundProfile* profile, uint samplesPerSec, ushort bits, ushort channels)
    {
        // The block is bytes per frame: 16 bits in stereo gives 2 × 2 = 4, so 44100 samples per
        // second gives 176400 bytes per second. Bits are divided by 8 first, which is why only 8
        // and 16 are accepted. The extra size at +16 is not written and keeps calloc's 0.
        ushort block = (ushort)(bits / 8 * channels);
        *(ushort*)profile = 1;
        *(ushort*)((nint)profile + 2) = channels;
        *(uint*)((nint)profile + 4) = samplesPerSec;
        *(uint*)((nint)profile + 8) = samplesPerSec * block;
        *(ushort*)((nint)profile + 12) = block;
        *(ushort*)((nint)profile + 14) = bits;
    }

    internal static unsafe SoundDevices.Caps GetSoundDeviceCaps(string command, uint deviceID, bool output)
    {
        // A null result means the device ID is beyond the devices of that direction.
        SoundDevices.Caps caps = SoundDevices.GetCaps(deviceID, output);
        if (caps == null)
        {
            ReportNewError(command, "The " + (output ? "output" : "input") + " device ID is out of range");
        }
        return caps;
    }

    // Checks a profile's format against a device, then copies it to the instance at +8.
    internal static unsafe bool TakeSoundFormat(string command, void* instance, uint deviceID, bool output, long soundFormat)
    {
        SoundProfile* profile = ToSoundProfile(command, soundFormat);
        // The device ID is checked before the format, so an unknown device is reported as out of
        // range rather than as unsupported.
        if (profile == null || GetSoundDeviceCaps(command, deviceID, output) == null)
        {
            return false;
        }
        // The profile's samples per second (+4), bits (+14) and channels (+2) are what the device
        // is asked about.
        if (!SoundDevices.SupportsFormat(deviceID, output, *(uint*)((nint)profile + 4), *(ushort*)((nint)profile + 14), *(ushort*)((nint)profile + 2)))
        {
            ReportNewError(command, "The device does not support the sound profile's format");
            return false;
        }
        // The instance keeps its own copy of the 20 bytes, so later changes to the profile, or its
        // deletion, do not reach it. The device ID is stored only after the format passes.
        memmove((void*)((nint)instance + 8), profile, 20u);
        *(uint*)((nint)instance + 4) = deviceID;
        return true;
    }

    // StartSound
    internal static unsafe int StartSound(ulong NoInputInstances, ulong NoOutputInstances)
    {
        // A second start would replace the lists and lose the first set of instances, so it is
        // refused.
        if (soundLists != null)
        {
            ReportNewError("StartSound", "Sound is already started");
            return -1;
        }
        // Each count must fit 24 bits: 16777215 passes and 16777216 is reported.
        if (NoInputInstances > 0xFFFFFFu || NoOutputInstances > 0xFFFFFFu)
        {
            ReportNewError("StartSound", "Too many instances");
            return -1;
        }
        uint inputs = (uint)NoInputInstances;
        uint outputs = (uint)NoOutputInstances;
        // The begin, end and capacity pointers are written only after every element is allocated.
        // Both end and capacity equal begin plus the count, because the lists keep their size
        // until FinishSound.
        soundLists = (SoundLists*)calloc(1u, 32u);
        // One spare element each, so that a count of 0 still gets memory.
        SoundInstanceInput** inputBegin = (SoundInstanceInput**)calloc(inputs + 1u, 4u);
        SoundInstanceOutput** outputBegin = (SoundInstanceOutput**)calloc(outputs + 1u, 4u);
        SoundInstanceInput* noInput = null;
        SoundInstanceOutput* noOutput = null;
        AssignInputs(inputBegin, inputs, &noInput, (NativeStandard.InputAllocator*)((nint)soundLists + 12));
        UninitializedFillOutputs(outputBegin, outputs, &noOutput, (NativeStandard.OutputAllocator*)((nint)soundLists + 28), NullOutputPointer(outputBegin), GetOutputIteratorTag(outputBegin, outputBegin));
        // Each instance gets its own zeroed record, so its slot starts at 0 and every ID begins
        // not started.
        for (uint index = 0u; index < inputs; index++)
        {
            inputBegin[index] = (SoundInstanceInput*)calloc(1u, 40u);
        }
        for (uint index = 0u; index < outputs; index++)
        {
            outputBegin[index] = (SoundInstanceOutput*)calloc(1u, 36u);
        }
        *(SoundInstanceInput***)soundLists = inputBegin;
        *(SoundInstanceInput***)((nint)soundLists + 4) = inputBegin + inputs;
        *(SoundInstanceInput***)((nint)soundLists + 8) = inputBegin + inputs;
        *(SoundInstanceOutput***)((nint)soundLists + 16) = outputBegin;
        *(SoundInstanceOutput***)((nint)soundLists + 20) = outputBegin + outputs;
        *(SoundInstanceOutput***)((nint)soundLists + 24) = outputBegin + outputs;
        return 0;
    }

    // FinishSound
    internal static unsafe int FinishSound()
    {
        if (soundLists == null)
        {
            ReportNewError("FinishSound", "Sound is not started");
            return -1;
        }
        // list takes the values 0 and 16, so both vectors are walked with one body.
        for (int list = 0; list <= 16; list += 16)
        {
            void** begin = *(void***)((nint)soundLists + list);
            void** end = *(void***)((nint)soundLists + list + 4);
            for (void** item = begin; item != end; item++)
            {
                // Only started instances hold a device. It is closed before FreeSlotObject so the
                // object is still reachable while it closes.
                if (*(int*)*item != 0)
                {
                    if (list == 0)
                    {
                        ((SoundDevices.Input)GetSlotObject((int*)*item, null)).Close();
                    }
                    else
                    {
                        ((SoundDevices.Output)GetSlotObject((int*)*item, null)).Close();
                    }
                    FreeSlotObject((int*)*item);
                }
                // Each record is freed, then its vector, then the list block.
                delete(*item);
            }
            delete(begin);
        }
        delete(soundLists);
        // Setting this back to null lets StartSound run again and makes later instance calls
        // report "Sound is not started".
        soundLists = null;
        return 0;
    }

    internal static unsafe ulong CountSoundInstances(string command, int list)
    {
        if (soundLists == null)
        {
            ReportNewError(command, "Sound is not started");
            return 0uL;
        }
        // The end pointer minus the begin pointer gives the count. 0 is returned both for an empty
        // list and, after an error, for sound not started.
        return (ulong)(*(void***)((nint)soundLists + list + 4) - *(void***)((nint)soundLists + list));
    }

    // GetNumInputInstances
    internal static unsafe ulong GetNumInputInstances()
    {
        return CountSoundInstances("GetNumInputInstances", 0);
    }

    // GetNumOutputInstances
    internal static unsafe ulong GetNumOutputInstances()
    {
        return CountSoundInstances("GetNumOutputInstances", 16);
    }

    // FinishOutput
    internal static unsafe int FinishOutput(ulong InstanceID)
    {
        // Needs a started output. An unknown or not-started ID returns -1 without touching
        // anything.
        SoundDevices.Output device = GetOutputDevice("FinishOutput", InstanceID, out void* instance);
        if (device == null)
        {
            return -1;
        }
        // The device is closed before its slot is released.
        device.Close();
        FreeSlotObject((int*)instance);
        return 0;
    }

    // PlayData
    internal static unsafe int PlayData(ulong InstanceID, long Packet)
    {
        SoundDevices.Output device = GetOutputDevice("PlayData", InstanceID, out void* instance);
        if (device == null)
        {
            return -1;
        }
        // The packet is checked after the instance, so a bad ID is reported first.
        if (Packet == 0L)
        {
            ReportNewError("PlayData", "The packet is null");
            return -1;
        }
        // What would be queued past msStoredDataCap is dropped.
        long cap = *(uint*)((nint)instance + 28) * device.ByteRate / 1000;
        // Example: a cap of 500 ms at 176400 bytes per second is 88200 bytes. With 80001 bytes
        // queued, the room is 8199 and a 10000-byte packet is cut to 8199. A queue already past
        // the cap gives a room of 0.
        long size = Math.Min(PacketUsedSize(ToPacket(Packet)), Math.Max(0L, cap - device.Queued()));
        // The size is rounded down to whole blocks so the device never gets part of a frame: 8199
        // % 4 = 3 leaves 8196.
        size -= size % device.Block;
        if (size > 0)
        {
            // The bytes are copied into a managed array because the device's Write takes one.
            byte[] data = new byte[size];
            Marshal.Copy((IntPtr)PacketData(ToPacket(Packet)), data, 0, (int)size);
            device.Write(data);
        }
        // This returns 0 even when nothing was written because there was no room.
        return 0;
    }

    // The packet's samples of 8 (unsigned, 128 silence) or 16 bits (signed little-endian) and
    // their full scale; -1 after reporting an error, else 0 (a packet with no memory: no samples).
    internal static unsafe int GetSoundSamples(string command, ushort BitsPerSample, long Packet, out byte* data, out uint count, out int fullScale)
    {
        data = null;
        count = 0u;
        // Full scale is set before validation, so it holds a value even on the error paths.
        fullScale = BitsPerSample == 8 ? 128 : 32768;
        if (BitsPerSample != 8 && BitsPerSample != 16)
        {
            ReportNewError(command, "Bits per sample must be 8 or 16");
            return -1;
        }
        if (Packet == 0L)
        {
            ReportNewError(command, "The packet is null");
            return -1;
        }
        // The count is whole samples: 5 bytes of 16-bit data give 2 samples and the last byte is
        // ignored.
        count = PacketUsedSize(ToPacket(Packet)) / (BitsPerSample / 8u);
        data = PacketData(ToPacket(Packet));
        return 0;
    }

    // SetDataVolume
    internal static unsafe int SetDataVolume(ushort BitsPerSample, long Packet, double PercentageChange)
    {
        if (GetSoundSamples("SetDataVolume", BitsPerSample, Packet, out byte* data, out uint count, out int fullScale) != 0)
        {
            return -1;
        }
        // The change is a percentage: +50 gives a factor of 1.5, -100 gives 0 (silence) and 0
        // leaves samples unchanged.
        double factor = (100.0 + PercentageChange) / 100.0;
        for (uint index = 0u; index < count; index++)
        {
            // 8-bit samples are shifted to signed by subtracting 128, so all the arithmetic below
            // runs around 0.
            int sample = BitsPerSample == 8 ? data[index] - 128 : ((short*)data)[index];
            // The result is rounded half to even and clamped to the signed range. A 16-bit 30000
            // at 1.5 becomes 45000, which clamps to 32767. An 8-bit byte 0 (-128) at 1.5 becomes
            // -192, which clamps to -128.
            sample = (int)Math.Max(-fullScale, Math.Min(fullScale - 1, Math.Round(sample * factor)));
            if (BitsPerSample == 8)
            {
                // Adding 128 turns the clamped value back into the unsigned 8-bit form.
                data[index] = (byte)(sample + 128);
            }
            else
            {
                ((short*)data)[index] = (short)sample;
            }
        }
        return 0;
    }

    // GetDataVolume
    internal static unsafe int GetDataVolume(ushort BitsPerSample, long Packet)
    {
        if (GetSoundSamples("GetDataVolume", BitsPerSample, Packet, out byte* data, out uint count, out int fullScale) != 0)
        {
            return -1;
        }
        // An empty packet leaves this at 0, so the result is 0.
        int loudest = 0;
        for (uint index = 0u; index < count; index++)
        {
            // The short is widened to int first, so Math.Abs(-32768) gives 32768 without overflow.
            loudest = Math.Max(loudest, Math.Abs(BitsPerSample == 8 ? data[index] - 128 : ((short*)data)[index]));
        }
        // The peak is given as a whole percentage of full scale: 16-bit 16384 gives 50, 32768
        // gives 100, and an 8-bit byte 0 gives 128 * 100 / 128 = 100.
        return loudest * 100 / fullScale;
    }

    // A field of a started instance's format (+8) or settings; 0 after reporting an error.
    internal static unsafe uint GetSoundInstanceField(string command, int list, ulong id, int offset, bool word)
    {
        void* instance = GetSoundInstance(command, list, id, true);
        if (instance == null)
        {
            return 0u;
        }
        // word picks a 16-bit read. The 0 returned after an error is also a possible field value.
        return word ? *(ushort*)((nint)instance + offset) : *(uint*)((nint)instance + offset);
    }

    // GetOutputChannels
    internal static unsafe ushort GetOutputChannels(ulong InstanceID)
    {
        // The format starts at +8, so channels (+2 in the format) sit at 10, samples per second at
        // 12 and bits at 8 + 14 = 22.
        return (ushort)GetSoundInstanceField("GetOutputChannels", 16, InstanceID, 10, true);
    }

    // GetOutputSamplesPerSec
    internal static unsafe ulong GetOutputSamplesPerSec(ulong InstanceID)
    {
        return GetSoundInstanceField("GetOutputSamplesPerSec", 16, InstanceID, 12, false);
    }

    // GetOutputBitsPerSample
    internal static unsafe ushort GetOutputBitsPerSample(ulong InstanceID)
    {
        return (ushort)GetSoundInstanceField("GetOutputBitsPerSample", 16, InstanceID, 22, true);
    }

    // GetOutputStoredDataCap
    internal static unsafe ulong GetOutputStoredDataCap(ulong InstanceID)
    {
        return GetSoundInstanceField("GetOutputStoredDataCap", 16, InstanceID, 28, false);
    }

    // GetOutputLastAddedCap
    internal static unsafe ulong GetOutputLastAddedCap(ulong InstanceID)
    {
        // This reads the timeGapCap stored at +32 by StartOutput.
        return GetSoundInstanceField("GetOutputLastAddedCap", 16, InstanceID, 32, false);
    }

    // GetHardwarePlaybackRate
    internal static unsafe double GetHardwarePlaybackRate(ulong InstanceID)
    {
        SoundDevices.Output device = GetOutputDevice("GetHardwarePlaybackRate", InstanceID);
        // 0.0 after an error. The value otherwise comes from the device as it stands.
        return device == null ? 0.0 : device.PlaybackRate;
    }

    // GetHardwarePitch
    internal static unsafe double GetHardwarePitch(ulong InstanceID)
    {
        SoundDevices.Output device = GetOutputDevice("GetHardwarePitch", InstanceID);
        return device == null ? 0.0 : device.Pitch;
    }

    // GetHardwareVolumeLeft
    internal static unsafe ushort GetHardwareVolumeLeft(ulong InstanceID)
    {
        SoundDevices.Output device = GetOutputDevice("GetHardwareVolumeLeft", InstanceID);
        return device == null ? (ushort)0 : device.VolumeLeft;
    }

    // GetHardwareVolumeRight
    internal static unsafe ushort GetHardwareVolumeRight(ulong InstanceID)
    {
        SoundDevices.Output device = GetOutputDevice("GetHardwareVolumeRight", InstanceID);
        return device == null ? (ushort)0 : device.VolumeRight;
    }

    // SetHardwarePlaybackRate
    internal static unsafe int SetHardwarePlaybackRate(ulong InstanceID, double Rate)
    {
        SoundDevices.Output device = GetOutputDevice("SetHardwarePlaybackRate", InstanceID);
        if (device == null)
        {
            return -1;
        }
        // A false result from the device means the control is missing, and it is reported as such.
        if (!device.SetPlaybackRate(Rate))
        {
            ReportNewError("SetHardwarePlaybackRate", "The device has no playback rate control");
            return -1;
        }
        return 0;
    }

    // SetHardwarePitch
    internal static unsafe int SetHardwarePitch(ulong InstanceID, double Pitch)
    {
        SoundDevices.Output device = GetOutputDevice("SetHardwarePitch", InstanceID);
        if (device == null)
        {
            return -1;
        }
        if (!device.SetPitch(Pitch))
        {
            ReportNewError("SetHardwarePitch", "The device has no pitch control");
            return -1;
        }
        return 0;
    }

    // SetHardwareVolume
    internal static unsafe int SetHardwareVolume(ulong InstanceID, ushort Left, ushort Right)
    {
        SoundDevices.Output device = GetOutputDevice("SetHardwareVolume", InstanceID);
        if (device == null)
        {
            return -1;
        }
        if (!device.SetVolume(Left, Right))
        {
            ReportNewError("SetHardwareVolume", "The device has no volume control");
            return -1;
        }
        return 0;
    }

    // FinishInput
    internal static unsafe int FinishInput(ulong InstanceID)
    {
        SoundDevices.Input device = GetInputDevice("FinishInput", InstanceID, out void* instance);
        if (device == null)
        {
            return -1;
        }
        device.Close();
        FreeSlotObject((int*)instance);
        return 0;
    }

    internal static unsafe int PauseSoundInput(string command, ulong InstanceID, bool paused)
    {
        SoundDevices.Input device = GetInputDevice(command, InstanceID, out void* instance);
        if (device == null)
        {
            return -1;
        }
        // The device state changes first, then the flag at +36 that GetInputPaused and
        // GetInputUnpaused read.
        device.SetRunning(!paused);
        *(byte*)((nint)instance + 36) = paused ? (byte)1 : (byte)0;
        return 0;
    }

    // PauseInput
    internal static unsafe int PauseInput(ulong InstanceID)
    {
        return PauseSoundInput("PauseInput", InstanceID, true);
    }

    // UnpauseInput
    internal static unsafe int UnpauseInput(ulong InstanceID)
    {
        return PauseSoundInput("UnpauseInput", InstanceID, false);
    }

    // GetInputData
    internal static unsafe ulong GetInputData(ulong InstanceID, long Packet)
    {
        SoundDevices.Input device = GetInputDevice("GetInputData", InstanceID, out _);
        if (device == null)
        {
            return 0uL;
        }
        if (Packet == 0L)
        {
            ReportNewError("GetInputData", "The packet is null");
            return 0uL;
        }
        // The data comes from the device's Read. A zero-length array pins to a null pointer with
        // length 0.
        byte[] data = device.Read();
        fixed (byte* bytes = data)
        {
            SetPacketData(ToPacket(Packet), bytes, (uint)data.Length);
        }
        // Returns the byte count. 0 comes both from an error and from a read with no data.
        return (ulong)data.Length;
    }

    // GetInputUnpaused
    internal static unsafe int GetInputUnpaused(ulong InstanceID)
    {
        void* instance = GetSoundInstance("GetInputUnpaused", 0, InstanceID, true);
        // Paused is stored as 0 or 1, so 1 minus the flag gives the opposite.
        return instance == null ? -1 : 1 - *(byte*)((nint)instance + 36);
    }

    // GetInputPaused
    internal static unsafe int GetInputPaused(ulong InstanceID)
    {
        void* instance = GetSoundInstance("GetInputPaused", 0, InstanceID, true);
        return instance == null ? -1 : *(byte*)((nint)instance + 36);
    }

    // GetInputChannels
    internal static unsafe ushort GetInputChannels(ulong InstanceID)
    {
        return (ushort)GetSoundInstanceField("GetInputChannels", 0, InstanceID, 10, true);
    }

    // GetInputSamplesPerSec
    internal static unsafe ulong GetInputSamplesPerSec(ulong InstanceID)
    {
        return GetSoundInstanceField("GetInputSamplesPerSec", 0, InstanceID, 12, false);
    }

    // GetInputBitsPerSample
    internal static unsafe ushort GetInputBitsPerSample(ulong InstanceID)
    {
        return (ushort)GetSoundInstanceField("GetInputBitsPerSample", 0, InstanceID, 22, true);
    }

    // GetInputNoBuffers
    internal static unsafe ulong GetInputNoBuffers(ulong InstanceID)
    {
        return GetSoundInstanceField("GetInputNoBuffers", 0, InstanceID, 28, false);
    }

    // GetInputTimeLength
    internal static unsafe ulong GetInputTimeLength(ulong InstanceID)
    {
        return GetSoundInstanceField("GetInputTimeLength", 0, InstanceID, 32, false);
    }

    // GetNumInputDevices
    internal static unsafe ulong GetNumInputDevices()
    {
        return SoundDevices.Count(false);
    }

    // GetNumOutputDevices
    internal static unsafe ulong GetNumOutputDevices()
    {
        return SoundDevices.Count(true);
    }

    // GetDeviceManuID
    internal static unsafe ushort GetDeviceManuID(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        return GetSoundDeviceCaps("GetDeviceManuID", DeviceID, Output)?.ManufacturerID ?? 0;
    }

    // GetDeviceProductID
    internal static unsafe ushort GetDeviceProductID(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        return GetSoundDeviceCaps("GetDeviceProductID", DeviceID, Output)?.ProductID ?? 0;
    }

    // GetDeviceDriverMinorVersion
    internal static unsafe byte GetDeviceDriverMinorVersion(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        return GetSoundDeviceCaps("GetDeviceDriverMinorVersion", DeviceID, Output)?.DriverMinor ?? 0;
    }

    // GetDeviceDriverMajorVersion
    internal static unsafe byte GetDeviceDriverMajorVersion(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        return GetSoundDeviceCaps("GetDeviceDriverMajorVersion", DeviceID, Output)?.DriverMajor ?? 0;
    }

    // GetDeviceName
    internal static unsafe sbyte* GetDeviceName(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        SoundDevices.Caps caps = GetSoundDeviceCaps("GetDeviceName", DeviceID, Output);
        if (caps == null)
        {
            return null;
        }
        // The previous name is freed first, so a pointer from an earlier call becomes invalid. A
        // failed lookup returns above and keeps the old name alive.
        free(soundDeviceName);
        soundDeviceName = NewNativeString(caps.Name);
        return soundDeviceName;
    }

    // CreateSoundProfile: high quality at first.
    internal static unsafe long CreateSoundProfile()
    {
        // calloc leaves the extra size at 0. SetWaveFormat fills the rest with 44100 samples per
        // second, 16 bits and 2 channels.
        SoundProfile* profile = (SoundProfile*)calloc(1u, 20u);
        SetWaveFormat(profile, 44100u, 16, 2);
        // The handle is the address, which ToSoundProfile reads back as a 32-bit pointer.
        return (nint)profile;
    }

    // DeleteSoundProfile
    internal static unsafe int DeleteSoundProfile(long profile)
    {
        SoundProfile* target = ToSoundProfile("DeleteSoundProfile", profile);
        if (target == null)
        {
            return -1;
        }
        delete(target);
        return 0;
    }

    // SetSoundProfile: khz is samples per second.
    internal static unsafe int SetSoundProfile(long profile, uint khz, ushort bitsPerSample, ushort channels)
    {
        SoundProfile* target = ToSoundProfile("SetSoundProfile", profile);
        if (target == null)
        {
            return -1;
        }
        // Rejects 0 samples, 0 channels and any bit depth except 8 and 16. For example, 22050 Hz
        // with 12 bits is refused and nothing is written.
        if (khz == 0u || (bitsPerSample != 8 && bitsPerSample != 16) || channels == 0)
        {
            ReportNewError("SetSoundProfile", "The format must have samples, 8 or 16 bits and channels");
            return -1;
        }
        SetWaveFormat(target, khz, bitsPerSample, channels);
        return 0;
    }

    // A quality preset's format on the profile.
    internal static unsafe int SetSoundProfilePreset(string command, long profile, uint samplesPerSecond, ushort bitsPerSample, ushort channels)
    {
        SoundProfile* target = ToSoundProfile(command, profile);
        if (target == null)
        {
            return -1;
        }
        // The presets pass fixed valid values, so the range check of SetSoundProfile is not
        // repeated.
        SetWaveFormat(target, samplesPerSecond, bitsPerSample, channels);
        return 0;
    }

    // SetSoundProfileHighQuality
    internal static unsafe int SetSoundProfileHighQuality(long profile) => SetSoundProfilePreset("SetSoundProfileHighQuality", profile, 44100u, 16, 2);

    // SetSoundProfileMediumQuality
    internal static unsafe int SetSoundProfileMediumQuality(long profile) => SetSoundProfilePreset("SetSoundProfileMediumQuality", profile, 22050u, 16, 1);

    // SetSoundProfileLowQuality
    internal static unsafe int SetSoundProfileLowQuality(long profile) => SetSoundProfilePreset("SetSoundProfileLowQuality", profile, 11025u, 8, 1);

    // GetSoundProfileChannels
    internal static unsafe ushort GetSoundProfileChannels(long profile)
    {
        SoundProfile* target = ToSoundProfile("GetSoundProfileChannels", profile);
        // Channels at +2. 0 means the handle was null, because SetSoundProfile never stores 0
        // channels.
        return target == null ? (ushort)0 : *(ushort*)((nint)target + 2);
    }

    // GetSoundProfileSamplesPerSecond
    internal static unsafe uint GetSoundProfileSamplesPerSecond(long profile)
    {
        SoundProfile* target = ToSoundProfile("GetSoundProfileSamplesPerSecond", profile);
        return target == null ? 0u : *(uint*)((nint)target + 4);
    }

    // GetSoundProfileBitsPerSample
    internal static unsafe ushort GetSoundProfileBitsPerSample(long profile)
    {
        SoundProfile* target = ToSoundProfile("GetSoundProfileBitsPerSample", profile);
        return target == null ? (ushort)0 : *(ushort*)((nint)target + 14);
    }

    // StartOutput
    internal static unsafe int StartOutput(ulong instanceID, uint outputDeviceID, ulong msStoredDataCap, ulong timeGapCap, long soundFormat)
    {
        void* instance = GetSoundInstance("StartOutput", 16, instanceID, false);
        // Needs a not-started instance. A failure in TakeSoundFormat has already reported its own
        // error.
        if (instance == null || !TakeSoundFormat("StartOutput", instance, outputDeviceID, true, soundFormat))
        {
            return -1;
        }
        // The device is opened from the instance's copied format: samples at +12, bits at +22,
        // channels at +10.
        SoundDevices.Output device = SoundDevices.OpenOutput(outputDeviceID, *(uint*)((nint)instance + 12), *(ushort*)((nint)instance + 22), *(ushort*)((nint)instance + 10));
        // If the open fails, the format and device ID are already stored but the slot stays 0, so
        // the instance is still not started.
        if (device == null)
        {
            ReportNewError("StartOutput", "Opening the output device (it is in use)");
            return -1;
        }
        *(uint*)((nint)instance + 28) = (uint)msStoredDataCap;
        *(uint*)((nint)instance + 32) = (uint)timeGapCap;
        // Keeping the device in the slot at +0 is the last step. Once the slot is set,
        // GetSoundInstance counts the instance as started.
        GetSlotObject((int*)instance, () => device);
        return 0;
    }

    // StartInput: the device's buffers hold numBuffers times buffTimeLength ms.
    internal static unsafe int StartInput(ulong instanceID, uint inputDeviceID, ulong numBuffers, ulong buffTimeLength, long soundFormat)
    {
        void* instance = GetSoundInstance("StartInput", 0, instanceID, false);
        if (instance == null || !TakeSoundFormat("StartInput", instance, inputDeviceID, false, soundFormat))
        {
            return -1;
        }
        // +16 is the copied format's bytes per second. Example: 4 buffers × 250 ms = 1000 ms at
        // 176400 bytes per second gives 176400 bytes. The time is capped at int.MaxValue ms before
        // multiplying.
        long capacity = (long)Math.Min(numBuffers * buffTimeLength, int.MaxValue) * *(uint*)((nint)instance + 16) / 1000;
        // The capacity is capped again to fit the int parameter.
        SoundDevices.Input device = SoundDevices.OpenInput(inputDeviceID, *(uint*)((nint)instance + 12), *(ushort*)((nint)instance + 22), *(ushort*)((nint)instance + 10), (int)Math.Min(capacity, int.MaxValue));
        if (device == null)
        {
            ReportNewError("StartInput", "Opening the input device (it is in use)");
            return -1;
        }
        *(uint*)((nint)instance + 28) = (uint)numBuffers;
        *(uint*)((nint)instance + 32) = (uint)buffTimeLength;
        *(byte*)((nint)instance + 36) = 0;
        // The paused flag above is cleared first, so a reused instance starts unpaused once this
        // marks it started.
        GetSlotObject((int*)instance, () => device);
        return 0;
    }

    // GetDeviceFormatSupport
    internal static unsafe int GetDeviceFormatSupport(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output, uint khz, ushort bits, ushort channels)
    {
        if (GetSoundDeviceCaps("GetDeviceFormatSupport", deviceID, output) == null)
        {
            return -1;
        }
        // The device ID is checked first, so -1 means an unknown device, 1 a supported format and
        // 0 an unsupported one.
        return SoundDevices.SupportsFormat(deviceID, output, khz, bits, channels) ? 1 : 0;
    }

    // GetDeviceMaxChannels
    internal static unsafe ushort GetDeviceMaxChannels(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output)
    {
        return GetSoundDeviceCaps("GetDeviceMaxChannels", deviceID, output)?.MaxChannels ?? 0;
    }

    // A yes/no capability of an output device: 1, 0, or -1 after reporting an error.
    internal static int OutputDeviceSupports(string command, uint outputDeviceID, Func<SoundDevices.Caps, bool> answer)
    {
        SoundDevices.Caps caps = GetSoundDeviceCaps(command, outputDeviceID, true);
        // Asks only about output devices, because the ID is looked up with output set to true.
        return caps == null ? -1 : answer(caps) ? 1 : 0;
    }

    // GetIndependentVolumeControlSupported
    internal static unsafe int GetIndependentVolumeControlSupported(uint outputDeviceID)
    {
        return OutputDeviceSupports("GetIndependentVolumeControlSupported", outputDeviceID, caps => caps.IndependentVolume);
    }

    // GetVolumeControlSupported
    internal static unsafe int GetVolumeControlSupported(uint outputDeviceID)
    {
        return OutputDeviceSupports("GetVolumeControlSupported", outputDeviceID, caps => caps.Volume);
    }

    // GetSampleAccurate
    internal static unsafe int GetSampleAccurate(uint outputDeviceID)
    {
        return OutputDeviceSupports("GetSampleAccurate", outputDeviceID, caps => caps.SampleAccurate);
    }

    // GetPlaybackRateControlSupported
    internal static unsafe int GetPlaybackRateControlSupported(uint outputDeviceID)
    {
        return OutputDeviceSupports("GetPlaybackRateControlSupported", outputDeviceID, caps => caps.PlaybackRate);
    }

    // GetPitchControlSupported
    internal static unsafe int GetPitchControlSupported(uint outputDeviceID)
    {
        return OutputDeviceSupports("GetPitchControlSupported", outputDeviceID, caps => caps.Pitch);
    }
}
