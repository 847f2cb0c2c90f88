/*
 * Plain settable data for one device's audio settings; as an IFeature it can pass through the
 * generic feature commands.
 */
using System;
using Contract.Common;

namespace Contract.BroadcasterLib
{
    /// <summary>
    /// The microphone, headphone and signal settings of one device.
    /// </summary>
    public class DeviceSettings : IFeature
    {
        /// <summary>
        /// Holds the same Type that a command checks with HasFeature as typeof(TFeature).
        /// </summary>
        public static readonly Type _id = typeof(DeviceSettings);

        public Device Device { get; set; }
        public uint MicVolume { get; set; }
        public uint HeadphoneVolume { get; set; }
        public bool MicState { get; set; }
        public bool HeadphoneState { get; set; }
        public SamplingRateEnum SamplingRate { get; set; }
        public bool HighPassFilter { get; set; }
        public bool Limiter { get; set; }
    }
}
