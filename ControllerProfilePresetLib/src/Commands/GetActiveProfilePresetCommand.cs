/*
 * Specializes the get-by-device base command for ProfilePreset with a ProfilePreset result,
 * passing the logger and device unchanged to the base constructor.
 */
using Common.Configurator;
using Common.Internal;
using Controller.BaseController;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    public class GetActiveProfilePresetCommand : BaseAdvancedFeatureGetByDeviceCommand<ProfilePreset, ProfilePreset>
    {
        public GetActiveProfilePresetCommand(ITextLogger logger, Device device)
            : base(logger, device)
        {
        }
    }
}
