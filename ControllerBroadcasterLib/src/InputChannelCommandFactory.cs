using Common.Configurator;
using Common.Internal;

using Contract.Common;
using Contract.BroadcasterLib;

using Controller.BroadcasterLib.Commands;

using System;

namespace Controller.BroadcasterLib
{
    /// <summary>
    /// Builds the input channel commands. Only the get commands and the channel specific methods
    /// work; post, put and delete throw.
    /// </summary>
    public class InputChannelCommandFactory : ICommandFactory<InputChannelCommandFactory>
    {
        private readonly ITextLogger _logger;

        public InputChannelCommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }

        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>() where TFeature : IFeature
        {
            return new GetAllActiveInputChannelCommand(_logger) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// A parameter that is not a Device reaches the command as null.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            return new GetActiveInputChannelCommand(_logger, (parameter as Device)) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// Generic post, put and delete are not supported; channels are added and removed through
        /// AddInputChannelItemCommand and DeleteInputChannelCommand.
        /// </summary>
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
        /// In these methods the second type argument is named TParam but is used as the command's
        /// result type, the same role TResult plays in the other methods.
        /// </summary>
        public IConfiguratorCommand<TFeature, TParam> GetHardwareAndVirtualChannelsCommand<TFeature, TParam>(Device device, PlaybackChannels parameter) where TFeature : IFeature
        {
            return new GetHardwareAndVirtualChannelsCommand(_logger, device, parameter) as IConfiguratorCommand<TFeature, TParam>;
        }

        /// <summary>
        /// The result is null when the "as" cast does not match the command's feature and result
        /// types, so callers must check for null.
        /// </summary>
        public IConfiguratorCommand<TFeature, TParam> AddInputChannelItemCommand<TFeature, TParam>(Device device, InputChannelItem parameter) where TFeature : IFeature
        {
            return new AddInputChannelItemCommand(_logger, device, parameter) as IConfiguratorCommand<TFeature, TParam>;
        }

        public IConfiguratorCommand<TFeature, TParam> DeleteInputChannelCommand<TFeature, TParam>(Device device, InputChannelItem parameter) where TFeature : IFeature
        {
            return new DeleteInputChannelCommand(_logger, device, parameter) as IConfiguratorCommand<TFeature, TParam>;
        }

        /// <summary>
        /// The channel setters identify a channel by its name together with a numeric id, and both
        /// are passed to the command unchanged.
        /// </summary>
        public IConfiguratorCommand<TFeature, TParam> SetStreamingVolumeCommand<TFeature, TParam>(Device device, string channelName, uint id, uint value) where TFeature : IFeature
        {
            return new SetStreamingVolumeCommand(_logger, device, channelName, id, value) as IConfiguratorCommand<TFeature, TParam>;
        }

        public IConfiguratorCommand<TFeature, TParam> SetPlaybackVolumeCommand<TFeature, TParam>(Device device, string channelName, uint id, uint value) where TFeature : IFeature
        {
            return new SetPlaybackVolumeCommand(_logger, device, channelName, id, value) as IConfiguratorCommand<TFeature, TParam>;
        }

        public IConfiguratorCommand<TFeature, TParam> SetStreamingStateCommand<TFeature, TParam>(Device device, string channelName, uint id, bool state) where TFeature : IFeature
        {
            return new SetStreamingStateCommand(_logger, device, channelName, id, state) as IConfiguratorCommand<TFeature, TParam>;
        }

        public IConfiguratorCommand<TFeature, TParam> SetPlaybackStateCommand<TFeature, TParam>(Device device, string channelName, uint id, bool state) where TFeature : IFeature
        {
            return new SetPlaybackStateCommand(_logger, device, channelName, id, state) as IConfiguratorCommand<TFeature, TParam>;
        }

        public IConfiguratorCommand<TFeature, TParam> SetLinkCommand<TFeature, TParam>(Device device, string channelName, uint id, bool flag) where TFeature : IFeature
        {
            return new SetLinkCommand(_logger, device, channelName, id, flag) as IConfiguratorCommand<TFeature, TParam>;
        }

        /// <summary>
        /// routedDevice is a device name given as a string and is passed through without being
        /// checked here.
        /// </summary>
        public IConfiguratorCommand<TFeature, TParam> SetRoutedDeviceCommand<TFeature, TParam>(Device device, string channelName, uint id, string routedDevice) where TFeature : IFeature
        {
            return new SetRoutedDeviceCommand(_logger, device, channelName, id, routedDevice) as IConfiguratorCommand<TFeature, TParam>;
        }

        /// <summary>
        /// This builds GetWindowsPlaybackRecordDevicesCommand, whose name differs from this
        /// method's name.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetWindowsPlaybackDevicesCommand<TFeature, TResult>(Device device, PlaybackChannels playbacChannels) where TFeature : IFeature
        {
            return new GetWindowsPlaybackRecordDevicesCommand(_logger, device, playbacChannels) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// The status query takes a channel id and a routed device name, but no channel name.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetRoutedDeviceStatusCommand<TFeature, TResult>(Device device, uint id, string routedDevice) where TFeature : IFeature
        {
            return new GetRoutedDeviceStatusCommand(_logger, device, id, routedDevice) as IConfiguratorCommand<TFeature, TResult>;
        }
    }
}
