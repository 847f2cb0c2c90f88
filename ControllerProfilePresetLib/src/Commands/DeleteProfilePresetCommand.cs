/*
 * Specializes the delete-by-feature base command for ProfilePreset with a bool result, passing the
 * logger and preset straight to the base constructor.
 */
using Common.Configurator;
using Common.Internal;
using Controller.BaseController;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    public class DeleteProfilePresetCommand : BaseAdvancedFeatureDeleteByFeatureCommand<ProfilePreset, bool>
    {
        public DeleteProfilePresetCommand(ITextLogger logger, ProfilePreset profilePreset)
            : base(logger, profilePreset)
        {
        }
    }
}
