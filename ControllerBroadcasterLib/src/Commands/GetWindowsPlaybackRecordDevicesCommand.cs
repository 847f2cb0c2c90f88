/*
 * Gets a PlaybackChannels set from the manager's GetWindowsPlaybackRecordDevices call. CanExecute
 * needs the InputChannel feature and a matching device. Execute passes the PlaybackChannels given
 * to the constructor by reference and, on success, exposes what the manager left in it as Result.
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
    public class GetWindowsPlaybackRecordDevicesCommand : IConfiguratorCommand<InputChannel, PlaybackChannels>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        /// <summary>
        /// This field is not readonly because it is passed by ref in Execute, so the manager may
        /// fill it or swap the reference.
        /// </summary>
        private PlaybackChannels _playbackChannels;
        /// <summary>
        /// A fresh instance, so Result is non-null even before Execute or after a failure; its
        /// setter is public, unlike the other commands.
        /// </summary>
        public PlaybackChannels Result { get; set; } = new PlaybackChannels();

        public GetWindowsPlaybackRecordDevicesCommand(ITextLogger logger, Device device, PlaybackChannels playbackChannels)
        {
            _logger = logger;
            _device = device;
            _playbackChannels = playbackChannels;
        }

        public string Error { get; set; }

        /// <summary>
        /// Returns false with Error unset when the InputChannel feature is absent or no
        /// SpecificDevice entry equals the device.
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
                // On success Result and the field point to the same object, so later changes to
                // one are seen through the other.
                if (manager != null && manager.GetWindowsPlaybackRecordDevices(ref _playbackChannels))
                    Result = _playbackChannels;
                else
                    Error = string.Format("Get windows playback record devices failed for {0}.", _playbackChannels);
            }
            else
                Error = "Resolver is null";
        }
    }
}
