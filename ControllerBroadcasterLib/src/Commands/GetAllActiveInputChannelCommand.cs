/*
 * Only passes the logger to BaseAdvancedFeatureGetAllCommand, with InputChannel as the feature
 * type and List<InputChannel> as the result; it takes no device.
 */
using System.Collections.Generic;
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    public class GetAllActiveInputChannelCommand : BaseAdvancedFeatureGetAllCommand<InputChannel, List<InputChannel>>
    {
        public GetAllActiveInputChannelCommand(ITextLogger logger) : base(logger)
        {
        }
    }
}
