/*
 * Exposes the streaming channel mix feature over Web API actions that turn requests into
 * configurator commands and their outcomes into HTTP responses. Get-all, get-by-handle and put are
 * delegated to BaseAdvancedFeatureController helpers. The level, state, level-meter and device
 * actions each resolve a device, cast the injected factory to StreamingChannelMixCommandFactory,
 * build the command, run it with _manager.ExecuteCommand, and finally inspect command.Error. A
 * missing device, factory or command is signalled with a NullReferenceException and answered with
 * a 500 carrying its message, while any other exception gives a 500 with no body. A command whose
 * Error is empty yields 200 with its Result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Controller.BaseController;

namespace Controller.BroadcasterLib
{
    public class StreamingChannelMixController : BaseAdvancedFeatureController<StreamingChannelMixCommandFactory>
    {
        /// <summary>
        /// Passes its dependencies straight to the base class; the _logger, _manager and _factory
        /// fields used below are inherited from it.
        /// </summary>
        public StreamingChannelMixController(ITextLogger logger, IConfiguratorManager manager, ICommandFactory<StreamingChannelMixCommandFactory> factory)
            : base(logger, manager, factory)
        {
        }
        /// <summary>
        /// The base helper does the work, with StreamingChannelMix as the feature and a list of
        /// mixes as the result.
        /// </summary>
        [ActionName("getall")]
        public IHttpActionResult GetAll()
        {
            return DoGetAll<StreamingChannelMix, List<StreamingChannelMix>>();
        }
        [ActionName("getbydevicehandle")]
        public IHttpActionResult Get(long handle)
        {
            // The device found for the handle, or null, is given to DoGetByDevice without a check
            // here.
            var device = _manager.FindDevice(handle);
            return DoGetByDevice<StreamingChannelMix, StreamingChannelMix>(device);
        }
        /// <summary>
        /// The mix comes from the request body and goes to the base helper with a bool result type.
        /// </summary>
        [ActionName("putbyfeature")]
        public IHttpActionResult Put([FromBody] StreamingChannelMix item)
        {
            return DoPutByFeature<StreamingChannelMix, bool>(item);
        }
        /// <summary>
        /// For example, with handle=7 and value=50 from the query string, device 7 is looked up and
        /// a streaming level command carrying 50 is built and executed.
        /// </summary>
        [ActionName("setlevel")]
        [HttpPost]
        public IHttpActionResult PostSetStreamingMixLevel(long handle, uint value)
        {
            // Called before the try, so only a null result is handled below; an exception from
            // FindDevice propagates past these catch blocks.
            var device = _manager.FindDevice(handle);
            // Declared before the try so the outcome check after it can see the command; it is
            // initialised to null for definite assignment.
            IConfiguratorCommand<StreamingChannelMix, bool> command = null;
            try
            {
                if (device != null)
                {
                    // The cast gives access to SetStreamingMixLevelCommand on the concrete
                    // factory; any other ICommandFactory implementation makes it null.
                    var factory = _factory as StreamingChannelMixCommandFactory;
                    if (factory != null)
                    {
                        command = factory.SetStreamingMixLevelCommand<StreamingChannelMix, bool>(device, value);
                        // A null command means the factory's as-cast found the command does not
                        // implement IConfiguratorCommand<StreamingChannelMix, bool>.
                        if (command != null)
                        {
                            // The outcome is read from the command's Error and Result afterwards,
                            // not from this call.
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("streamingChannelMixCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                // Besides the three explicit throws, this catch takes any NullReferenceException
                // from ExecuteCommand and returns its message to the client. It must precede catch
                // (Exception), since C# forbids a specific catch after a general one.
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                // Other exceptions are logged only; the response is an empty 500.
                return InternalServerError();
            }
            // command is non-null here, since every path through the try that does not assign it
            // throws into a catch that returns; a null or empty Error counts as success.
            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setlevel command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                // A failure reported by the command is also a 500, with the error text as the
                // body.
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        /// <summary>
        /// Follows the setlevel pipeline with a bool state instead of a level and logs success as
        /// setstate.
        /// </summary>
        [ActionName("setstate")]
        [HttpPost]
        public IHttpActionResult PostSetStreamingMixState(long handle, bool state)
        {
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<StreamingChannelMix, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as StreamingChannelMixCommandFactory;
                    if (factory != null)
                    {
                        command = factory.SetStreamingMixStateCommand<StreamingChannelMix, bool>(device, state);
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
                        throw new NullReferenceException("streamingChannelMixCommandFactory instance is null.");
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
            // As in setlevel, the command is guaranteed non-null by this point.
            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setstate command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        /// <summary>
        /// Accepts GET or POST but binds the mix from the body; the device is item.Device, so an
        /// empty body or a mix without a Device returns the "Device instance is null." 500.
        /// </summary>
        [ActionName("getlevelmeter")]
        [HttpGet, HttpPost]
        public IHttpActionResult PostGetStreamingMixLevelMeter([FromBody] StreamingChannelMix item)
        {
            var device = item?.Device;
            IConfiguratorCommand<StreamingChannelMix, StreamingChannelMix> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as StreamingChannelMixCommandFactory;
                    if (factory != null)
                    {
                        // The full item travels with its device, and the command's result is a
                        // StreamingChannelMix, sent back whole as the 200 body.
                        command = factory.GetStreamingMixLevelMeterCommand<StreamingChannelMix, StreamingChannelMix>(device, item);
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
                        throw new NullReferenceException("streamingChannelMixCommandFactory instance is null.");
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
            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed getlevelmeter command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        /// <summary>
        /// Unlike the playback getplaybackdevices action, this one accepts GET as well as POST; the
        /// flow is otherwise the same item-driven one as getlevelmeter.
        /// </summary>
        [ActionName("getstreamingdevices")]
        [HttpGet, HttpPost]
        public IHttpActionResult PostGetStreamingDevices([FromBody] StreamingChannelMix item)
        {
            var device = item?.Device;
            IConfiguratorCommand<StreamingChannelMix, StreamingChannelMix> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as StreamingChannelMixCommandFactory;
                    if (factory != null)
                    {
                        command = factory.GetStreamingDevicesCommand<StreamingChannelMix, StreamingChannelMix>(device, item);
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
                        throw new NullReferenceException("streamingChannelMixCommandFactory instance is null.");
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
            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed getstreamingdevices command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        /// <summary>
        /// The handle is taken from the query string, and streamingDevice is forwarded as given, so
        /// a null or empty name is not rejected here.
        /// </summary>
        [ActionName("setstreamingdevice")]
        [HttpPost]
        public IHttpActionResult PostSetStreamingDevice(long handle, string streamingDevice)
        {
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<StreamingChannelMix, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as StreamingChannelMixCommandFactory;
                    if (factory != null)
                    {
                        command = factory.SetStreamingDeviceCommand<StreamingChannelMix, bool>(device, streamingDevice);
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
                        throw new NullReferenceException("streamingChannelMixCommandFactory instance is null.");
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
            // The command's Result is returned as is; this controller does not inspect it.
            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setstreamingdevice command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
    }
}
