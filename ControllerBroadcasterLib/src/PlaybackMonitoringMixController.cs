/*
 * Exposes the playback monitoring mix feature through Web API actions that build a command, run it
 * through the configurator manager and turn the outcome into an HTTP response. Get-all,
 * get-by-handle and put are handed to helpers on BaseAdvancedFeatureController. The level, state,
 * meter and device actions repeat one pattern inline: find the device, cast the injected factory
 * to PlaybackMonitoringMixCommandFactory, create the command, execute it, then check
 * command.Error. A missing device, factory or command is raised as a NullReferenceException and
 * answered with a 500 that carries the message, and other exceptions yield a bare 500. An executed
 * command with an empty Error returns 200 with its Result.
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
    public class PlaybackMonitoringMixController : BaseAdvancedFeatureController<PlaybackMonitoringMixCommandFactory>
    {
        /// <summary>
        /// Only forwards the logger, manager and factory to the base class; the _logger, _manager
        /// and _factory fields used below are inherited from it.
        /// </summary>
        public PlaybackMonitoringMixController(ITextLogger logger, IConfiguratorManager manager, ICommandFactory<PlaybackMonitoringMixCommandFactory> factory)
            : base(logger, manager, factory)
        {
        }
        /// <summary>
        /// Delegates to the base helper, naming PlaybackMonitoringMix as the feature and a list of
        /// them as the result type.
        /// </summary>
        [ActionName("getall")]
        public IHttpActionResult GetAll()
        {
            return DoGetAll<PlaybackMonitoringMix, List<PlaybackMonitoringMix>>();
        }
        [ActionName("getbydevicehandle")]
        public IHttpActionResult Get(long handle)
        {
            // Whatever FindDevice returns, including null, is passed to DoGetByDevice without a
            // check here.
            var device = _manager.FindDevice(handle);
            return DoGetByDevice<PlaybackMonitoringMix, PlaybackMonitoringMix>(device);
        }
        /// <summary>
        /// The mix is bound from the request body and handed to the base helper, which is asked for
        /// a bool result.
        /// </summary>
        [ActionName("putbyfeature")]
        public IHttpActionResult Put([FromBody] PlaybackMonitoringMix item)
        {
            return DoPutByFeature<PlaybackMonitoringMix, bool>(item);
        }
        /// <summary>
        /// Sets the mix level of the device found by handle; for example, with handle=5 and
        /// value=80 bound from the query string, device 5 is looked up and a level command carrying
        /// 80 is built.
        /// </summary>
        [ActionName("setlevel")]
        [HttpPost]
        public IHttpActionResult PostSetPlaybackMixLevel(long handle, uint value)
        {
            // The lookup sits before the try, so an exception thrown by FindDevice escapes this
            // method's catch blocks; only a null result is turned into a 500 below.
            var device = _manager.FindDevice(handle);
            // Declared outside the try so it can be read after the try; starting it as null
            // satisfies definite assignment.
            IConfiguratorCommand<PlaybackMonitoringMix, bool> command = null;
            try
            {
                if (device != null)
                {
                    // The cast reaches the factory's own SetPlaybackMixLevelCommand; if the
                    // injected instance is some other ICommandFactory implementation, the cast
                    // yields null.
                    var factory = _factory as PlaybackMonitoringMixCommandFactory;
                    if (factory != null)
                    {
                        command = factory.SetPlaybackMixLevelCommand<PlaybackMonitoringMix, bool>(device, value);
                        // Null here means the factory's as-cast failed, so the created command
                        // does not implement IConfiguratorCommand<PlaybackMonitoringMix, bool>.
                        if (command != null)
                        {
                            // The outcome is not taken from this call; the command's own Error and
                            // Result are read after the try.
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("playbackMonitoringMixCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException ex)
            {
                // This catch also receives a NullReferenceException raised inside ExecuteCommand,
                // and that message is sent in the response body too. It comes before catch
                // (Exception) because C# does not allow a more specific catch to follow a general
                // one.
                _logger.Error(ex.Message);
                return Content(HttpStatusCode.InternalServerError, ex.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                // Any other failure is logged, but the client gets an empty 500, so the exception
                // text stays out of the response.
                return InternalServerError();
            }
            // command cannot be null here, because every path through the try either assigns a
            // created command or throws into a catch that returns; a null or empty Error counts as
            // success.
            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setlevel command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                // An error reported by the command also becomes a 500, with the error text as the
                // body.
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        /// <summary>
        /// Same pipeline as setlevel, but the bool state goes to SetPlaybackMixStateCommand and
        /// success is logged as setstate.
        /// </summary>
        [ActionName("setstate")]
        [HttpPost]
        public IHttpActionResult PostSetPlaybackMixState(long handle, bool state)
        {
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<PlaybackMonitoringMix, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as PlaybackMonitoringMixCommandFactory;
                    if (factory != null)
                    {
                        command = factory.SetPlaybackMixStateCommand<PlaybackMonitoringMix, bool>(device, state);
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
                        throw new NullReferenceException("playbackMonitoringMixCommandFactory instance is null.");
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
        /// Accepts GET or POST but reads the mix from the body. The device comes from item.Device,
        /// not from a handle, so a missing body or Device ends in the "Device instance is null."
        /// 500.
        /// </summary>
        [ActionName("getlevelmeter")]
        [HttpGet, HttpPost]
        public IHttpActionResult PostGetPlaybackMixLevelMeterDevices([FromBody] PlaybackMonitoringMix item)
        {
            var device = item?.Device;
            IConfiguratorCommand<PlaybackMonitoringMix, PlaybackMonitoringMix> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as PlaybackMonitoringMixCommandFactory;
                    if (factory != null)
                    {
                        // The posted item goes to the command along with its device, and the
                        // result is a PlaybackMonitoringMix rather than a bool, returned as the
                        // 200 body.
                        command = factory.GetPlaybackMixLevelMeterDevicesCommand<PlaybackMonitoringMix, PlaybackMonitoringMix>(device, item);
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
                        throw new NullReferenceException("playbackMonitoringMixCommandFactory instance is null.");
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
        /// POST only, unlike getlevelmeter; otherwise it follows the same item-driven flow and
        /// returns the PlaybackMonitoringMix the command produces.
        /// </summary>
        [ActionName("getplaybackdevices")]
        [HttpPost]
        public IHttpActionResult PostGetPlaybackDevices([FromBody] PlaybackMonitoringMix item)
        {
            var device = item?.Device;
            IConfiguratorCommand<PlaybackMonitoringMix, PlaybackMonitoringMix> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as PlaybackMonitoringMixCommandFactory;
                    if (factory != null)
                    {
                        command = factory.GetPlaybackDevicesCommand<PlaybackMonitoringMix, PlaybackMonitoringMix>(device, item);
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
                        throw new NullReferenceException("playbackMonitoringMixCommandFactory instance is null.");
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
                _logger.Info("Successfully executed getplaybackdevices command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
        /// <summary>
        /// The handle comes from the query string, and playbackDevice is passed on as given; a null
        /// or empty name is not rejected here.
        /// </summary>
        [ActionName("setplaybackdevice")]
        [HttpPost]
        public IHttpActionResult PostSetPlaybackDevice(long handle, string playbackDevice)
        {
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<PlaybackMonitoringMix, bool> command = null;
            try
            {
                if (device != null)
                {
                    var factory = _factory as PlaybackMonitoringMixCommandFactory;
                    if (factory != null)
                    {
                        command = factory.SetPlaybackDeviceCommand<PlaybackMonitoringMix, bool>(device, playbackDevice);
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
                        throw new NullReferenceException("playbackMonitoringMixCommandFactory instance is null.");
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
                _logger.Info("Successfully executed setplaybackdevice command.");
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
