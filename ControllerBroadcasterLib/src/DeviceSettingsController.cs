/*
 * Exposes device settings over ASP.NET Web API. Three actions hand a feature or device to generic
 * helpers inherited from the base controller. Six POST actions each change one audio setting on a
 * device found by its handle: a setter resolves the handle through the manager, downcasts the
 * injected factory to DeviceSettingsCommandFactory to reach its device-specific builder, and
 * passes the built command back to the manager to run. Every setter maps outcomes the same way. A
 * missing device, factory or command gives a 500 carrying the exception text, and any other
 * exception gives a bare 500. A non-empty command Error gives a 500 carrying that text, and
 * otherwise the response is a 200 with the command's bool Result.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;

using Contract.Common;
using Contract.BroadcasterLib;
using Common.Internal;
using Common.Configurator;
using Controller.BaseController;
using System.Net;

namespace Controller.BroadcasterLib
{
    /// <summary>
    /// These endpoints take a device handle. Each setter resolves the handle, builds a command from
    /// the factory, runs it through the manager, and reports the command's Error or Result.
    /// </summary>
    public class DeviceSettingsController : BaseAdvancedFeatureController<DeviceSettingsCommandFactory>
    {
        /// <summary>
        /// The factory arrives typed only as ICommandFactory&lt;DeviceSettingsCommandFactory&gt;.
        /// If the injected object is not a DeviceSettingsCommandFactory, GetAll, Get and Put still
        /// call their base helpers, but every setter ends in the "DeviceSettingsCommandFactory
        /// instance is null." 500 response.
        /// </summary>
        public DeviceSettingsController(ITextLogger logger, IConfiguratorManager manager, ICommandFactory<DeviceSettingsCommandFactory> factory)
            : base(logger, manager, factory)
        {
        }
        
        /// <summary>
        /// Routing selects actions by these ActionName values, not by the C# method names, so
        /// renaming a method keeps its URL while changing an ActionName changes it.
        /// </summary>
        [ActionName("getall")]
        public IHttpActionResult GetAll()
        {
            // DeviceSettings is the feature type and List<DeviceSettings> the result type
            // requested from the base helper; the factories in this library return null through
            // "as" when the requested types do not match the command they build.
            return DoGetAll<DeviceSettings, List<DeviceSettings>>();
        }
        
        /// <summary>
        /// handle is a simple type, so Web API binds it from the URI rather than from the request
        /// body; the setters below take all their arguments the same way.
        /// </summary>
        [ActionName("getbydevicehandle")]
        public IHttpActionResult Get(long handle)
        {
            // FindDevice may give back null; DoGetByDevice in the base class deals with that case.
            var device = _manager.FindDevice(handle);
            return DoGetByDevice<DeviceSettings, DeviceSettings>(device);
        }

        [ActionName("putbyfeature")]
        public IHttpActionResult Put([FromBody] DeviceSettings item)
        {
            // With [FromBody], an empty body binds item as null, and this action passes it to
            // DoPutByFeature without checking it; bool is the result type requested from the
            // helper.
            return DoPutByFeature<DeviceSettings, bool>(item);
        }
        
        /// <summary>
        /// Every setter below follows this same pattern. Keep the try block, the catch order and
        /// the error check after the block in step when changing any one of them.
        /// </summary>
        [ActionName("setmicvolume")]
        [HttpPost]
        public IHttpActionResult SetMicVolume(long handle, uint value)
        {
            // The device is looked up outside the try block, so an exception thrown by FindDevice
            // is not caught here.
            var device = _manager.FindDevice(handle);
            // This starts as null and is read after the try block, so it has to be assigned inside
            // the try for that read to succeed.
            IConfiguratorCommand<DeviceSettings, bool> command = null;
            // The try covers both building and executing the command, so an exception thrown by
            // ExecuteCommand is turned into a 500 here instead of leaving the action.
            try
            {
                // An unknown handle throws below, so the Error check after the block only runs
                // once a command was built.
                if (device != null)
                {
                    // _factory is typed as the interface, and the device specific setters exist
                    // only on the concrete class, so a downcast is needed.
                    var factory = _factory as DeviceSettingsCommandFactory;
                    if (factory != null)
                    {
                        // A uint cannot hold a negative number, so values below zero never reach
                        // this call; no upper bound is checked in this action.
                        command = factory.SetMicVolumeCommand<DeviceSettings, bool>(device, value);
                        if (command != null)
                        {
                            // Any return value is ignored. The outcome is read from command.Error
                            // and command.Result after the try block, so whatever ExecuteCommand
                            // leaves in them is what the client receives.
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            // A null command means the "as" cast inside the factory did not match
                            // DeviceSettings and bool.
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        // Worked case: if the registered factory is of another type, the downcast
                        // yields null and this throw follows. The first catch then returns a 500
                        // whose body is exactly this message.
                        throw new NullReferenceException("DeviceSettingsCommandFactory instance is null.");
                    }
                }
                else
                {
                    // Example: handle 42 with no matching device makes FindDevice return null, so
                    // this message is thrown, logged and returned as the 500 body, and the Error
                    // check below is never reached.
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                // This catch must stay above catch (Exception), because C# rejects a catch for a
                // derived exception type placed after one for its base type. It also catches any
                // null dereference raised inside ExecuteCommand, whose message is then sent to the
                // client in the same way.
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                // InternalServerError() returns a 500 without a body, so for these exceptions the
                // message reaches the log but not the client.
                return InternalServerError();
            }

            // A command reports failure through a non-empty Error string, not through an
            // exception, so the Result is only returned when Error is null or empty.
            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setmicvolume command.");
                // Result is sent even when it is false, so a 200 carrying false means the command
                // left Error empty but reported a false result.
                return Ok<bool>(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                // The command's own Error text becomes the response body; for example, a command
                // that sets Error to "x" yields a 500 whose body is "x".
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        
        [ActionName("setheadphonevolume")]
        [HttpPost]
        public IHttpActionResult PostSetHeadphoneVolume(long handle, uint value)
        {
            // Same pattern as SetMicVolume, applied to headphone volume.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<DeviceSettings, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as DeviceSettingsCommandFactory;
                    if (factory != null)
                    {
                        // value goes to SetHeadphoneVolumeCommand unchanged, within the same uint
                        // range as the mic volume action.
                        command = factory.SetHeadphoneVolumeCommand<DeviceSettings, bool>(device, value);
                        if (command != null)
                        {
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DeviceSettingsCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setheadphonevolume command.");
                return Ok<bool>(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// The mic state and headphone state actions differ from each other only in the factory
        /// method they call and the action name in their success log line.
        /// </summary>
        [ActionName("setmicstate")]
        [HttpPost]
        public IHttpActionResult PostSetMicState(long handle, bool state)
        {
            // Same pattern as SetMicVolume; state is passed to SetMicStateCommand without change.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<DeviceSettings, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as DeviceSettingsCommandFactory;
                    if (factory != null)
                    {
                        command = factory.SetMicStateCommand<DeviceSettings, bool>(device, state);
                        if (command != null)
                        {
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DeviceSettingsCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setmicstate command.");
                // Success lines name the action, while error lines carry only the error text, so
                // an error entry alone does not show which setter produced it.
                return Ok<bool>(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
       
        [ActionName("setheadphonestate")]
        [HttpPost]
        public IHttpActionResult PostSetHeadphoneState(long handle, bool state)
        {
            // Same pattern as SetMicVolume, applied to headphone state.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<DeviceSettings, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as DeviceSettingsCommandFactory;
                    if (factory != null)
                    {
                        // state is forwarded as given; true and false take the same path through
                        // the factory and manager.
                        command = factory.SetHeadphoneStateCommand<DeviceSettings, bool>(device, state);
                        if (command != null)
                        {
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DeviceSettingsCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setheadphonestate command.");
                return Ok<bool>(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        
        /// <summary>
        /// This action does not check samplingRate against the enum's defined members before
        /// passing it to the factory.
        /// </summary>
        [ActionName("setsamplingrate")]
        [HttpPost]
        public IHttpActionResult PostSetSamplingRate(long handle, SamplingRateEnum samplingRate)
        {
            // Same pattern as SetMicVolume; samplingRate is bound from the request as a
            // SamplingRateEnum.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<DeviceSettings, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as DeviceSettingsCommandFactory;
                    if (factory != null)
                    {
                        // The same DeviceSettings and bool type arguments as the other setters are
                        // requested here, so a command that implements a different result type
                        // would come back null and hit the throw below.
                        command = factory.SetSamplingRateCommand<DeviceSettings, bool>(device, samplingRate);
                        if (command != null)
                        {
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DeviceSettingsCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setsamplingrate command.");
                return Ok<bool>(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// flag is forwarded unchanged; only the factory method and the log text set this action
        /// apart from the limiter action below it.
        /// </summary>
        [ActionName("sethighpassfilter")]
        [HttpPost]
        public IHttpActionResult PostSetHighPassFilter(long handle, bool flag)
        {
            // Same pattern as SetMicVolume, applied to the high pass filter flag.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<DeviceSettings, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as DeviceSettingsCommandFactory;
                    if (factory != null)
                    {
                        command = factory.SetHighPassFilterCommand<DeviceSettings, bool>(device, flag);
                        if (command != null)
                        {
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DeviceSettingsCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed sethighpassfilter command.");
                return Ok<bool>(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        
        [ActionName("setlimiter")]
        [HttpPost]
        public IHttpActionResult PostSetLimiter(long handle, bool flag)
        {
            // Same pattern as SetMicVolume, applied to the limiter flag.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<DeviceSettings, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as DeviceSettingsCommandFactory;
                    if (factory != null)
                    {
                        // flag reaches SetLimiterCommand without change, after the same device and
                        // factory checks as every other setter.
                        command = factory.SetLimiterCommand<DeviceSettings, bool>(device, flag);
                        if (command != null)
                        {
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DeviceSettingsCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                // The log text here reads "limiter" while the action name is "setlimiter"; keep
                // this in mind when searching logs.
                _logger.Info("Successfully executed limiter command.");
                return Ok<bool>(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                // As in every setter, the error response carries only the command's text, with no
                // marker of which action produced it.
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
    }
}
