/*
 * Only passes the logger and device to BaseAdvancedFeatureGetByDeviceCommand, with
 * StreamingChannelMix as both the feature and result type; all behaviour is inherited.
 */
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;
using Contract.Common;

namespace Controller.BroadcasterLib.Commands
{
    public class GetActiveStreamingChannelMixCommand : BaseAdvancedFeatureGetByDeviceCommand<StreamingChannelMix, StreamingChannelMix>
    {
        public GetActiveStreamingChannelMixCommand(ITextLogger logger, Device device) : base(logger, device)
        {
        }
    }
}
