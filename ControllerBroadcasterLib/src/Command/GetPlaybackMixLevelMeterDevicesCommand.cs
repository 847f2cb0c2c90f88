/*
 * Wraps a call to GetPlaybackMonitoringMixDevices behind the configurator command interface.
 * CanExecute gates on the mix feature and a matching device. Execute casts the resolver to the
 * broadcaster manager and asks it to fill the mix passed in at construction. On failure Error gets
 * a message and Result is not replaced.
 */
using System.Linq;
using Common.BroadcasterLib;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;

namespace Controller.BroadcasterLib.Command
{
    /// <summary>
    /// Performs the same playback mix device read as GetPlaybackDevicesCommand and returns the
    /// filled mix as Result.
    /// </summary>
    public class GetPlaybackMixLevelMeterDevicesCommand : IConfiguratorCommand<PlaybackMonitoringMix, PlaybackMonitoringMix>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;
        /// <summary>
        /// Passed by ref in Execute, so after a call this field holds whatever mix the manager
        /// left, and a repeat Execute starts from that mix.
        /// </summary>
        private PlaybackMonitoringMix _playbackMonitoringMix;

        public GetPlaybackMixLevelMeterDevicesCommand(ITextLogger logger, Device device, PlaybackMonitoringMix playbackMonitoringMix)
        {
            _logger = logger;
            _device = device;
            _playbackMonitoringMix = playbackMonitoringMix;
        }

        public string Error { get; set; }

        public PlaybackMonitoringMix Result { get; set; } = new PlaybackMonitoringMix();

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // Check the mix levels feature's existence in configurator feature list to process the command.
                if (configurator.HasFeature(PlaybackMonitoringMix._id))
                {
                    // Returns false, leaving Error untouched, when the feature is missing or no
                    // device matches.
                    return configurator.SpecificDevice.Any(device => device.Equals(_device));
                }
            }
            else
            {
                Error = "Configurator is null";
            }
            return false;
        }

        public void Execute(IFeatureResolver<PlaybackMonitoringMix> resolver)
        {
            if (resolver != null)
            {
                var manager = resolver as IBroadcasterManager;
                if (manager != null && manager.GetPlaybackMonitoringMixDevices(ref _playbackMonitoringMix))
                {
                    Result = _playbackMonitoringMix;
                    return;
                }
                // Result still holds the empty mix from its initializer when no earlier call
                // succeeded.
                Error = $"Get playback device mix level meter failed for {_playbackMonitoringMix}.";
            }
            else
            {
                Error = "Resolver is null";
            }
        }
    }
}
