/*
 * Specializes the add-by-device base command for ProfilePreset with a ProfilePreset result,
 * passing the logger and device straight to the base constructor.
 */
using Common.Configurator;
using Common.Internal;
using Controller.BaseController;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    public class AddNewProfilePresetCommand : BaseAdvancedFeatureAddByDeviceCommand<ProfilePreset, ProfilePreset>
    {
        public AddNewProfilePresetCommand(ITextLogger logger, Device device)
            : base(logger, device)
        {
        }
    }
}
