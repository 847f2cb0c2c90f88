/*
 * Creates the configurator commands for the streaming channel mix feature and gives each one the
 * logger received at construction. Every method builds a concrete command and casts it with as to
 * IConfiguratorCommand<TFeature, TResult>. If the command lacks that exact interface, the method
 * returns null instead of throwing. The streaming controller executes the returned command through
 * the configurator manager and then reads its Error and Result. Besides generic get-all, get and
 * put, the factory provides level, state, level-meter and streaming-device commands keyed by a
 * Device.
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
    public class StreamingChannelMixCommandFactory : ICommandFactory<StreamingChannelMixCommandFactory>
    {
        /// <summary>
        /// Handed to each command created below; it is stored without a null check.
        /// </summary>
        private readonly ITextLogger _logger;
        public StreamingChannelMixCommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }
        /// <summary>
        /// No input is needed, since the command is built with the logger alone; the result is null
        /// unless that command implements the requested TFeature and TResult pair.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>() where TFeature : IFeature
        {
            return new GetAllActiveStreamingChannelMixCommand(_logger) as IConfiguratorCommand<TFeature, TResult>;
        }
        /// <summary>
        /// A non-Device parameter becomes a null device inside the command rather than an error
        /// here.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            return new GetActiveStreamingChannelMixCommand(_logger, parameter as Device) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// A parameter that is not a StreamingChannelMix likewise reaches the command as null.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            return new PutActiveStreamingChannelMixCommand(_logger, parameter as StreamingChannelMix) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The level value is passed through as received, and no range check happens here.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetStreamingMixLevelCommand<TFeature, TResult>(Device device, uint value) where TFeature : IFeature
        {
            return new SetStreamingMixLevelCommand(_logger, device, value) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> SetStreamingMixStateCommand<TFeature, TResult>(Device device, bool state) where TFeature : IFeature
        {
            return new SetStreamingMixStateCommand(_logger, device, state) as IConfiguratorCommand<TFeature, TResult>;
        }
        /// <summary>
        /// Both the device and the full mix are supplied, so the command can use fields of the mix
        /// beyond its device.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetStreamingMixLevelMeterCommand<TFeature, TResult>(Device device, StreamingChannelMix item) where TFeature : IFeature
        {
            return new GetStreamingMixLevelMeterCommand(_logger, device, item) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> GetStreamingDevicesCommand<TFeature, TResult>(Device device, StreamingChannelMix item) where TFeature : IFeature
        {
            return new GetStreamingDevicesCommand(_logger, device, item) as IConfiguratorCommand<TFeature, TResult>;
        }
        public IConfiguratorCommand<TFeature, TResult> SetStreamingDeviceCommand<TFeature, TResult>(Device device, string streamingDevice) where TFeature : IFeature
        {
            return new SetStreamingDeviceCommand(_logger, device, streamingDevice) as IConfiguratorCommand<TFeature, TResult>;
        }
    }
}
