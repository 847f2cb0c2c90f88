/*
 * Collects the presets of one device by asking the resolver for a count and then fetching each
 * index in turn. CanExecute checks that the configurator has the preset feature and lists the
 * device. Execute adds to the list created in the constructor, so Result is never null and is
 * empty when nothing was read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Common.ProfilePresetLib;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    public class GetProfilePresetsCommand : IConfiguratorCommand<ProfilePreset, List<ProfilePreset>>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;

        public string Error { get; set; }
        public List<ProfilePreset> Result { get; }

        public GetProfilePresetsCommand(ITextLogger logger, Device device)
        {
            _logger = logger;
            _device = device;
            Result = new List<ProfilePreset>();
        }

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
                int count = 0;
                if (res != null && res.Count(_device, out count))
                {
                    // A count of 0 skips the loop and leaves Result empty with no Error.
                    for (int i = 0; i < count; i++)
                    {
                        var profilepreset = new ProfilePreset();
                        // Each index gets a fresh preset seeded with the device before GetAt fills
                        // it through the ref argument.
                        profilepreset.Device = _device;
                        if (res.GetAt(i, ref profilepreset))
                        {
                            // Device is set again after GetAt, so every added preset carries
                            // _device whatever GetAt wrote back.
                            profilepreset.Device = _device;
                            Result.Add(profilepreset);
                        }
                        else
                        {
                            // The loop goes on after a failure. With a count of 3 and index 1
                            // failing, Result holds two presets, Error is set, and Error keeps
                            // only the last failure message.
                            Error = String.Format("GetAt failed for {0}.", _device);
                        }
                    }
                }
                else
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
