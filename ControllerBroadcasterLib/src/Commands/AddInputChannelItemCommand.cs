/*
 * Adds an input channel item to one device through the broadcaster manager, as a command gated on
 * the input channel feature. CanExecute checks that the configurator has that feature and lists an
 * equal device. Execute forwards the device and item and reports success in a bool Result.
 */
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Commands
{
    public class AddInputChannelItemCommand : IConfiguratorCommand<InputChannel, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        private readonly InputChannelItem _inputChannelItem;

        public AddInputChannelItemCommand(ITextLogger logger, Device device, InputChannelItem inputChannelItem)
        {
            _logger = logger;
            _device = device;
            _inputChannelItem = inputChannelItem;
        }

        public string Error { get; set; }

        /// <summary>
        /// Private setter: only Execute changes it, and it only ever goes from false to true.
        /// </summary>
        public bool Result { get; private set; }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // Check the input channel feature's existence in configurator feature list to process the command.
                if (configurator.HasFeature(InputChannel._id))
                {
                    // Returns false, with Error unset, when the feature is missing or no device
                    // matches.
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
                }
            }
            else
            {
                Error = "Configurator is null";
            }
            return false;
        }

        public void Execute(IFeatureResolver<InputChannel> resolver)
        {
            if (resolver != null)
            {
                    var manager = resolver as IBroadcasterManager;
                    if (manager != null && manager.AddInputChannelItem(_device, _inputChannelItem))
                    {
                        Result = true;
                        return;
                    }
                    // The item appears in the message via its ToString. This path also covers a
                    // resolver that is not an IBroadcasterManager.
                    Error = $"Add Input Channel Item failed for {_inputChannelItem}.";
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
