/*
 * Only passes the logger and device to BaseAdvancedFeatureGetByDeviceCommand, with InputChannel as
 * both the feature and result type; all behaviour is inherited.
 */
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;
using Contract.Common;

namespace Controller.BroadcasterLib.Commands
{
    public class GetActiveInputChannelCommand : BaseAdvancedFeatureGetByDeviceCommand<InputChannel, InputChannel>
    {
        public GetActiveInputChannelCommand(ITextLogger logger, Device device) : base(logger, device)
        {
        }
    }
}
