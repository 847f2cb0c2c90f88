/*
 * Asks the preset resolver to set a shortcut for a device and reports success as a boolean Result.
 * CanExecute requires a non-null device as well as a configurator that has the preset feature and
 * lists that device. Execute then passes the device and the shortcut string to SetShortcut.
 */
using System;
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Common.ProfilePresetLib;
using Contract.Common;

namespace Controller.ProfilePresetLib.Commands
{
    public class SetPresetShortcutCommand : IConfiguratorCommand<ProfilePreset, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        private readonly string _shortcut;
        public string Error { get; set; }
        public bool Result { get; private set; }

        public SetPresetShortcutCommand(ITextLogger logger, Device device, string shortcut)
        {
            _logger = logger;
            _device = device;
            _shortcut = shortcut;
        }

        public bool CanExecute(BaseConfigurator configurator)
        {
            // Either a null configurator or a null device falls to the else branch, and both set
            // the same Error text.
            if (configurator != null && _device != null)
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
                // _shortcut goes to the resolver as given, with no null or empty check here.
                if (res != null && res.SetShortcut(_device,_shortcut))
                {
                    Result = true;
                }
                else
                {
                    Error = String.Format("SetShortcut failed for {0}.", _device);
                }
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
