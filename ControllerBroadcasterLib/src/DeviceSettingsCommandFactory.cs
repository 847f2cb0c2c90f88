/*
 * Builds device-settings commands. Each method puts the logger injected at construction and its
 * own arguments into a new command object, and returns that object cast to the
 * IConfiguratorCommand<TFeature, TResult> the caller asked for. The factory keeps no state but the
 * logger, which every command it builds shares. A call therefore has no side effects here apart
 * from constructing the command.
 */
using Common.Configurator;
using Common.Internal;

using Contract.Common;
using Contract.BroadcasterLib;

using Controller.BroadcasterLib.Command;
using Controller.BroadcasterLib.Commands;

using System;

namespace Controller.BroadcasterLib
{
    public class DeviceSettingsCommandFactory : ICommandFactory<DeviceSettingsCommandFactory>
    {
        /// <summary>
        /// Set once by the container and handed to every command this factory creates.
        /// </summary>
        private readonly ITextLogger _logger;

        public DeviceSettingsCommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The cast uses as, so if TFeature and TResult do not match what the command implements,
        /// the caller gets null rather than an exception.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>() where TFeature : IFeature
        {
            return new GetAllActiveDeviceSettingsCommand(_logger) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            // The parameter is cast with as. A TParam that is not a Device reaches the command as
            // null instead of failing here.
            return new GetActiveDeviceSettingsCommand(_logger, (parameter as Device)) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }

        public IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            // Same as the get path, but the parameter must be a DeviceSettings; any other type
            // arrives in the command as null.
            return new PutActiveDeviceSettingsCommand(_logger, (parameter as DeviceSettings)) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The volume value is passed through as given, with no range check in this factory.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetMicVolumeCommand<TFeature, TResult>(Device device, uint value) where TFeature : IFeature
        {
            return new SetMicVolumeCommand(_logger, device, value) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> SetHeadphoneVolumeCommand<TFeature, TResult>(Device device, uint value) where TFeature : IFeature
        {
            return new SetHeadphoneVolumeCommand(_logger, device, value) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// A bool state rather than a level; the headphone variant below follows the same shape.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetMicStateCommand<TFeature, TResult>(Device device, bool state) where TFeature : IFeature
        {
            return new SetMicStateCommand(_logger, device, state) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> SetHeadphoneStateCommand<TFeature, TResult>(Device device, bool state) where TFeature : IFeature
        {
            return new SetHeadphoneStateCommand(_logger, device, state) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// The sampling rate is limited to the values of SamplingRateEnum, though this factory does
        /// not check it.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetSamplingRateCommand<TFeature, TResult>(Device device, SamplingRateEnum samplingRate) where TFeature : IFeature
        {
            return new SetSamplingRateCommand(_logger, device, samplingRate) as IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// The high-pass filter and limiter factories each take a single on/off flag for the given
        /// device.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetHighPassFilterCommand<TFeature, TResult>(Device device, bool flag) where TFeature : IFeature
        {
            return new SetHighPassFilterCommand(_logger, device, flag) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> SetLimiterCommand<TFeature, TResult>(Device device, bool flag) where TFeature : IFeature
        {
            return new SetLimiterCommand(_logger, device, flag) as IConfiguratorCommand<TFeature, TResult>;
        }
    }
}
