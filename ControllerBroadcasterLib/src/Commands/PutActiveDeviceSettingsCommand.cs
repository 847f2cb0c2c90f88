using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    /// <summary>
    /// Saves device settings through the base put-by-feature command. The device comes from the
    /// item itself.
    /// </summary>
    public class PutActiveDeviceSettingsCommand : BaseAdvancedFeaturePutByFeatureCommand<DeviceSettings, bool>
    {
        public PutActiveDeviceSettingsCommand(ITextLogger logger, DeviceSettings item) : base(logger, item)
        {
        }
    }
}
