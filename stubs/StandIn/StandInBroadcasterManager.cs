// Stand-in for the USB broadcast audio devices and for the system's audio devices: changes and
// reads the settings, channels and mixes that StandInDevices keeps in memory, in place of the
// hardware.

using System;
using System.Linq;
using Common.BroadcasterLib;
using Contract.BroadcasterLib;
using Contract.Common;

namespace StandIn
{
    /// <summary>
    /// Each member returns false for a device or channel that the stand-in does not hold, and for a
    /// system device or sampling rate that is not on its list.
    /// </summary>
    public partial class StandInResolver<TFeature> : IBroadcasterManager
    {
        public bool SetMicVolume(Device device, uint value)
        {
            return Change(Active<DeviceSettings>(device), settings => settings.MicVolume = value);
        }

        public bool SetHeadphoneVolume(Device device, uint value)
        {
            return Change(Active<DeviceSettings>(device), settings => settings.HeadphoneVolume = value);
        }

        public bool SetMicState(Device device, bool state)
        {
            return Change(Active<DeviceSettings>(device), settings => settings.MicState = state);
        }

        public bool SetHeadphoneState(Device device, bool state)
        {
            return Change(Active<DeviceSettings>(device), settings => settings.HeadphoneState = state);
        }

        public bool SetSamplingRate(Device device, SamplingRateEnum samplingRate)
        {
            return Enum.IsDefined(typeof(SamplingRateEnum), samplingRate)
                && Change(Active<DeviceSettings>(device), settings => settings.SamplingRate = samplingRate);
        }

        public bool SetHighPassFilter(Device device, bool highPassFilter)
        {
            return Change(Active<DeviceSettings>(device), settings => settings.HighPassFilter = highPassFilter);
        }

        public bool SetLimiter(Device device, bool limiter)
        {
            return Change(Active<DeviceSettings>(device), settings => settings.Limiter = limiter);
        }

        public bool GetAllHardWareAndVirtualChannels(ref PlaybackChannels playbackChannels)
        {
            var channels = Active<InputChannel>(playbackChannels.Device);
            if (channels == null)
            {
                return false;
            }
            playbackChannels.Channels = channels.InputChannelItems.ToList();
            return true;
        }

        /// <summary>
        /// A channel whose name and id the device already holds is not added again.
        /// </summary>
        public bool AddInputChannelItem(Device device, InputChannelItem inputChannelItem)
        {
            return inputChannelItem != null && Channel(device, inputChannelItem.Name, inputChannelItem.Id) == null
                && Change(Active<InputChannel>(device), channels => channels.InputChannelItems.Add(inputChannelItem));
        }

        public bool DeleteInputChannelItem(Device device, InputChannelItem inputChannelItem)
        {
            var channels = Active<InputChannel>(device);
            return inputChannelItem != null && channels != null
                && channels.InputChannelItems.Remove(Channel(device, inputChannelItem.Name, inputChannelItem.Id));
        }

        public bool SetStreamingVolume(Device device, string channelName, uint id, uint value)
        {
            return Change(Channel(device, channelName, id), channel => channel.StreamingVolume = value);
        }

        public bool SetPlaybackVolume(Device device, string channelName, uint id, uint value)
        {
            return Change(Channel(device, channelName, id), channel => channel.PlaybackVolume = value);
        }

        public bool SetStreamingState(Device device, string channelName, uint id, bool state)
        {
            return Change(Channel(device, channelName, id), channel => channel.StreamingState = state);
        }

        public bool SetPlaybackState(Device device, string channelName, uint id, bool state)
        {
            return Change(Channel(device, channelName, id), channel => channel.PlaybackState = state);
        }

        public bool SetIsLink(Device device, string channelName, uint id, bool flag)
        {
            return Change(Channel(device, channelName, id), channel => channel.IsLink = flag);
        }

        public bool SetRoutedDevice(Device device, string channelName, uint id, string routedDevice)
        {
            return _devices.SystemAudioDevices.Contains(routedDevice)
                && Change(Channel(device, channelName, id), channel => channel.RoutedDevice = routedDevice);
        }

        public bool GetWindowsPlaybackRecordDevices(ref PlaybackChannels playbackChannels)
        {
            playbackChannels.WindowsPlaybackChannels = _devices.SystemAudioDevices
                .Select(name => new WindowsPlaybackChannel { Name = name }).ToList();
            return true;
        }

        /// <summary>
        /// The channel is found by its id alone.
        /// </summary>
        public bool GetDeviceRoutedStatus(Device device, uint id, ref DeviceRoutedStatus status)
        {
            var channel = Active<InputChannel>(device)?.InputChannelItems.Find(item => item.Id == id);
            if (channel == null)
            {
                return false;
            }
            status = channel.RoutedDevice == null ? DeviceRoutedStatus.DeviceNotRouted : DeviceRoutedStatus.DeviceRouted;
            return true;
        }

        public bool GetPlaybackMonitoringMixDevices(ref PlaybackMonitoringMix playbackMonitoringMix)
        {
            var mix = Active<PlaybackMonitoringMix>(playbackMonitoringMix.Device);
            if (mix == null)
            {
                return false;
            }
            mix.PlaybackDevices = _devices.SystemAudioDevices.ToList();
            playbackMonitoringMix = mix;
            return true;
        }

        public bool SetPlaybackMonitoringMixValue(Device device, uint value)
        {
            return Change(Active<PlaybackMonitoringMix>(device), mix => mix.Level = value);
        }

        public bool SetPlaybackMonitoringMixState(Device device, bool state)
        {
            return Change(Active<PlaybackMonitoringMix>(device), mix => mix.State = state);
        }

        public bool SetPlaybackMonitoringMixDevice(Device device, string playbackDevice)
        {
            return _devices.SystemAudioDevices.Contains(playbackDevice)
                && Change(Active<PlaybackMonitoringMix>(device), mix => mix.PlaybackDevice = playbackDevice);
        }

        public bool GetStreamingMixDevices(ref StreamingChannelMix streamingChannelMix)
        {
            var mix = Active<StreamingChannelMix>(streamingChannelMix.Device);
            if (mix == null)
            {
                return false;
            }
            mix.StreamingDevices = _devices.SystemAudioDevices.ToList();
            streamingChannelMix = mix;
            return true;
        }

        public bool SetStreamingMixValue(Device device, uint value)
        {
            return Change(Active<StreamingChannelMix>(device), mix => mix.Level = value);
        }

        public bool SetStreamingMixState(Device device, bool state)
        {
            return Change(Active<StreamingChannelMix>(device), mix => mix.State = state);
        }

        public bool SetStreamingMixDevice(Device device, string streamingDevice)
        {
            return _devices.SystemAudioDevices.Contains(streamingDevice)
                && Change(Active<StreamingChannelMix>(device), mix => mix.StreamingDevice = streamingDevice);
        }

        private TActive Active<TActive>(Device device) where TActive : class, IFeature
        {
            return Find(device)?.Active[typeof(TActive)] as TActive;
        }

        private InputChannelItem Channel(Device device, string channelName, uint id)
        {
            return Active<InputChannel>(device)?.InputChannelItems.Find(item => item.Name == channelName && item.Id == id);
        }

        private static bool Change<TTarget>(TTarget target, Action<TTarget> change) where TTarget : class
        {
            if (target != null)
            {
                change(target);
            }
            return target != null;
        }
    }
}
