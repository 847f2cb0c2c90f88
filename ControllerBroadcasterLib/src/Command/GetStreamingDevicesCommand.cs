/*
 * Fetches the streaming channel mix devices for one device via the broadcaster manager and returns
 * the filled StreamingChannelMix as Result. CanExecute requires the configurator to offer the
 * streaming mix feature and to list the device. Execute then needs a resolver that is an
 * IBroadcasterManager.
 */
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Command
{
    public class GetStreamingDevicesCommand : IConfiguratorCommand<StreamingChannelMix,StreamingChannelMix>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        /// <summary>
        /// Updated in place through the ref argument in Execute; the same value becomes Result on
        /// success.
        /// </summary>
        private StreamingChannelMix _streamingChannelMix;
        public StreamingChannelMix Result { get; set; } = new StreamingChannelMix();

        public GetStreamingDevicesCommand(ITextLogger logger, Device device, StreamingChannelMix streamingChannelMix)
        {
            _logger = logger;
            _device = device;
            _streamingChannelMix = streamingChannelMix;
        }

        public string Error { get; set; }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // Check the mix levels feature's existence in configurator feature list to process the command.
                if (configurator.HasFeature(StreamingChannelMix._id))
                {
                    // Any stops at the first SpecificDevice entry equal to _device. With no match,
                    // or no feature, the result is false and Error is left unset.
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
                }
            }
            else
            {
                // Set whether the configurator or _device is the null one.
                Error = "Configurator is null";
            }
            return false;
        }

        public void Execute(IFeatureResolver<StreamingChannelMix> resolver)
        {
            if (resolver != null)
            {
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.GetStreamingMixDevices(ref _streamingChannelMix))
                {
                    Result = _streamingChannelMix;
                    return;
                }
                Error = $"Get streaming mix level meter resolver failed for {_streamingChannelMix}.";
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
