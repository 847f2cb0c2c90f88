using Common.Configurator;
using Common.Internal;
using Controller.BaseController;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    /// <summary>
    /// All behaviour comes from the base put-by-feature command, which applies the given preset as
    /// active.
    /// </summary>
    public class PutActiveProfilePresetCommand : BaseAdvancedFeaturePutByFeatureCommand<ProfilePreset, bool>
    {
        public PutActiveProfilePresetCommand(ITextLogger logger, ProfilePreset profilePreset)
            : base(logger, profilePreset)
        {
        }
    }
}
