/*
 * Selects the streaming mix device for one device by handing a device string to the broadcaster
 * manager. CanExecute gates on the streaming mix feature and a matching listed device. Execute
 * sets Result true only when SetStreamingMixDevice returns true.
 */
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Command
{
    public class SetStreamingDeviceCommand : IConfiguratorCommand<StreamingChannelMix, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        /// <summary>
        /// Sent on as given; no null or empty check is made here.
        /// </summary>
        private string _streamingDevice;

        public SetStreamingDeviceCommand(ITextLogger logger, Device device, string streamingDevice)
        {
            _logger = logger;
            _device = device;
            _streamingDevice = streamingDevice;
        }

        public string Error { get; set; }

        public bool Result { get; set; }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // Check the mix levels feature's existence in configurator feature list to process the command.
                if (configurator.HasFeature(StreamingChannelMix._id))
                {
                    // Returns false, with Error unset, when the feature is missing or no device
                    // equals _device.
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
                }
            }
            else
            {
                Error = "Configurator is null";
            }
            return false;
        }

        public void Execute(IFeatureResolver<StreamingChannelMix> resolver)
        {
            if (resolver != null)
            {
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.SetStreamingMixDevice(_device, _streamingDevice))
                {
                    Result = true;
                    return;
                }
                // Written after a failed SetStreamingMixDevice call, or when the resolver is not
                // an IBroadcasterManager; Result stays false on a fresh command.
                Error = $"Get playback devices resolver failed for {_device} with streaming device {_streamingDevice}.";
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
