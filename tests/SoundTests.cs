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
        Assert.Equal(2u, NetworkApi.GetNumOutputDevices());
        Assert.Equal(2uL, NativeNetworkApi.GetNumInputDevices());
        Assert.Equal("Stand-in Speakers", NetworkApi.GetDeviceName(0, true));
        Assert.Equal("Stand-in Microphone", NativeNetworkApi.GetDeviceName(1, false));
        Assert.Equal(1, NetworkApi.GetDeviceManuID(0, true));
        Assert.Equal(202, NativeNetworkApi.GetDeviceProductID(1, false));
        Assert.Equal(2, NetworkApi.GetDeviceDriverMajorVersion(0, true));
        Assert.Equal(5, NetworkApi.GetDeviceDriverMinorVersion(0, true));
        Assert.Equal(1, NetworkApi.GetDeviceMaxChannels(1, true));
        Assert.Equal(1, NetworkApi.GetDeviceFormatSupport(0, true, 44100, 16, 2));
        Assert.Equal(0, NativeNetworkApi.GetDeviceFormatSupport(1, true, 44100, 16, 2));
        Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { NetworkApi.GetVolumeControlSupported(0), NetworkApi.GetIndependentVolumeControlSupported(0),
            NetworkApi.GetPitchControlSupported(0), NetworkApi.GetPlaybackRateControlSupported(0), NetworkApi.GetSampleAccurate(0) });
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, new[] { NativeNetworkApi.GetVolumeControlSupported(1), NativeNetworkApi.GetIndependentVolumeControlSupported(1),
            NativeNetworkApi.GetPitchControlSupported(1), NativeNetworkApi.GetPlaybackRateControlSupported(1), NativeNetworkApi.GetSampleAccurate(1) });
        NetworkApi.ClearErrorFlag();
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
        Assert.Equal(0, NetworkApi.StartSound(2, 3));
        try
        {
            Assert.Equal(44100u, NetworkApi.GetSoundProfileSamplesPerSecond(low));
            Assert.Equal(0, NetworkApi.SetSoundProfileLowQuality(low));
            Assert.Equal((11025u, 8, 1), (NetworkApi.GetSoundProfileSamplesPerSecond(low), NetworkApi.GetSoundProfileBitsPerSample(low), NetworkApi.GetSoundProfileChannels(low)));
            Assert.Equal(0, NativeNetworkApi.SetSoundProfile(custom, 22050, 16, 2));
            Assert.Equal(-1, NativeNetworkApi.SetSoundProfile(custom, 22050, 12, 2));
            Assert.Equal((2u, 3uL), (NetworkApi.GetNumInputInstances(), NativeNetworkApi.GetNumOutputInstances()));

            Assert.Equal(0, NetworkApi.StartOutput(2, 0, 500, 40, (int)custom));
            Assert.Equal((22050u, 16, 2), (NetworkApi.GetOutputSamplesPerSec(2), NetworkApi.GetOutputBitsPerSample(2), NetworkApi.GetOutputChannels(2)));
            Assert.Equal((500uL, 40uL), (NativeNetworkApi.GetOutputStoredDataCap(2), NativeNetworkApi.GetOutputLastAddedCap(2)));
            Assert.Equal(0, NativeNetworkApi.StartInput(1, 1, 4, 250, low));
            Assert.Equal((11025uL, 8, 1), (NativeNetworkApi.GetInputSamplesPerSec(1), NativeNetworkApi.GetInputBitsPerSample(1), NativeNetworkApi.GetInputChannels(1)));
            Assert.Equal((4u, 250u), (NetworkApi.GetInputNoBuffers(1), NetworkApi.GetInputTimeLength(1)));

            // The device is in use; the other output device takes one channel only.
            Assert.Equal(-1, NetworkApi.StartOutput(0, 0, 500, 40, (int)custom));
            Assert.Equal(-1, NetworkApi.StartOutput(0, 1, 500, 40, (int)custom));
            Assert.Equal("The device does not support the sound profile's format", NetworkApi.GetErrorOperation());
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
        Assert.Equal(0, NetworkApi.StartSound(0, 2));
        try
        {
            Assert.Equal(0, NetworkApi.StartOutput(0, 0, 500, 0, profile));
            Assert.Equal(0, NetworkApi.StartOutput(1, 1, 500, 0, profile));
            Assert.Equal(0, NetworkApi.SetHardwareVolume(0, 1000, 2000));
            Assert.Equal(0, NativeNetworkApi.SetHardwarePitch(0, 1.5));
            Assert.Equal(0, NetworkApi.SetHardwarePlaybackRate(0, 0.5));
            Assert.Equal((1000, 2000, 1.5, 0.5), (NetworkApi.GetHardwareVolumeLeft(0), NetworkApi.GetHardwareVolumeRight(0), NetworkApi.GetHardwarePitch(0), NativeNetworkApi.GetHardwarePlaybackRate(0)));

            // Output 1 has one volume for both sides and no pitch or rate control.
            Assert.Equal(0, NativeNetworkApi.SetHardwareVolume(1, 3000, 4000));
            Assert.Equal((3000, 3000), (NativeNetworkApi.GetHardwareVolumeLeft(1), NativeNetworkApi.GetHardwareVolumeRight(1)));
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
}
