using System;
using System.Collections.Generic;
using Contract.Common;

namespace Contract.BroadcasterLib
{
    /// <summary>
    /// The mix a device plays back for monitoring: its level, its state, the system device it
    /// goes to and the devices it can be set to.
    /// </summary>
    public class PlaybackMonitoringMix : IFeature
    {
        public static readonly Type _id = typeof(PlaybackMonitoringMix);

        public Device Device { get; set; }
        public uint Level { get; set; }
        public bool State { get; set; }
        public string PlaybackDevice { get; set; }
        public List<string> PlaybackDevices { get; set; } = new List<string>();
    }
}
