/*
 * Deletes one input channel item from a device. CanExecute checks that the configurator supports
 * the InputChannel feature and lists the device. Execute then asks the resolver, taken as an
 * IBroadcasterManager, to do the delete, and reports the outcome through Result or Error.
 */
using System;
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Commands
{
    public class DeleteInputChannelCommand : IConfiguratorCommand<InputChannel, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        private readonly InputChannelItem _inputChannelItem;

        public DeleteInputChannelCommand(ITextLogger logger, Device device, InputChannelItem inputChannelItem)
        {
            _logger = logger;
            _device = device;
            _inputChannelItem = inputChannelItem;
        }

        public string Error { get; set; }
        public bool Result { get; private set; }

        /// <summary>
        /// Returns true only when the configurator and device are both non-null, the
        /// InputChannel._id feature is present, and SpecificDevice holds an element equal to the
        /// device. If the feature or device is missing, it returns false and leaves Error unset.
        /// </summary>
        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                if (configurator.HasFeature(InputChannel._id))
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
            }
            else
                Error = "Configurator is null";
            return false;
        }

        public void Execute(IFeatureResolver<InputChannel> resolver)
        {
            if (resolver != null)
            {
                // If the resolver is not an IBroadcasterManager, this gives null, which leads to
                // the failure message, so Result stays false.
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.DeleteInputChannelItem(_device, _inputChannelItem))
                    Result = true;
                else
                    Error = string.Format("Delete Input Channel failed for {0}.", _inputChannelItem);
            }
            else
                Error = "Resolver is null";
        }
    }
}
