using System;
using Contract.Common;

namespace Contract.BroadcasterLib
{
    /// <summary>
    /// The mix a device plays to the listener: its level and state.
    /// </summary>
    public class ListenMonitoringMix : IFeature
    {
        public static readonly Type _id = typeof(ListenMonitoringMix);

        public Device Device { get; set; }
        public uint Level { get; set; }
        public bool State { get; set; }
    }
}
