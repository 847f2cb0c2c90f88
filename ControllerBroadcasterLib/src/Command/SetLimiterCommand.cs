/*
 * Enables or disables the limiter of one device via the broadcaster manager. CanExecute confirms
 * that the configurator has the device settings feature and lists the device. Execute forwards the
 * device and the stored flag, and sets Result true only on a true return.
 */
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Command
{
    public class SetLimiterCommand : IConfiguratorCommand<DeviceSettings, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        private bool _limiter;

        public SetLimiterCommand(ITextLogger logger, Device device, bool limiter)
        {
            _logger = logger;
            _device = device;
            _limiter = limiter;
        }

        public string Error { get; set; }

        public bool Result { get; set; }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // Check the device settings feature's existence in configurator feature list to process the command.
                if (configurator.HasFeature(DeviceSettings._id))
                {
                    // Equality is decided by Equals. No match, or no feature, gives false and
                    // leaves Error unset.
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
                }
            }
            else
            {
                // Same message whether the configurator or _device is null.
                Error = "Configurator is null";
            }
            return false;
        }

        public void Execute(IFeatureResolver<DeviceSettings> resolver)
        {
            if (resolver != null)
            {
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.SetLimiter(_device, _limiter))
                {
                    Result = true;
                    return;
                }
                // Covers both a resolver that is not an IBroadcasterManager and a false return
                // from SetLimiter.
                Error = $"Set limiter resolver failed for {_device} with value {_limiter}.";
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
