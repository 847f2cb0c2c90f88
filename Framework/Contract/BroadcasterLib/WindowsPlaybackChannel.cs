namespace Contract.BroadcasterLib
{
    /// <summary>
    /// A playback or record device of the system.
    /// </summary>
    public class WindowsPlaybackChannel
    {
        public string Name { get; set; }
    }
}
