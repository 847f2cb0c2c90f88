/*
 * Only passes the logger to BaseAdvancedFeatureGetAllCommand, with PlaybackMonitoringMix as the
 * feature type and List<PlaybackMonitoringMix> as the result; it takes no device at all.
 */
using System.Collections.Generic;
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    public class GetAllActivePlaybackMonitoringMixCommand : BaseAdvancedFeatureGetAllCommand<PlaybackMonitoringMix, List<PlaybackMonitoringMix>>
    {
        public GetAllActivePlaybackMonitoringMixCommand(ITextLogger logger) : base(logger)
        {
        }
    }
}
