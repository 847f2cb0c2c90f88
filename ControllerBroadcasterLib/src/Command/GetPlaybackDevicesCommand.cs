/*
 * Reads the playback monitoring mix devices for one device through the broadcaster manager and
 * exposes the filled mix as Result. CanExecute checks that the configurator has the mix feature
 * and lists the device. Execute does not call CanExecute itself.
 */
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Command
{
    public class GetPlaybackDevicesCommand : IConfiguratorCommand<PlaybackMonitoringMix,PlaybackMonitoringMix>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        /// <summary>
        /// Not readonly because Execute passes it by ref, which lets the manager fill or replace
        /// the mix.
        /// </summary>
        private PlaybackMonitoringMix _playbackMonitoringMix;
        public PlaybackMonitoringMix Result { get; set; } = new PlaybackMonitoringMix();

        public GetPlaybackDevicesCommand(ITextLogger logger, Device device, PlaybackMonitoringMix playbackMonitoringMix)
        {
            _logger = logger;
            _device = device;
            _playbackMonitoringMix = playbackMonitoringMix;
        }

        public string Error { get; set; }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // Check the mix levels feature's existence in configurator feature list to process the command.
                if (configurator.HasFeature(PlaybackMonitoringMix._id))
                {
                    // A missing feature, or no device equal to _device, returns false without
                    // setting Error.
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
                }
            }
            else
            {
                // Also reached when only _device is null, with the same message.
                Error = "Configurator is null";
            }
            return false;
        }

        public void Execute(IFeatureResolver<PlaybackMonitoringMix> resolver)
        {
            if (resolver != null)
            {
                // A resolver that is not an IBroadcasterManager becomes null here and ends in the
                // failure message.
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.GetPlaybackMonitoringMixDevices(ref _playbackMonitoringMix))
                {
                    Result = _playbackMonitoringMix;
                    return;
                }
                Error = $"Get playback devices failed for {_playbackMonitoringMix}.";
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
