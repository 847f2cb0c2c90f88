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
        private ProfilePreset _Preset;

        public string Error { get; set; }
        public ProfilePreset Result { get; private set; }

        public DuplicateProfilePresetCommand(ITextLogger logger, ProfilePreset ProfilePreset)
        {
            _logger = logger;
            _Preset = ProfilePreset;
        }

        /// <summary>
        /// Only a configurator that has the preset feature and owns the preset's device may run
        /// this command. A null preset throws here, because _Preset.Device is read inside the
        /// lambda.
        /// </summary>
        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null)
            {
                if (configurator.HasFeature(ProfilePreset._id))
                {
                    return configurator.SpecificDevice.Any(device => device.Equals(_Preset.Device));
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
            if (resolver != null && _Preset != null)
            {
                var res = resolver as IProfilePresetResolver;

                // When the resolver is of another type, or Duplicate returns false, the error path
                // is taken. Result stays null in that case.
                if (res != null && res.Duplicate(ref _Preset))
                {
                    // After the call, _Preset holds whatever Duplicate wrote back through the ref
                    // argument.
                    Result = _Preset;
                }
                else
                {
                    Error = String.Format("Duplicate failed for {0}.", _Preset);
                }
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
