/*
 * Builds input-channel commands for a device, following the same pattern as the device-settings
 * factory: the injected logger and the call's arguments go into a new command, which is returned
 * cast to the caller's IConfiguratorCommand<TFeature, TResult>. Besides the generic get calls, it
 * offers per-channel operations that address a channel by both a name and a numeric id, along with
 * routing and playback-device queries. Its only state is the shared logger.
 */
using Common.Configurator;
using Common.Internal;

using Contract.Common;
using Contract.BroadcasterLib;

using Controller.BroadcasterLib.Commands;

using System;

namespace Controller.BroadcasterLib
{
    public class InputChannelCommandFactory : ICommandFactory<InputChannelCommandFactory>
    {
        /// <summary>
        /// Injected by the container and passed unchanged into every command built here.
        /// </summary>
        private readonly ITextLogger _logger;

        public InputChannelCommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }

        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>() where TFeature : IFeature
        {
            // Because of the as cast, a TFeature or TResult that does not fit the command's
            // interface yields null instead of throwing.
            return new GetAllActiveInputChannelCommand(_logger) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            // The parameter is cast to Device with as. Any other TParam becomes null inside the
            // command.
            return new GetActiveInputChannelCommand(_logger, (parameter as Device)) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }

        public IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }

        public IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Takes an explicit Device plus a PlaybackChannels value, unlike the generic get path,
        /// which has to cast an untyped parameter.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetHardwareAndVirtualChannelsCommand<TFeature, TResult>(Device device, PlaybackChannels parameter) where TFeature : IFeature
        {
            return new GetHardwareAndVirtualChannelsCommand(_logger, device, parameter) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// Adding and deleting both take the full InputChannelItem, not just an id, so the command
        /// receives the whole item.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> AddInputChannelItemCommand<TFeature, TResult>(Device device, InputChannelItem parameter) where TFeature : IFeature
        {
            return new AddInputChannelItemCommand(_logger, device, parameter) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> DeleteInputChannelCommand<TFeature, TResult>(Device device, InputChannelItem parameter) where TFeature : IFeature
        {
            return new DeleteInputChannelCommand(_logger, device, parameter) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// channelName and id together pick the channel. The volume value is forwarded without
        /// range checks in this factory.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetStreamingVolumeCommand<TFeature, TResult>(Device device, string channelName, uint id, uint value) where TFeature : IFeature
        {
            return new SetStreamingVolumeCommand(_logger, device, channelName, id, value) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// Same arguments as the streaming variant, but it builds the playback-volume command.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetPlaybackVolumeCommand<TFeature, TResult>(Device device, string channelName, uint id, uint value) where TFeature : IFeature
        {
            return new SetPlaybackVolumeCommand(_logger, device, channelName, id, value) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// The state setters share the name-plus-id addressing and pass a bool instead of a level.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetStreamingStateCommand<TFeature, TResult>(Device device, string channelName, uint id, bool state) where TFeature : IFeature
        {
            return new SetStreamingStateCommand(_logger, device, channelName, id, state) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> SetPlaybackStateCommand<TFeature, TResult>(Device device, string channelName, uint id, bool state) where TFeature : IFeature
        {
            return new SetPlaybackStateCommand(_logger, device, channelName, id, state) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// The link flag is applied to the single channel given by name and id.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetLinkCommand<TFeature, TResult>(Device device, string channelName, uint id, bool flag) where TFeature : IFeature
        {
            return new SetLinkCommand(_logger, device, channelName, id, flag) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// routedDevice is a plain string handed to the command as is, with no lookup or validation
        /// here.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetRoutedDeviceCommand<TFeature, TResult>(Device device, string channelName, uint id, string routedDevice) where TFeature : IFeature
        {
            return new SetRoutedDeviceCommand(_logger, device, channelName, id, routedDevice) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// The method name refers to playback devices, but the command it builds is
        /// GetWindowsPlaybackRecordDevicesCommand.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetWindowsPlaybackDevicesCommand<TFeature, TResult>(Device device, PlaybackChannels playbackChannels) where TFeature : IFeature
        {
            return new GetWindowsPlaybackRecordDevicesCommand(_logger, device, playbackChannels) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// Addresses the channel by id only, without a channel name, together with the routed
        /// device string whose status is queried.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetRoutedDeviceStatusCommand<TFeature, TResult>(Device device, uint id, string routedDevice) where TFeature : IFeature
        {
            return new GetRoutedDeviceStatusCommand(_logger, device, id, routedDevice) as IConfiguratorCommand<TFeature, TResult>;
        }
    }
}
