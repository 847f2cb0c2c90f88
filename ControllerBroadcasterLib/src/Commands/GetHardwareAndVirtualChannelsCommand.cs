/*
 * Gets a PlaybackChannels set from the manager's GetAllHardWareAndVirtualChannels call. CanExecute
 * needs the InputChannel feature and a matching device. Execute passes the PlaybackChannels given
 * to the constructor by reference. On success, it publishes whatever the manager left in that
 * reference as Result.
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
    public class GetHardwareAndVirtualChannelsCommand : IConfiguratorCommand<InputChannel, PlaybackChannels>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        /// <summary>
        /// This field is not readonly because Execute passes it by ref, which lets the manager fill
        /// it or replace the reference.
        /// </summary>
        private PlaybackChannels _playbackChannels;
        /// <summary>
        /// Starts as a new instance, so a failed or skipped Execute still leaves Result non-null,
        /// but it does not hold the manager's data.
        /// </summary>
        public PlaybackChannels Result { get; private set; } = new PlaybackChannels();

        public GetHardwareAndVirtualChannelsCommand(ITextLogger logger, Device device, PlaybackChannels playbackChannels)
        {
            _logger = logger;
            _device = device;
            _playbackChannels = playbackChannels;
        }

        public string Error { get; set; }

        /// <summary>
        /// Uses the same gate as the other InputChannel commands: it returns false with Error unset
        /// when the feature or device is missing.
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
                // On failure the message formats _playbackChannels, which may already have been
                // changed by the call.
                if (manager != null && manager.GetAllHardWareAndVirtualChannels(ref _playbackChannels))
                    Result = _playbackChannels;
                else
                    Error = string.Format("Get All HardWare And Virtual Channels failed for {0}.", _playbackChannels);
            }
            else
                Error = "Resolver is null";
        }
    }
}
