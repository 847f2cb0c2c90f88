/*
 * Asks the broadcaster manager for the routed status of a device for a given id. After the
 * InputChannel feature and device check, Execute seeds a local status and lets the manager fill it
 * through ref. It copies that status to Result only when the call reports success.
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
    public class GetRoutedDeviceStatusCommand : IConfiguratorCommand<InputChannel, DeviceRoutedStatus>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        /// <summary>
        /// Defaults to DevicePmStartError, the same value that seeds the local in Execute. Any
        /// failure leaves Result at this value unless a caller has set it, since the setter is
        /// public.
        /// </summary>
        public DeviceRoutedStatus Result { get; set; } = DeviceRoutedStatus.DevicePmStartError;
        private string _routedDevice;
        private uint _id;

        public GetRoutedDeviceStatusCommand(ITextLogger logger, Device device, uint id, string routedDevice)
        {
            _logger = logger;
            _device = device;
            _id = id;
            _routedDevice = routedDevice;
        }

        public string Error { get; set; }

        /// <summary>
        /// Returns false with Error unset when the InputChannel feature is absent or the device is
        /// not listed in SpecificDevice.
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
                var manager = resolver as IBroadcasterManager;
                // Seeded because a ref argument must be definitely assigned; if the manager
                // returns false, the value is thrown away.
                DeviceRoutedStatus status = DeviceRoutedStatus.DevicePmStartError;
                if (manager != null && manager.GetDeviceRoutedStatus(_device, _id, ref status))
                    Result = status;
                else
                    Error = string.Format("Get routed device status failed for {0}.", _device);
            }
            else
                Error = "Resolver is null";
        }
    }
}
