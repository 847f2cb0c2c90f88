/*
 * Sets the playback volume of one named channel of a device. CanExecute checks the InputChannel
 * feature and that the device is listed. Execute passes the device, name, id and value to the
 * manager's SetPlaybackVolume and reports the outcome in Result or Error.
 */
using System;
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Commands
{
    public class SetPlaybackVolumeCommand : IConfiguratorCommand<InputChannel, bool>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        private readonly string _channelName;
        /// <summary>
        /// The value is passed on as an unsigned integer without any range check in this class, so
        /// bounds are up to the manager.
        /// </summary>
        private readonly uint _value;
        private readonly uint _id;

        public SetPlaybackVolumeCommand(ITextLogger logger, Device device, string channelName, uint id, uint value)
        {
            _logger = logger;
            _device = device;
            _channelName = channelName;
            _value = value;
            _id = id;
        }

        public string Error { get; set; }
        public bool Result { get; private set; }

        /// <summary>
        /// Returns false with Error unset when the feature is absent or no SpecificDevice entry
        /// equals the device.
        /// </summary>
        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                if (configurator.HasFeature(InputChannel._id))
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
            }
            else
                Error = "Configurator is null";
            return false;
        }

        public void Execute(IFeatureResolver<InputChannel> resolver)
        {
            if (resolver != null)
            {
                var manager = resolver as IBroadcasterManager;
                // A resolver that is not an IBroadcasterManager gives null, so Result stays false.
                // The message names the device, channel and value, for example "Set Playback
                // Volume failed for D ch1 50."
                if (manager != null && manager.SetPlaybackVolume(_device, _channelName, _id , _value))
                    Result = true;
                else
                    Error = string.Format("Set Playback Volume failed for {0} {1} {2}.", _device, _channelName, _value);
            }
            else
                Error = "Resolver is null";
        }
    }
}
