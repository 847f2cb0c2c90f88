/*
 * Only passes the logger to BaseAdvancedFeatureGetAllCommand, with StreamingChannelMix as the
 * feature type and List<StreamingChannelMix> as the result; it takes no device.
 */
using System.Collections.Generic;
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    public class GetAllActiveStreamingChannelMixCommand : BaseAdvancedFeatureGetAllCommand<StreamingChannelMix, List<StreamingChannelMix>>
    {
        public GetAllActiveStreamingChannelMixCommand(ITextLogger logger) : base(logger)
        {
        }
    }
}
