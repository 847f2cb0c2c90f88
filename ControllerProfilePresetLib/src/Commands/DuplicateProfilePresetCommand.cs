using System;
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Common.ProfilePresetLib;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    /// <summary>
    /// Creates a copy of a preset on its own device and returns the copy.
    /// </summary>
    public class DuplicateProfilePresetCommand : IConfiguratorCommand<ProfilePreset, ProfilePreset>
    {
        private readonly ITextLogger _logger;
        private ProfilePreset _preset;

        public string Error { get; set; }
        public ProfilePreset Result { get; private set; }

        public DuplicateProfilePresetCommand(ITextLogger logger, ProfilePreset profilePreset)
        {
            _logger = logger;
            _preset = profilePreset;
        }

        /// <summary>
        /// Only a configurator that has the preset feature and owns the preset's device may run
        /// this command. A null preset throws here, because _preset.Device is read inside the
        /// lambda.
        /// </summary>
        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null)
            {
                if (configurator.HasFeature(ProfilePreset._id))
                {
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
            if (resolver != null && _preset != null)
            {
                var res = resolver as IProfilePresetResolver;

                // When the resolver is of another type, or Duplicate returns false, the error path
                // is taken. Result stays null in that case.
                if (res != null && res.Duplicate(ref _preset))
                {
                    // After the call, _preset holds whatever Duplicate wrote back through the ref
                    // argument.
                    Result = _preset;
                }
                else
                {
                    Error = String.Format("Duplicate failed for {0}.", _preset);
                }
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
