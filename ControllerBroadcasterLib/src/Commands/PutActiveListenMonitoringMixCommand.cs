using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    /// <summary>
    /// Saves a listen monitoring mix through the base put-by-feature command.
    /// </summary>
    public class PutActiveListenMonitoringMixCommand : BaseAdvancedFeaturePutByFeatureCommand<ListenMonitoringMix, bool>
    {
        public PutActiveListenMonitoringMixCommand(ITextLogger logger, ListenMonitoringMix item) : base(logger, item)
        {
        }
    }
}
