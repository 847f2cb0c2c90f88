/*
 * Only passes the logger to BaseAdvancedFeatureGetAllCommand, with DeviceSettings as the feature
 * type and List<DeviceSettings> as the result; it takes no device.
 */
using System.Collections.Generic;
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib.Commands
{
    public class GetAllActiveDeviceSettingsCommand : BaseAdvancedFeatureGetAllCommand<DeviceSettings, List<DeviceSettings>>
    {
        public GetAllActiveDeviceSettingsCommand(ITextLogger logger) : base(logger)
        {
        }
    }
}
