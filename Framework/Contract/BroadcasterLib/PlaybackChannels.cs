using System.Collections.Generic;
using Contract.Common;

namespace Contract.BroadcasterLib
{
    /// <summary>
    /// A request for one device's channels, or for the system's playback and record devices, and
    /// the lists that answer it.
    /// </summary>
    public class PlaybackChannels
    {
        public Device Device { get; set; }
        public List<InputChannelItem> Channels { get; set; } = new List<InputChannelItem>();
        public List<WindowsPlaybackChannel> WindowsPlaybackChannels { get; set; } = new List<WindowsPlaybackChannel>();
    }
}
