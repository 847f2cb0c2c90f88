namespace Contract.BroadcasterLib
{
    /// <summary>
    /// Whether a channel is routed to a system device.
    /// </summary>
    public enum DeviceRoutedStatus
    {
        DeviceNotRouted,
        DeviceRouted,
        DevicePmStartError
    }
}
