using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    /// <summary>
    /// Saves a playback monitoring mix through the base put-by-feature command, using its behaviour
    /// unchanged.
    /// </summary>
    public class PutActivePlaybackMonitoringMixCommand : BaseAdvancedFeaturePutByFeatureCommand<PlaybackMonitoringMix, bool>
    {
        public PutActivePlaybackMonitoringMixCommand(ITextLogger logger, PlaybackMonitoringMix item) : base(logger, item)
        {
        }
    }
}
