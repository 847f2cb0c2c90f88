using System;
using System.Collections.Generic;
using Contract.Common;

namespace Contract.BroadcasterLib
{
    /// <summary>
    /// The mix a device sends to the stream: its level, its state, the system device it
    /// goes to and the devices it can be set to.
    /// </summary>
    public class StreamingChannelMix : IFeature
    {
        public static readonly Type _id = typeof(StreamingChannelMix);

        public Device Device { get; set; }
        public uint Level { get; set; }
        public bool State { get; set; }
        public string StreamingDevice { get; set; }
        public List<string> StreamingDevices { get; set; } = new List<string>();
    }
}
