/*
 * Asks the preset resolver how many presets a device has and exposes that number as Result.
 * CanExecute gates Execute: it needs a configurator that has the preset feature and lists a device
 * equal to the given one. Execute then casts the resolver to IProfilePresetResolver and lets Count
 * fill the backing field that Result reads.
 */
using System;
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Common.ProfilePresetLib;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    public class GetCountProfilePresetCommand : IConfiguratorCommand<ProfilePreset, int>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        /// <summary>
        /// Holds 0 until Execute reaches Count, so a skipped or rejected run reports a count of 0.
        /// </summary>
        private int _presetCount;

        public string Error { get; set; }
        public int Result
        {
            get
            {
                return _presetCount;
            }
        }

        public GetCountProfilePresetCommand(ITextLogger logger, Device device)
        {
            _logger = logger;
            _device = device;
        }

        /// <summary>
        /// A configurator without the feature returns false and leaves Error unset, so only a null
        /// configurator sets Error here.
        /// </summary>
        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null)
            {
                if (configurator.HasFeature(ProfilePreset._id))
                {
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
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
                // Count writes its result straight into _presetCount through the out argument.
                if (res == null || !res.Count(_device, out _presetCount))
                {
                    Error = String.Format("GetCount failed for {0}.", _device);
                }
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
