namespace Contract.BroadcasterLib
{
    /// <summary>
    /// One input channel, identified on its device by Name and Id.
    /// </summary>
    public class InputChannelItem
    {
        public string Name { get; set; }
        public uint Id { get; set; }
        public uint StreamingVolume { get; set; }
        public uint PlaybackVolume { get; set; }
        public bool StreamingState { get; set; }
        public bool PlaybackState { get; set; }
        public bool IsLink { get; set; }
        public string RoutedDevice { get; set; }
    }
}
