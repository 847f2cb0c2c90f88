/*
 * Routes one named channel of a device to a device name given as a string. CanExecute checks the
 * InputChannel feature and that the configurator lists the device. Execute passes the device,
 * channel name, id and routed device to the manager's SetRoutedDevice and reports the outcome
 * through Result or Error.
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
    public class SetRoutedDeviceCommand : IConfiguratorCommand<InputChannel, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        private readonly string _channelName;
        private readonly uint _id;
        /// <summary>
        /// The constructor always overwrites the field initializer, so a null routedDevice argument
        /// reaches SetRoutedDevice as null.
        /// </summary>
        private readonly string _routedDevice = "";

        public SetRoutedDeviceCommand(ITextLogger logger, Device device, string channelName, uint id, string routedDevice)
        {
            _logger = logger;
            _device = device;
            _channelName = channelName;
            _routedDevice = routedDevice;
            _id = id;
        }

        public string Error { get; set; }
        public bool Result { get; private set; }

        /// <summary>
        /// Returns false with Error unset when the InputChannel feature is absent or the device is
        /// not found in SpecificDevice.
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
                // If the resolver is not an IBroadcasterManager, this yields null, the failure
                // branch runs, and Result remains false.
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.SetRoutedDevice(_device, _channelName, _id, _routedDevice))
                    Result = true;
                else
                    Error = string.Format("Set Is RoutedDevice failed for {0}.", _device, _channelName, _routedDevice);
            }
            else
                Error = "Resolver is null";
        }
    }
}
