/*
 * Exercises the sound calls: device listing and capabilities, sound profiles and the formats they
 * give input and output instances, hardware volume, pitch and rate, an output recorded by the
 * input of the same device, pausing input, and scaling the volume of 8- and 16-bit sample data.
 * StartSound takes the input count then the output count, as the counts 2 and 3 read back show;
 * each instance is then started on a device with a profile. FinishSound runs in a finally block,
 * so a failed assertion does not leave devices in use for the next test. MakePacket and Read move
 * sample bytes between arrays and packets.
 */
using System;
using System.Threading;
using Xunit;

// Sound through the stand-in devices (stubs/SoundDevices.cs): 2 outputs, 2 inputs; output 1 has
// no pitch, playback-rate or independent volume control.
[Collection("native")]
public class SoundTests
{
    [Fact]
    public void DevicesReportTheirCapabilities()
    {
        // Device calls take a device index plus true for output or false for input.
        Assert.Equal(2u, NetworkApi.GetNumOutputDevices());
        Assert.Equal(2uL, NativeNetworkApi.GetNumInputDevices());
        Assert.Equal("Stand-in Speakers", NetworkApi.GetDeviceName(0, true));
        Assert.Equal("Stand-in Microphone", NativeNetworkApi.GetDeviceName(1, false));
        Assert.Equal(1, NetworkApi.GetDeviceManuID(0, true));
        Assert.Equal(202, NativeNetworkApi.GetDeviceProductID(1, false));
        Assert.Equal(2, NetworkApi.GetDeviceDriverMajorVersion(0, true));
        Assert.Equal(5, NetworkApi.GetDeviceDriverMinorVersion(0, true));
        // Output 1 has a single channel, which is why 44100 Hz 16-bit stereo is reported as
        // supported on output 0 (1) but not on output 1 (0).
        Assert.Equal(1, NetworkApi.GetDeviceMaxChannels(1, true));
        Assert.Equal(1, NetworkApi.GetDeviceFormatSupport(0, true, 44100, 16, 2));
        Assert.Equal(0, NativeNetworkApi.GetDeviceFormatSupport(1, true, 44100, 16, 2));
        // All five capability flags of output 0 are 1; output 1 keeps only the volume flag.
        Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { NetworkApi.GetVolumeControlSupported(0), NetworkApi.GetIndependentVolumeControlSupported(0),
            NetworkApi.GetPitchControlSupported(0), NetworkApi.GetPlaybackRateControlSupported(0), NetworkApi.GetSampleAccurate(0) });
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, new[] { NativeNetworkApi.GetVolumeControlSupported(1), NativeNetworkApi.GetIndependentVolumeControlSupported(1),
            NativeNetworkApi.GetPitchControlSupported(1), NativeNetworkApi.GetPlaybackRateControlSupported(1), NativeNetworkApi.GetSampleAccurate(1) });
        NetworkApi.ClearErrorFlag();
        // Index 2 is past the last device: the name getter returns null, and the int getter
        // returns -1 and records its name.
        Assert.Null(NetworkApi.GetDeviceName(2, true));
        Assert.Equal(-1, NetworkApi.GetPitchControlSupported(2));
        Assert.Equal("GetPitchControlSupported", NetworkApi.GetErrorCommand());
        NetworkApi.ClearErrorFlag();
    }

    [Fact]
    public void InstancesUseTheirProfilesFormat()
    {
        int low = NetworkApi.CreateSoundProfile();
        long custom = NativeNetworkApi.CreateSoundProfile();
        // Two input and three output instances, as the counts checked below confirm.
        Assert.Equal(0, NetworkApi.StartSound(2, 3));
        try
        {
            // A new profile starts at 44100 samples per second; the low-quality preset turns it
            // into 11025 Hz, 8 bits and 1 channel.
            Assert.Equal(44100u, NetworkApi.GetSoundProfileSamplesPerSecond(low));
            Assert.Equal(0, NetworkApi.SetSoundProfileLowQuality(low));
            Assert.Equal((11025u, 8, 1), (NetworkApi.GetSoundProfileSamplesPerSecond(low), NetworkApi.GetSoundProfileBitsPerSample(low), NetworkApi.GetSoundProfileChannels(low)));
            Assert.Equal(0, NativeNetworkApi.SetSoundProfile(custom, 22050, 16, 2));
            // 12 bits per sample is refused with -1, and the profile keeps 22050 Hz, 16 bits and 2
            // channels, as output 2 reports once started with it.
            Assert.Equal(-1, NativeNetworkApi.SetSoundProfile(custom, 22050, 12, 2));
            Assert.Equal((2u, 3uL), (NetworkApi.GetNumInputInstances(), NativeNetworkApi.GetNumOutputInstances()));

            // StartOutput takes the instance, the device, the stored-data cap, the last-added cap
            // and the profile handle; the two caps read back as 500 and 40.
            Assert.Equal(0, NetworkApi.StartOutput(2, 0, 500, 40, (int)custom));
            Assert.Equal((22050u, 16, 2), (NetworkApi.GetOutputSamplesPerSec(2), NetworkApi.GetOutputBitsPerSample(2), NetworkApi.GetOutputChannels(2)));
            Assert.Equal((500uL, 40uL), (NativeNetworkApi.GetOutputStoredDataCap(2), NativeNetworkApi.GetOutputLastAddedCap(2)));
            // StartInput takes the instance, the device, the buffer count, the time length and the
            // profile, so input 1 on device 1 reports the low profile's format.
            Assert.Equal(0, NativeNetworkApi.StartInput(1, 1, 4, 250, low));
            Assert.Equal((11025uL, 8, 1), (NativeNetworkApi.GetInputSamplesPerSec(1), NativeNetworkApi.GetInputBitsPerSample(1), NativeNetworkApi.GetInputChannels(1)));
            Assert.Equal((4u, 250u), (NetworkApi.GetInputNoBuffers(1), NetworkApi.GetInputTimeLength(1)));

            // The device is in use; the other output device takes one channel only.
            Assert.Equal(-1, NetworkApi.StartOutput(0, 0, 500, 40, (int)custom));
            // The two-channel profile cannot run on one-channel device 1, and the refusal is
            // reported as a format mismatch.
            Assert.Equal(-1, NetworkApi.StartOutput(0, 1, 500, 40, (int)custom));
            Assert.Equal("The device does not support the sound profile's format", NetworkApi.GetErrorOperation());
            // Finishing output 2 frees device 0, so the start that failed above now succeeds.
            Assert.Equal(0, NetworkApi.FinishOutput(2));
            Assert.Equal(0, NetworkApi.StartOutput(0, 0, 500, 40, (int)custom));
        }
        finally
        {
            NetworkApi.FinishSound();
            NetworkApi.DeleteSoundProfile(low);
            NativeNetworkApi.DeleteSoundProfile(custom);
            NetworkApi.ClearErrorFlag();
        }
    }

    [Fact]
    public void HardwareControlsWhereTheDeviceHasThem()
    {
        int profile = NetworkApi.CreateSoundProfile();
        NetworkApi.SetSoundProfileMediumQuality(profile);
        // No inputs and two outputs, which are placed on devices 0 and 1.
        Assert.Equal(0, NetworkApi.StartSound(0, 2));
        try
        {
            Assert.Equal(0, NetworkApi.StartOutput(0, 0, 500, 0, profile));
            Assert.Equal(0, NetworkApi.StartOutput(1, 1, 500, 0, profile));
            // Volume is given left then right; volume, pitch and rate all read back exactly as set
            // on device 0.
            Assert.Equal(0, NetworkApi.SetHardwareVolume(0, 1000, 2000));
            Assert.Equal(0, NativeNetworkApi.SetHardwarePitch(0, 1.5));
            Assert.Equal(0, NetworkApi.SetHardwarePlaybackRate(0, 0.5));
            Assert.Equal((1000, 2000, 1.5, 0.5), (NetworkApi.GetHardwareVolumeLeft(0), NetworkApi.GetHardwareVolumeRight(0), NetworkApi.GetHardwarePitch(0), NativeNetworkApi.GetHardwarePlaybackRate(0)));

            // Output 1 has one volume for both sides and no pitch or rate control.
            Assert.Equal(0, NativeNetworkApi.SetHardwareVolume(1, 3000, 4000));
            // Device 1 has one volume, so both sides read the left value 3000 and the right value
            // 4000 is not kept.
            Assert.Equal((3000, 3000), (NativeNetworkApi.GetHardwareVolumeLeft(1), NativeNetworkApi.GetHardwareVolumeRight(1)));
            // Pitch and rate are refused with -1 on device 1 and both stay at 1.0.
            Assert.Equal(-1, NetworkApi.SetHardwarePitch(1, 2.0));
            Assert.Equal("SetHardwarePitch", NetworkApi.GetErrorCommand());
            Assert.Equal(-1, NetworkApi.SetHardwarePlaybackRate(1, 2.0));
            Assert.Equal((1.0, 1.0), (NetworkApi.GetHardwarePitch(1), NetworkApi.GetHardwarePlaybackRate(1)));
        }
        finally
        {
            NetworkApi.FinishSound();
            NetworkApi.DeleteSoundProfile(profile);
            NetworkApi.ClearErrorFlag();
        }
    }

    /// <summary>
    /// Reserves the array's length, then appends each byte, so the used size ends equal to the
    /// array's length.
    /// </summary>
    private static long MakePacket(byte[] data)
    {
        long packet = NativeNetworkApi.CreatePacket();
        NativeNetworkApi.SetMemorySize(packet, (ulong)data.Length);
        foreach (byte b in data)
        {
            NativeNetworkApi.AddUnsignedByte(packet, b);
        }
        return packet;
    }

    private static byte[] Read(long packet)
    {
        // The array is sized from the used size, and the cursor is rewound to 0 because each
        // GetUnsignedByte advances it.
        byte[] data = new byte[NativeNetworkApi.GetUsedSize(packet)];
        NativeNetworkApi.SetCursor(packet, 0);
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = NativeNetworkApi.GetUnsignedByte(packet);
        }
        return data;
    }

    [Fact]
    public void TheInputRecordsWhatTheOutputOfTheSameDevicePlayed()
    {
        int low = NetworkApi.CreateSoundProfile();
        NetworkApi.SetSoundProfileLowQuality(low);
        // The bytes run 1 to 100 and repeat, so none of them is 128, the value the recording holds
        // outside the played data; the first byte that is not 128 therefore marks where playback
        // starts.
        byte[] sent = new byte[2000];
        for (int i = 0; i < sent.Length; i++)
        {
            sent[i] = (byte)(i % 100 + 1);
        }
        long packet = MakePacket(sent);
        long recorded = NativeNetworkApi.CreatePacket();
        // One input and one output instance, both on device 0 with the low profile (11025 Hz, 8
        // bits, 1 channel).
        Assert.Equal(0, NetworkApi.StartSound(1, 1));
        try
        {
            Assert.Equal(0, NetworkApi.StartInput(0, 0, 4, 500, low));
            // 100 ms at 11025 bytes a second: the output keeps 1102 bytes, the rest is dropped.
            Assert.Equal(0, NativeNetworkApi.StartOutput(0, 0, 100, 0, low));
            Assert.Equal(0, NativeNetworkApi.PlayData(0, packet));
            var heard = new System.Collections.Generic.List<byte>();
            // Polls every 50 ms for up to 3 seconds or until 4000 bytes are heard; each
            // GetInputData result must match the used size of recorded, and all of that packet is
            // appended to heard.
            for (int start = Environment.TickCount; Environment.TickCount - start < 3000 && heard.Count < 4000;)
            {
                Thread.Sleep(50);
                ulong size = NativeNetworkApi.GetInputData(0, recorded);
                Assert.Equal(size, NativeNetworkApi.GetUsedSize(recorded));
                heard.AddRange(Read(recorded));
            }
            int first = heard.FindIndex(b => b != 128);
            Assert.True(first >= 0);
            // The 1102 bytes from the first non-128 byte equal the first 1102 bytes sent, and
            // every byte after them is 128, so only the head of the 2000-byte packet was played.
            Assert.Equal(new System.ArraySegment<byte>(sent, 0, 1102), heard.GetRange(first, 1102));
            Assert.All(heard.GetRange(first + 1102, heard.Count - first - 1102), b => Assert.Equal(128, b));
        }
        finally
        {
            NetworkApi.FinishSound();
            NetworkApi.DeleteSoundProfile(low);
            NativeNetworkApi.DeletePacket(packet);
            NativeNetworkApi.DeletePacket(recorded);
        }
    }

    [Fact]
    public void APausedInputRecordsNothing()
    {
        int profile = NetworkApi.CreateSoundProfile();
        int packet = NetworkApi.CreatePacket();
        Assert.Equal(0, NetworkApi.StartSound(1, 0));
        try
        {
            // Input 0 on device 0 with 2 buffers, a time length of 200 and a default profile.
            Assert.Equal(0, NetworkApi.StartInput(0, 0, 2, 200, profile));
            // The paused and unpaused getters return opposite flags: 0 and 1 while running, 1 and
            // 0 after PauseInput.
            Assert.Equal((0, 1), (NetworkApi.GetInputPaused(0), NetworkApi.GetInputUnpaused(0)));
            Assert.Equal(0, NetworkApi.PauseInput(0));
            Assert.Equal((1, 0), (NetworkApi.GetInputPaused(0), NetworkApi.GetInputUnpaused(0)));
            // This first read takes whatever was recorded before the pause, so the read after the
            // 60 ms wait covers only the paused time and must return 0 bytes.
            NetworkApi.GetInputData(0, packet);
            Thread.Sleep(60);
            Assert.Equal(0u, NetworkApi.GetInputData(0, packet));
            Assert.Equal(0, NativeNetworkApi.UnpauseInput(0));
            Thread.Sleep(60);
            // Silence at 44100 Hz, 16 bits, 2 channels: whole frames of zeros.
            uint size = NetworkApi.GetInputData(0, packet);
            // At 16 bits and 2 channels a frame is 2 × 2 = 4 bytes, so the size must be a positive
            // multiple of 4, and the volume of zero samples is 0.
            Assert.True(size > 0 && size % 4 == 0);
            Assert.Equal(0, NetworkApi.GetDataVolume(16, packet));
        }
        finally
        {
            NetworkApi.FinishSound();
            NetworkApi.DeleteSoundProfile(profile);
            NetworkApi.DeletePacket(packet);
        }
    }

    [Fact]
    public void DataVolumeOf8BitSamplesIsClippedAtFullScale()
    {
        // 8-bit samples are centred on 128, giving offsets 0, +64, -64 and +32; the largest, 64,
        // is half of 128, so the volume is 50.
        long packet = MakePacket(new byte[] { 128, 192, 64, 160 });
        Assert.Equal(50, NativeNetworkApi.GetDataVolume(8, packet));
        // The third argument of +100 doubles each offset to 0, +128, -128 and +64, giving 256, 0
        // and 192; 256 is clipped to 255, and the largest offset of 128 now reads as volume 100.
        Assert.Equal(0, NativeNetworkApi.SetDataVolume(8, packet, 100));
        Assert.Equal(new byte[] { 128, 255, 0, 192 }, Read(packet));
        Assert.Equal(100, NativeNetworkApi.GetDataVolume(8, packet));
        NativeNetworkApi.DeletePacket(packet);
    }

    [Fact]
    public void DataVolumeOf16BitSamplesScales()
    {
        int packet = NetworkApi.CreatePacket();
        NetworkApi.SetMemorySize(packet, 6);
        // Signed samples enter through the unsigned 16-bit adder by cast, 2 bytes each, filling
        // the 6 reserved bytes.
        foreach (short sample in new short[] { 1000, -16384, 8192 })
        {
            NetworkApi.AddUnsignedShort(packet, (ushort)sample);
        }
        // The largest magnitude, 16384, is half of 32768, so the volume is 50.
        Assert.Equal(50, NetworkApi.GetDataVolume(16, packet));
        // The third argument of -50 halves each sample to 500, -8192 and 4096, and the volume
        // falls to 25.
        Assert.Equal(0, NetworkApi.SetDataVolume(16, packet, -50));
        // The cursor is rewound because the writes left it at the end of the data.
        NetworkApi.SetCursor(packet, 0);
        Assert.Equal(new short[] { 500, -8192, 4096 }, new[] { (short)NetworkApi.GetUnsignedShort(packet), (short)NetworkApi.GetUnsignedShort(packet), (short)NetworkApi.GetUnsignedShort(packet) });
        Assert.Equal(25, NetworkApi.GetDataVolume(16, packet));
        NetworkApi.DeletePacket(packet);
        // A packet with no memory has no samples: nothing to scale, volume 0.
        packet = NetworkApi.CreatePacket();
        NetworkApi.ClearErrorFlag();
        // Both calls on the empty packet return 0 without setting the error flag.
        Assert.Equal(0, NetworkApi.GetDataVolume(16, packet));
        Assert.Equal(0, NetworkApi.SetDataVolume(16, packet, 50));
        Assert.False(NetworkApi.GetErrorFlag());
        NetworkApi.DeletePacket(packet);
    }

    [Fact]
    public void PlayDataNeedsAStartedOutput()
    {
        int packet = NetworkApi.CreatePacket();
        Assert.Equal(0, NetworkApi.StartSound(0, 1));
        try
        {
            NetworkApi.ClearErrorFlag();
            // Output 0 exists because StartSound created it, but it was never started, so PlayData
            // fails with -1.
            Assert.Equal(-1, NetworkApi.PlayData(0, packet));
            Assert.Equal("PlayData", NetworkApi.GetErrorCommand());
            Assert.Equal("The output instance is not started", NetworkApi.GetErrorOperation());
        }
        finally
        {
            NetworkApi.FinishSound();
            NetworkApi.DeletePacket(packet);
            NetworkApi.ClearErrorFlag();
        }
    }
}
