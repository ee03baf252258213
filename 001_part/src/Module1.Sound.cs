using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    // StartSound
    internal static unsafe int nsx(ulong NoInputInstances, ulong NoOutputInstances)
    {
        throw new NotImplementedException();
    }

    // FinishSound
    internal static unsafe int nsy()
    {
        throw new NotImplementedException();
    }

    // GetNumInputInstances
    internal static unsafe ulong nsz()
    {
        throw new NotImplementedException();
    }

    // GetNumOutputInstances
    internal static unsafe ulong nta()
    {
        throw new NotImplementedException();
    }

    // FinishOutput
    internal static unsafe int ntx(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // PlayData
    internal static unsafe int nty(ulong InstanceID, long Packet)
    {
        throw new NotImplementedException();
    }

    // SetDataVolume
    internal static unsafe int nuf(ushort BitsPerSample, long Packet, double PercentageChange)
    {
        throw new NotImplementedException();
    }

    // GetDataVolume
    internal static unsafe int nug(ushort BitsPerSample, long Packet)
    {
        throw new NotImplementedException();
    }

    // GetOutputChannels
    internal static unsafe ushort nua(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetOutputSamplesPerSec
    internal static unsafe ulong nub(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetOutputBitsPerSample
    internal static unsafe ushort nuc(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetOutputStoredDataCap
    internal static unsafe ulong nud(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetOutputLastAddedCap
    internal static unsafe ulong nue(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetHardwarePlaybackRate
    internal static unsafe double nuh(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetHardwarePitch
    internal static unsafe double nui(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetHardwareVolumeLeft
    internal static unsafe ushort nuj(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetHardwareVolumeRight
    internal static unsafe ushort nuk(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // SetHardwarePlaybackRate
    internal static unsafe int nul(ulong InstanceID, double Rate)
    {
        throw new NotImplementedException();
    }

    // SetHardwarePitch
    internal static unsafe int nun(ulong InstanceID, double Pitch)
    {
        throw new NotImplementedException();
    }

    // SetHardwareVolume
    internal static unsafe int nuo(ulong InstanceID, ushort Left, ushort Right)
    {
        throw new NotImplementedException();
    }

    // FinishInput
    internal static unsafe int ntl(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // PauseInput
    internal static unsafe int ntm(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // UnpauseInput
    internal static unsafe int ntn(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetInputData
    internal static unsafe ulong ntq(ulong InstanceID, long Packet)
    {
        throw new NotImplementedException();
    }

    // GetInputUnpaused
    internal static unsafe int nto(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetInputPaused
    internal static unsafe int ntp(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetInputChannels
    internal static unsafe ushort ntr(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetInputSamplesPerSec
    internal static unsafe ulong nts(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetInputBitsPerSample
    internal static unsafe ushort ntt(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetInputNoBuffers
    internal static unsafe ulong ntu(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetInputTimeLength
    internal static unsafe ulong ntv(ulong InstanceID)
    {
        throw new NotImplementedException();
    }

    // GetNumInputDevices
    internal static unsafe ulong nsj()
    {
        throw new NotImplementedException();
    }

    // GetNumOutputDevices
    internal static unsafe ulong nsk()
    {
        throw new NotImplementedException();
    }

    // GetDeviceManuID
    internal static unsafe ushort nsl(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        throw new NotImplementedException();
    }

    // GetDeviceProductID
    internal static unsafe ushort nsm(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        throw new NotImplementedException();
    }

    // GetDeviceDriverMinorVersion
    internal static unsafe byte nsn(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        throw new NotImplementedException();
    }

    // GetDeviceDriverMajorVersion
    internal static unsafe byte nso(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        throw new NotImplementedException();
    }

    // GetDeviceName
    internal static unsafe sbyte* nsp(uint DeviceID, [MarshalAs(UnmanagedType.U1)] bool Output)
    {
        throw new NotImplementedException();
    }

    // CreateSoundProfile
    internal static unsafe long ntb()
    {
        throw new NotImplementedException();
    }

    // DeleteSoundProfile
    internal static unsafe int ntc(long profile)
    {
        throw new NotImplementedException();
    }

    // SetSoundProfile
    internal static unsafe int ntd(long profile, uint khz, ushort bitsPerSample, ushort channels)
    {
        throw new NotImplementedException();
    }

    // SetSoundProfileHighQuality
    internal static unsafe int nte(long profile)
    {
        throw new NotImplementedException();
    }

    // SetSoundProfileMediumQuality
    internal static unsafe int ntf(long profile)
    {
        throw new NotImplementedException();
    }

    // SetSoundProfileLowQuality
    internal static unsafe int ntg(long profile)
    {
        throw new NotImplementedException();
    }

    // GetSoundProfileChannels
    internal static unsafe ushort nth(long profile)
    {
        throw new NotImplementedException();
    }

    // GetSoundProfileSamplesPerSecond
    internal static unsafe uint nti(long profile)
    {
        throw new NotImplementedException();
    }

    // GetSoundProfileBitsPerSample
    internal static unsafe ushort ntj(long profile)
    {
        throw new NotImplementedException();
    }

    // StartOutput
    internal static unsafe int ntw(ulong instanceID, uint outputDeviceID, ulong msStoredDataCap, ulong timeGapCap, long soundFormat)
    {
        throw new NotImplementedException();
    }

    // StartInput
    internal static unsafe int ntk(ulong instanceID, uint inputDeviceID, ulong numBuffers, ulong buffTimeLength, long soundFormat)
    {
        throw new NotImplementedException();
    }

    // GetDeviceFormatSupport
    internal static unsafe int nsq(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output, uint khz, ushort bits, ushort channels)
    {
        throw new NotImplementedException();
    }

    // GetDeviceMaxChannels
    internal static unsafe ushort nsr(uint deviceID, [MarshalAs(UnmanagedType.U1)] bool output)
    {
        throw new NotImplementedException();
    }

    // GetIndependentVolumeControlSupported
    internal static unsafe int nss(uint outputDeviceID)
    {
        throw new NotImplementedException();
    }

    // GetVolumeControlSupported
    internal static unsafe int nsw(uint outputDeviceID)
    {
        throw new NotImplementedException();
    }

    // GetSampleAccurate
    internal static unsafe int nsv(uint outputDeviceID)
    {
        throw new NotImplementedException();
    }

    // GetPlaybackRateControlSupported
    internal static unsafe int nsu(uint outputDeviceID)
    {
        throw new NotImplementedException();
    }

    // GetPitchControlSupported
    internal static unsafe int nst(uint outputDeviceID)
    {
        throw new NotImplementedException();
    }
}
