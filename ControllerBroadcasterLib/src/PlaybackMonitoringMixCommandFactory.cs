/*
 * Creates the configurator commands for the playback monitoring mix feature and gives each one the
 * logger received at construction. Every method builds a concrete command and casts it with as to
 * IConfiguratorCommand<TFeature, TResult>. If the command does not implement that exact pair of
 * type arguments, the method returns null rather than throwing. The controller asks for a command,
 * hands it to the configurator manager to execute, then reads the command's Error and Result.
 * Besides the generic get-all, get and put methods, the factory offers level, state, meter and
 * playback-device commands that take a Device plus the value or mix to apply.
 */
using System;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;
using Controller.BroadcasterLib.Command;
using Controller.BroadcasterLib.Commands;

namespace Controller.BroadcasterLib
{
    public class PlaybackMonitoringMixCommandFactory : ICommandFactory<PlaybackMonitoringMixCommandFactory>
    {
        /// <summary>
        /// Passed to every command this factory creates; it is stored without a null check.
        /// </summary>
        private readonly ITextLogger _logger;
        public PlaybackMonitoringMixCommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }
        /// <summary>
        /// Takes no input, since the command is built with only the logger; the cast succeeds only
        /// when the command implements IConfiguratorCommand for the exact TFeature and TResult
        /// requested.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>() where TFeature : IFeature
        {
            return new GetAllActivePlaybackMonitoringMixCommand(_logger) as IConfiguratorCommand<TFeature, TResult>;
        }
        /// <summary>
        /// A parameter that is not a Device reaches the command as a null device instead of failing
        /// here.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            return new GetActivePlaybackMonitoringMixCommand(_logger, parameter as Device) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Likewise, a parameter that is not a PlaybackMonitoringMix is handed to the command as
        /// null.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            return new PutActivePlaybackMonitoringMixCommand(_logger, parameter as PlaybackMonitoringMix) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The level is passed through unchanged, and no range is enforced at this point.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetPlaybackMixLevelCommand<TFeature, TResult>(Device device, uint value) where TFeature : IFeature
        {
            return new SetPlaybackMixLevelCommand(_logger, device, value) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> SetPlaybackMixStateCommand<TFeature, TResult>(Device device, bool state) where TFeature : IFeature
        {
            return new SetPlaybackMixStateCommand(_logger, device, state) as IConfiguratorCommand<TFeature, TResult>;
        }
        /// <summary>
        /// Receives both the device and the whole mix, so the command can use fields of the mix
        /// beyond its device.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetPlaybackMixLevelMeterDevicesCommand<TFeature, TResult>(Device device, PlaybackMonitoringMix playbackMonitoringMix) where TFeature : IFeature
        {
            return new GetPlaybackMixLevelMeterDevicesCommand(_logger, device, playbackMonitoringMix) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> GetPlaybackDevicesCommand<TFeature, TResult>(Device device, PlaybackMonitoringMix playbackMonitoringMix) where TFeature : IFeature
        {
            return new GetPlaybackDevicesCommand(_logger, device, playbackMonitoringMix) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> SetPlaybackDeviceCommand<TFeature, TResult>(Device device, string playbackDevice) where TFeature : IFeature
        {
            return new SetPlaybackDeviceCommand(_logger, device, playbackDevice) as IConfiguratorCommand<TFeature, TResult>;
        }
    }
}
