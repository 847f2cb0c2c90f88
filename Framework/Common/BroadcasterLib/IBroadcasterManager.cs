using Contract.BroadcasterLib;
using Contract.Common;

namespace Common.BroadcasterLib
{
    /// <summary>
    /// Changes and reads the settings, channels and mixes of the broadcaster devices. Each method
    /// returns false for a device, channel or system device that it does not hold. A channel is
    /// found by its name and id.
    /// </summary>
    public interface IBroadcasterManager
    {
        bool SetMicVolume(Device device, uint value);
        bool SetHeadphoneVolume(Device device, uint value);
        bool SetMicState(Device device, bool state);
        bool SetHeadphoneState(Device device, bool state);
        bool SetSamplingRate(Device device, SamplingRateEnum samplingRate);
        bool SetHighPassFilter(Device device, bool highPassFilter);
        bool SetLimiter(Device device, bool limiter);

        /// <summary>
        /// Fills playbackChannels.Channels with the channels of playbackChannels.Device.
        /// </summary>
        bool GetAllHardWareAndVirtualChannels(ref PlaybackChannels playbackChannels);
        bool AddInputChannelItem(Device device, InputChannelItem inputChannelItem);
        bool DeleteInputChannelItem(Device device, InputChannelItem inputChannelItem);
        bool SetStreamingVolume(Device device, string channelName, uint id, uint value);
        bool SetPlaybackVolume(Device device, string channelName, uint id, uint value);
        bool SetStreamingState(Device device, string channelName, uint id, bool state);
        bool SetPlaybackState(Device device, string channelName, uint id, bool state);
        bool SetIsLink(Device device, string channelName, uint id, bool flag);
        bool SetRoutedDevice(Device device, string channelName, uint id, string routedDevice);

        /// <summary>
        /// Fills playbackChannels.WindowsPlaybackChannels with the system's playback and record
        /// devices.
        /// </summary>
        bool GetWindowsPlaybackRecordDevices(ref PlaybackChannels playbackChannels);
        bool GetDeviceRoutedStatus(Device device, uint id, ref DeviceRoutedStatus status);

        /// <summary>
        /// Fills the mix of playbackMonitoringMix.Device with its current values and the devices it
        /// can be set to.
        /// </summary>
        bool GetPlaybackMonitoringMixDevices(ref PlaybackMonitoringMix playbackMonitoringMix);
        bool SetPlaybackMonitoringMixValue(Device device, uint value);
        bool SetPlaybackMonitoringMixState(Device device, bool state);
        bool SetPlaybackMonitoringMixDevice(Device device, string playbackDevice);

        /// <summary>
        /// Fills the mix of streamingChannelMix.Device with its current values and the devices it
        /// can be set to.
        /// </summary>
        bool GetStreamingMixDevices(ref StreamingChannelMix streamingChannelMix);
        bool SetStreamingMixValue(Device device, uint value);
        bool SetStreamingMixState(Device device, bool state);
        bool SetStreamingMixDevice(Device device, string streamingDevice);
    }
}
