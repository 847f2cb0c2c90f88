namespace Contract.BroadcasterLib
{
    /// <summary>
    /// The sampling rates a device runs at, in Hz.
    /// </summary>
    public enum SamplingRateEnum
    {
        Rate44100 = 44100,
        Rate48000 = 48000
    }
}
