using System;

namespace Contract.Common
{
    /// <summary>
    /// A stored preset of one device, identified on it by Id.
    /// </summary>
    public class ProfilePreset : IFeature
    {
        public static readonly Type _id = typeof(ProfilePreset);

        public Device Device { get; set; }
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Shortcut { get; set; }
    }
}
