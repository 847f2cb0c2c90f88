/*
 * Pairs one device with the list of its input channels, as a feature that configurators look up by
 * its static type id.
 */
using System;
using System.Collections.Generic;
using Contract.Common;

namespace Contract.BroadcasterLib
{
    /// <summary>
    /// The input channels of one device.
    /// </summary>
    public class InputChannel : IFeature
    {
        public static readonly Type _id = typeof(InputChannel);

        public Device Device { get; set; }
        /// <summary>
        /// Starts as an empty list, so items can be added without first checking for null.
        /// </summary>
        public List<InputChannelItem> InputChannelItems { get; set; } = new List<InputChannelItem>();
    }
}
