using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    /// <summary>
    /// Saves a streaming channel mix through the base put-by-feature command.
    /// </summary>
    public class PutActiveStreamingChannelMixCommand : BaseAdvancedFeaturePutByFeatureCommand<StreamingChannelMix, bool>
    {
        public PutActiveStreamingChannelMixCommand(ITextLogger logger, StreamingChannelMix item) : base(logger, item)
        {
        }
    }
}
