using Contract.Common;

namespace Common.ProfilePresetLib
{
    /// <summary>
    /// Lists and changes the presets a device holds. Each method returns false for a device or
    /// preset that it does not hold.
    /// </summary>
    public interface IProfilePresetResolver
    {
        bool Count(Device device, out int count);

        /// <summary>
        /// Replaces profilePreset with the preset at index on the device that profilePreset names.
        /// </summary>
        bool GetAt(int index, ref ProfilePreset profilePreset);

        /// <summary>
        /// Gives the preset that profilePreset identifies the name that it carries.
        /// </summary>
        bool Rename(ProfilePreset profilePreset);

        /// <summary>
        /// Adds a copy of the preset to its device and replaces profilePreset with the copy.
        /// </summary>
        bool Duplicate(ref ProfilePreset profilePreset);
        bool SetShortcut(Device device, string shortcut);
    }
}
