// Stand-in for the USB broadcast audio devices: reads and changes the state that StandInDevices
// keeps in memory, in place of the hardware.

using Common.Configurator;
using Common.ProfilePresetLib;
using Contract.Common;

namespace StandIn
{
    /// <summary>
    /// The resolver that the stand-in configurators hand to commands for the feature TFeature. It
    /// returns false for a device or preset that the stand-in does not hold.
    /// </summary>
    public partial class StandInResolver<TFeature> : IFeatureResolver<TFeature>, IProfilePresetResolver
        where TFeature : IFeature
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
            var preset = AddPreset(state, device);
            preset.Name = "Preset " + preset.Id;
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

        public bool Count(Device device, out int count)
        {
            var state = Find(device);
            count = state == null ? 0 : state.Presets.Count;
            return state != null;
        }

        public bool GetAt(int index, ref ProfilePreset profilePreset)
        {
            var presets = Find(profilePreset.Device)?.Presets;
            if (presets == null || index < 0 || index >= presets.Count)
            {
                return false;
            }
            profilePreset = presets[index];
            return true;
        }

        public bool Rename(ProfilePreset profilePreset)
        {
            var stored = FindPreset(profilePreset);
            if (stored == null)
            {
                return false;
            }
            stored.Name = profilePreset.Name;
            return true;
        }

        /// <summary>
        /// The copy has a new Id, and the name and shortcut of the original.
        /// </summary>
        public bool Duplicate(ref ProfilePreset profilePreset)
        {
            var stored = FindPreset(profilePreset);
            if (stored == null)
            {
                return false;
            }
            profilePreset = AddPreset(Find(stored.Device), stored.Device);
            profilePreset.Name = stored.Name;
            profilePreset.Shortcut = stored.Shortcut;
            return true;
        }

        /// <summary>
        /// The shortcut is kept on each preset of the device.
        /// </summary>
        public bool SetShortcut(Device device, string shortcut)
        {
            var state = Find(device);
            state?.Presets.ForEach(preset => preset.Shortcut = shortcut);
            return state != null;
        }

        private ProfilePreset AddPreset(DeviceState state, Device device)
        {
            var preset = new ProfilePreset { Device = device, Id = _devices.NextPresetId() };
            state.Presets.Add(preset);
            return preset;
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
