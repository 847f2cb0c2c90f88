/*
 * Only passes the logger and device to BaseAdvancedFeatureGetByDeviceCommand, with
 * PlaybackMonitoringMix as both the feature and result type; all behaviour is inherited.
 */
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;
using Contract.Common;

namespace Controller.BroadcasterLib.Commands
{
    public class GetActivePlaybackMonitoringMixCommand : BaseAdvancedFeatureGetByDeviceCommand<PlaybackMonitoringMix, PlaybackMonitoringMix>
    {
        public GetActivePlaybackMonitoringMixCommand(ITextLogger logger, Device device) : base(logger, device)
        {
        }
    }
}
