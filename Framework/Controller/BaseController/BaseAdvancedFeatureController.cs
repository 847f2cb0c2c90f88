/*
 * Turns each HTTP action into a command built by the injected factory, runs it through the
 * configurator manager and maps the outcome to a response. The five helpers differ only in the log
 * name, the device check and the factory method they pass. Run does the shared work of checking,
 * executing, logging and choosing the status.
 */
using System;
using System.Net;
using System.Web.Http;
using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// The generic actions of a feature controller. Each returns 500 with the exception message
    /// when the device, factory or command is null, 500 with no body on any other exception, 500
    /// with the command's Error when execution reports one, and 200 with the command's Result
    /// otherwise.
    /// </summary>
    public abstract class BaseAdvancedFeatureController<TFactory> : ApiController
    {
        protected readonly ITextLogger _logger;
        protected readonly IConfiguratorManager _manager;
        protected readonly ICommandFactory<TFactory> _factory;

        protected BaseAdvancedFeatureController(ITextLogger logger, IConfiguratorManager manager,
            ICommandFactory<TFactory> factory)
        {
            _logger = logger;
            _manager = manager;
            _factory = factory;
        }

        protected IHttpActionResult DoGetAll<TFeature, TResult>() where TFeature : IFeature
        {
            // Get-all has no device to check, so hasDevice is passed as true.
            return Run("getall", true, factory => factory.GetAllCommand<TFeature, TResult>());
        }

        protected IHttpActionResult DoGetByDevice<TFeature, TResult>(Device device) where TFeature : IFeature
        {
            return Run("getbydevicehandle", device != null,
                factory => factory.GetCommand<TFeature, TResult, Device>(device));
        }

        protected IHttpActionResult DoPutByFeature<TFeature, TResult>(IFeature item) where TFeature : IFeature
        {
            // The device comes from the feature body, so a null body and a body without Device
            // both fail the check.
            return Run("putbyfeature", item?.Device != null,
                factory => factory.PutCommand<TFeature, TResult, IFeature>(item));
        }

        protected IHttpActionResult AddByDevice<TFeature, TResult>(Device device) where TFeature : IFeature
        {
            return Run("addbydevice", device != null,
                factory => factory.PostCommand<TFeature, TResult, Device>(device));
        }

        protected IHttpActionResult DeleteByFeature<TFeature, TResult>(IFeature item) where TFeature : IFeature
        {
            return Run("deletebyfeature", item?.Device != null,
                factory => factory.DeleteCommand<TFeature, TResult, IFeature>(item));
        }

        private IHttpActionResult Run<TFeature, TResult>(string action, bool hasDevice,
            Func<ICommandFactory<TFactory>, IConfiguratorCommand<TFeature, TResult>> createCommand)
            where TFeature : IFeature
        {
            IConfiguratorCommand<TFeature, TResult> command;
            _logger.Info(String.Format("Received {0} command from client.", action));

            try
            {
                // Each failed check throws NullReferenceException, which the first catch turns
                // into 500 with that message. The device is checked first, so a request that lacks
                // both a device and a factory reports the device.
                if (!hasDevice)
                {
                    throw new NullReferenceException("Device instance is null.");
                }
                if (_factory == null)
                {
                    throw new NullReferenceException("CommandFactory instance is null.");
                }
                command = createCommand(_factory);
                if (command == null)
                {
                    throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                }
                // Exceptions raised inside the manager or the command reach the same catches. A
                // NullReferenceException returns its own message, and any other exception gives
                // 500 without a body.
                _manager.ExecuteCommand(command);
            }
            catch (NullReferenceException exc)
            {
                _logger.Error(exc.Message);
                return Content(HttpStatusCode.InternalServerError, exc.Message);
            }
            catch (Exception exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return InternalServerError();
            }

            // Success is judged by Error alone, so a command that leaves Error empty returns 200
            // even when Result is null, default or an empty collection.
            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info(String.Format("Successfully executed {0} command.", action));
                return Ok(command.Result);
            }
            _logger.Error(command.Error);
            return Content(HttpStatusCode.InternalServerError, command.Error);
        }
    }
}
