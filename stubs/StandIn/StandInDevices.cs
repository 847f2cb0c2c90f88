// Stand-in for the USB broadcast audio devices and for the system's audio devices: the devices'
// state is kept in memory, in place of the hardware.

using System;
using System.Collections.Generic;
using System.Linq;
using Common.Configurator;
using Contract.BroadcasterLib;
using Contract.Common;

namespace StandIn
{
    /// <summary>
    /// The state of the stand-in devices, with handles 1 to count, and the names of the system's
    /// playback and record devices.
    /// </summary>
    public class StandInDevices
    {
        private uint _lastPresetId;

        public StandInDevices(int count, IEnumerable<string> systemAudioDevices)
        {
            SystemAudioDevices = systemAudioDevices.ToList();
            for (long handle = 1; handle <= count; handle++)
            {
                var device = new Device { Handle = handle };
                var state = new DeviceState();
                state.Presets.Add(new ProfilePreset { Id = NextPresetId(), Name = "Default" });
                var channels = new InputChannel();
                channels.InputChannelItems.Add(new InputChannelItem { Name = "Microphone", Id = 1 });
                channels.InputChannelItems.Add(new InputChannelItem { Name = "System", Id = 2 });
                foreach (var feature in new IFeature[] { new DeviceSettings { SamplingRate = SamplingRateEnum.Rate48000 },
                    channels, new PlaybackMonitoringMix(), new StreamingChannelMix(), new ListenMonitoringMix(), state.Presets[0] })
                {
                    feature.Device = device;
                    state.Active[feature.GetType()] = feature;
                }
                States.Add(device, state);
            }
        }

        public Dictionary<Device, DeviceState> States { get; } = new Dictionary<Device, DeviceState>();
        public List<string> SystemAudioDevices { get; }

        /// <summary>
        /// One configurator for each device, serving all of its features.
        /// </summary>
        public IEnumerable<BaseConfigurator> Configurators
        {
            get { return States.Keys.Select(device => new StandInConfigurator(device, this)).ToList(); }
        }

        public uint NextPresetId()
        {
            return ++_lastPresetId;
        }
    }

    /// <summary>
    /// One device's active feature of each type, and the presets it holds; the active preset is
    /// one of them.
    /// </summary>
    public class DeviceState
    {
        public Dictionary<Type, IFeature> Active { get; } = new Dictionary<Type, IFeature>();
        public List<ProfilePreset> Presets { get; } = new List<ProfilePreset>();
    }

    public class StandInConfigurator : BaseConfigurator
    {
        private readonly StandInDevices _devices;

        public StandInConfigurator(Device device, StandInDevices devices)
            : base(new[] { device }, devices.States[device].Active.Keys)
        {
            _devices = devices;
        }

        public override IFeatureResolver<TFeature> GetResolver<TFeature>()
        {
            return new StandInResolver<TFeature>(_devices);
        }
    }
}
