/*
 * Registers five command factories with a SimpleInjector container, each under the closed
 * ICommandFactory interface of its own type, so resolving ICommandFactory<X> yields an X with its
 * constructor dependencies, such as the logger, supplied by the container.
 */
using SimpleInjector;
using SimpleInjector.Packaging;

using Common.Configurator;

namespace Controller.BroadcasterLib
{
    public class BroadcasterControllerPackage : IPackage
    {
        /// <summary>
        /// No lifestyle is given, so every registration uses the container's default lifestyle.
        /// </summary>
        public void RegisterServices(Container container)
        {
            container.Register<ICommandFactory<DeviceSettingsCommandFactory>, DeviceSettingsCommandFactory>();
            container.Register<ICommandFactory<InputChannelCommandFactory>, InputChannelCommandFactory>();
            container.Register<ICommandFactory<PlaybackMonitoringMixCommandFactory>, PlaybackMonitoringMixCommandFactory>();
            container.Register<ICommandFactory<StreamingChannelMixCommandFactory>, StreamingChannelMixCommandFactory>();
            container.Register<ICommandFactory<ListenMonitoringMixCommandFactory>, ListenMonitoringMixCommandFactory>();
        }
    }
}
