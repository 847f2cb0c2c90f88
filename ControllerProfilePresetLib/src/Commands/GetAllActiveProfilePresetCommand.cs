/*
 * Specializes the get-all base command for ProfilePreset with a List<ProfilePreset> result, and
 * takes only a logger, which goes straight to the base constructor.
 */
using System.Collections.Generic;
using Common.Configurator;
using Common.Internal;
using Controller.BaseController;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    public class GetAllActiveProfilePresetCommand :
        BaseAdvancedFeatureGetAllCommand<ProfilePreset, List<ProfilePreset>>
    {
        public GetAllActiveProfilePresetCommand(ITextLogger logger)
            : base(logger)
        {
        }
    }
}
