// Stand-in for the USB broadcast audio devices: reads and changes the state that StandInDevices
// keeps in memory, in place of the hardware.

using Common.Configurator;
using Contract.Common;

namespace StandIn
{
    /// <summary>
    /// The resolver that the stand-in configurators hand to commands for the feature TFeature. It
    /// returns false for a device or preset that the stand-in does not hold.
    /// </summary>
    public class StandInResolver<TFeature> : IFeatureResolver<TFeature> where TFeature : IFeature
    {
        private readonly StandInDevices _devices;

        public StandInResolver(StandInDevices devices)
        {
            _devices = devices;
        }

        public bool GetActive(Device device, out TFeature feature)
        {
            var state = Find(device);
            feature = state == null ? default(TFeature) : (TFeature)state.Active[typeof(TFeature)];
            return state != null;
        }

        /// <summary>
        /// A preset is made active by its Id, and only when the device holds it.
        /// </summary>
        public bool SetActive(TFeature feature)
        {
            var state = Find(feature.Device);
            var active = feature is ProfilePreset ? FindPreset(feature as ProfilePreset) : (IFeature)feature;
            if (state == null || active == null)
            {
                return false;
            }
            state.Active[typeof(TFeature)] = active;
            return true;
        }

        /// <summary>
        /// Only presets are added: a new one, named after its Id.
        /// </summary>
        public bool Add(Device device, out TFeature feature)
        {
            var state = Find(device);
            feature = default(TFeature);
            if (state == null || typeof(TFeature) != typeof(ProfilePreset))
            {
                return false;
            }
            var preset = new ProfilePreset { Device = device, Id = _devices.NextPresetId() };
            preset.Name = "Preset " + preset.Id;
            state.Presets.Add(preset);
            feature = (TFeature)(IFeature)preset;
            return true;
        }

        /// <summary>
        /// Only presets are deleted, and not the active one, so that a device always has one.
        /// </summary>
        public bool Delete(TFeature feature)
        {
            var preset = FindPreset(feature as ProfilePreset);
            var state = Find(preset?.Device);
            return state != null && state.Active[typeof(ProfilePreset)] != preset && state.Presets.Remove(preset);
        }

        private DeviceState Find(Device device)
        {
            DeviceState state = null;
            if (device != null)
            {
                _devices.States.TryGetValue(device, out state);
            }
            return state;
        }

        /// <summary>
        /// The stored preset with the Id of the given one, on the device that the given one names.
        /// </summary>
        private ProfilePreset FindPreset(ProfilePreset preset)
        {
            return preset == null ? null : Find(preset.Device)?.Presets.Find(stored => stored.Id == preset.Id);
        }
    }
}
