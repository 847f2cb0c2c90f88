/*
 * Builds the read and update commands for the listen-monitoring mix feature, handing each one the
 * logger given at construction. Callers pick the feature and result types through generic
 * arguments. Each command is converted to IConfiguratorCommand<TFeature, TResult> with as, so a
 * type mismatch yields null rather than an exception.
 */
using System;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;
using Controller.BroadcasterLib.Commands;

namespace Controller.BroadcasterLib
{
    public class ListenMonitoringMixCommandFactory : ICommandFactory<ListenMonitoringMixCommandFactory>
    {
        private readonly ITextLogger _logger;

        public ListenMonitoringMixCommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }

        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>()
            where TFeature : IFeature
        {
            // The all-items command takes no parameter, only the shared logger.
            return new GetAllActiveListenMonitoringMixCommand(_logger) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            // The parameter is converted to Device with as, so an argument of any other type
            // reaches the command as null.
            return new GetActiveListenMonitoringMixCommand(_logger, parameter as Device) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            throw new NotImplementedException();
        }

        public IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            // The parameter is converted to ListenMonitoringMix with as, so any other type arrives
            // at the command as null.
            return new PutActiveListenMonitoringMixCommand(_logger, parameter as ListenMonitoringMix) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            throw new NotImplementedException();
        }
    }
}
