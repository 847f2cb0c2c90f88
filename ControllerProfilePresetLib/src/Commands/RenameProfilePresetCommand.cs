/*
 * Renames one preset through the preset resolver and reports success as a boolean Result.
 * CanExecute admits only a configurator that has the preset feature and lists the preset's own
 * device. Execute then passes the preset as it is to Rename.
 */
using System;
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Common.ProfilePresetLib;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    public class RenameProfilePresetCommand : IConfiguratorCommand<ProfilePreset, bool>
    {
        private readonly ITextLogger _logger;
        private readonly ProfilePreset _preset;

        public string Error { get; set; }
        /// <summary>
        /// Stays false until Rename succeeds, so a failed or skipped Execute leaves it false.
        /// </summary>
        public bool Result { get; private set; }

        public RenameProfilePresetCommand(ITextLogger logger, ProfilePreset profilePreset)
        {
            _logger = logger;
            _preset = profilePreset;
        }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null)
            {
                if (configurator.HasFeature(ProfilePreset._id))
                {
                    // _preset.Device is read inside the lambda, so a null preset throws only once
                    // SpecificDevice has an element to test.
                    return configurator.SpecificDevice.Any(device => device.Equals(_preset.Device));
                }
            }
            else
            {
                Error = "Configurator is null";
            }
            return false;
        }

        public void Execute(IFeatureResolver<ProfilePreset> resolver)
        {
            if (resolver != null)
            {
                var res = resolver as IProfilePresetResolver;
                if (res != null && res.Rename(_preset))
                {
                    Result = true;
                }
                else
                {
                    Error = String.Format("Rename failed for {0}.", _preset);
                }
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
