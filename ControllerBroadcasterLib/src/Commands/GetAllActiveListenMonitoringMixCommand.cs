/*
 * Only passes the logger to BaseAdvancedFeatureGetAllCommand, with ListenMonitoringMix as the
 * feature type and List<ListenMonitoringMix> as the result; it takes no device.
 */
using System.Collections.Generic;
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    public class GetAllActiveListenMonitoringMixCommand : BaseAdvancedFeatureGetAllCommand<ListenMonitoringMix, List<ListenMonitoringMix>>
    {
        public GetAllActiveListenMonitoringMixCommand(ITextLogger logger) : base(logger)
        {
        }
    }
}
