/*
 * Builds the HttpConfiguration that Program hosts. A SimpleInjector container holds the logger and
 * one configurator manager, and each controller package adds its registrations. A custom activator
 * makes Web API take its controllers from that container.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using Common.Configurator;
using Common.Internal;
using Controller.BroadcasterLib;
using Controller.ProfilePresetLib;
using SimpleInjector;
using SimpleInjector.Packaging;
using StandIn;

namespace Service
{
    /// <summary>
    /// The service's Web API configuration: the container with the logger, one configurator manager
    /// over the stand-in devices and each library's package, and the route api/{controller}/{action}.
    /// </summary>
    public static class ServiceConfiguration
    {
        public static HttpConfiguration Create(IEnumerable<string> systemAudioDevices)
        {
            var container = new Container();
            // Lets GetInstance build a concrete type that no package registered, such as a
            // controller.
            container.Options.ResolveUnregisteredConcreteTypes = true;
            container.RegisterSingleton<ITextLogger, TextLogger>();
            // One instance serves every request, so all requests share the same configurators and
            // device state.
            container.RegisterInstance<IConfiguratorManager>(
                new ConfiguratorManager(new StandInDevices(2, systemAudioDevices).Configurators));
            foreach (var package in new IPackage[] { new PresetControllerPackage(), new BroadcasterControllerPackage() })
            {
                package.RegisterServices(container);
            }

            var config = new HttpConfiguration();
            // Without this replacement Web API's default activator would create the controllers
            // itself and bypass the container.
            config.Services.Replace(typeof(IHttpControllerActivator), new ContainerControllerActivator(container));
            // The action name is part of the path, so a request picks the controller method by
            // name and not by HTTP verb alone.
            config.Routes.MapHttpRoute("api", "api/{controller}/{action}");
            return config;
        }

        /// <summary>
        /// Lets Web API create the controllers through the container.
        /// </summary>
        private class ContainerControllerActivator : IHttpControllerActivator
        {
            private readonly Container _container;

            public ContainerControllerActivator(Container container)
            {
                _container = container;
            }

            public IHttpController Create(HttpRequestMessage request, HttpControllerDescriptor controllerDescriptor,
                Type controllerType)
            {
                // The cast holds because Web API only passes controller types, which implement
                // IHttpController.
                return (IHttpController)_container.GetInstance(controllerType);
            }
        }
    }
}
