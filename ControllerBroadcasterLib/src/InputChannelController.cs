/*
 * Maps HTTP requests on a device's input channels to configurator commands and turns each
 * command's outcome into an HTTP response. Outside the three base-class actions, each action first
 * gets a Device, either by handle through _manager.FindDevice or from the request body. It then
 * builds a typed command, passes it to _manager.ExecuteCommand, and only after that reads
 * command.Error and command.Result. The logger, manager and factory come from the base class. An
 * empty Error gives 200 with Result, while a failed lookup, a failed command build or a non-empty
 * Error gives 500.
 */
using Common.Configurator;
using Common.Internal;
using Contract.BroadcasterLib;
using Contract.Common;
using Controller.BaseController;
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;

namespace Controller.BroadcasterLib
{
    /// <summary>
    /// Web API controller for input channels; the common get/put actions go through the base class,
    /// and each extra action builds its command with InputChannelCommandFactory and runs it through
    /// the configurator manager.
    /// </summary>
    public class InputChannelController : BaseAdvancedFeatureController<InputChannelCommandFactory>
    {
        /// <summary>
        /// The factory arrives as the generic interface, so every extra action casts it back to
        /// InputChannelCommandFactory to reach the channel-specific command builders.
        /// </summary>
        public InputChannelController(ITextLogger logger, IConfiguratorManager manager, ICommandFactory<InputChannelCommandFactory> factory)
            : base(logger, manager, factory)
        {
        }

        /// <summary>
        /// The ActionName string is what Web API action selection matches, so renaming the C#
        /// method leaves the client-facing name unchanged, but editing this string changes it.
        /// </summary>
        [ActionName("getall")]
        public IHttpActionResult GetAll()
        {
            // Returns one InputChannel per known device as a list; the base class handles logging
            // and errors.
            return DoGetAll<InputChannel, List<InputChannel>>();
        }

        /// <summary>
        /// handle is a simple type without FromBody, so Web API binds it from the URI rather than
        /// from the request body.
        /// </summary>
        [ActionName("getbydevicehandle")]
        public IHttpActionResult Get(long handle)
        {
            // FindDevice may give null for an unknown handle; the base helper receives it as is.
            var device = _manager.FindDevice(handle);
            // The result type here is a single InputChannel, where GetAll uses List<InputChannel>,
            // because only the one device found by handle is involved.
            return DoGetByDevice<InputChannel, InputChannel>(device);
        }

        /// <summary>
        /// This PUT takes no handle from the URI, and bool is the result type given to the base
        /// helper.
        /// </summary>
        [ActionName("putbyfeature")]
        public IHttpActionResult Put([FromBody] InputChannel item)
        {
            // The device is taken from the body item itself, so no handle parameter is needed.
            return DoPutByFeature<InputChannel, bool>(item);
        }

        /// <summary>
        /// HttpPost sets the verb explicitly even though the action only reads data, because its
        /// input arrives as a PlaybackChannels body.
        /// </summary>
        [ActionName("gethardwareplaybackdevices")]
        [HttpPost]
        public IHttpActionResult PostGetHardwarePlaybackDevices([FromBody] PlaybackChannels item)
        {
            // The device comes from the request body rather than a handle lookup, so a missing body
            // or one without a Device fails the null check below with a 500.
            var device = item?.Device;
            // Declared outside the try so the result checks after the catch blocks can read it,
            // and it stays null until the factory call returns a command.
            IConfiguratorCommand<InputChannel, PlaybackChannels> command = null;

            // Logged before the try, so the receipt is recorded even when setup then fails.
            _logger.Info("Received gethardwareplaybackdevices command from client.");

            // The try covers both command creation and execution, so an exception thrown inside
            // ExecuteCommand also ends in one of the catch blocks below instead of leaving the
            // action.
            try
            {
                // The checks run in a fixed order (device, then factory cast, then command), so
                // the first missing piece is the one named in the 500 text. For example, a body
                // with no Device reports the device message even if the cast would also have
                // failed.
                if (device != null)
                {
                    // If the injected factory is some other ICommandFactory implementation, the
                    // cast gives null and the request fails with a 500 instead of an
                    // InvalidCastException.
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // The item is given to the command as its parameter object, and the same
                        // type comes back as the result.
                        command = commandFactory.GetHardwareAndVirtualChannelsCommand<InputChannel, PlaybackChannels>(device, item);
                        // A null command from the factory counts as a setup failure, not as a
                        // request with nothing to do.
                        if (command != null)
                        {
                            // command.Error and command.Result are read only after this call
                            // returns, so they show whatever state execution left on the command
                            // object.
                            _manager.ExecuteCommand<InputChannel, PlaybackChannels>(command);
                        }
                        else
                        {
                            // Null results are turned into NullReferenceException so that one
                            // catch block reports every setup failure with its message.
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        // Each message names the step that failed, and in this action the client
                        // receives exactly this text as the 500 body.
                        throw new NullReferenceException("commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                _logger.Error(nre.Message);
                // Setup failures return only the message text to the client, while other
                // exceptions give a bare 500 with no body.
                return Content(HttpStatusCode.InternalServerError, nre.Message);
            }
            catch (Exception ex)
            {
                // Here other exceptions are logged by message only, with no stack trace.
                _logger.Error(ex.Message);
                // InternalServerError() sends status 500 with no body, so the client cannot tell
                // which step failed.
                return InternalServerError();
            }

            // Reaching this point means command was assigned, because every other path has already
            // returned; an empty or null Error means success.
            if (String.IsNullOrEmpty(command.Error))
            {
                // For example, an Error of null or "" gives 200 with the PlaybackChannels result
                // serialized as the body, while an Error of "device busy" gives 500 with the body
                // "device busy".
                _logger.Info("Successfully executed gethardwareplaybackdevices command.");
                return Ok(command.Result);
            }
            else
            {
                // The same error text is logged and returned, so log and response match.
                _logger.Error(command.Error);
                // A command that ran but reported an error also maps to 500, carrying the
                // command's own error text.
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// The handle comes from the URI and the channel data from the body. If no body is sent,
        /// item is bound as null and handed to the factory as it is.
        /// </summary>
        [ActionName("addinputchannelitem")]
        [HttpPut]
        public IHttpActionResult AddInputChannelItem(long handle, [FromBody]InputChannelItem item)
        {
            // The device is looked up before the try, so an exception thrown by FindDevice is not
            // caught here and is not turned into a 500 by this method.
            var device = _manager.FindDevice(handle);
            // With bool as the result type, the Ok body on success is just the command's bool
            // Result.
            IConfiguratorCommand<InputChannel, bool> command = null;

            // This line runs after FindDevice, so a lookup that throws leaves no receipt entry in
            // the log.
            _logger.Info("Received addinputchannelitem command from client.");

            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // The whole InputChannelItem is passed, unlike the setters below, which
                        // pass only selected fields.
                        command = commandFactory.AddInputChannelItemCommand<InputChannel, bool>(device, item);
                        if (command != null)
                        {
                            // Any exception from execution is caught below, and a
                            // NullReferenceException is sent back with its full text.
                            _manager.ExecuteCommand<InputChannel, bool>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                // This action logs and returns the full exception text, stack trace included, not
                // just the message.
                _logger.Error(String.Format("{0}", nre));
                // The response body is the same full text that was logged, stack trace included,
                // so client and log show the same detail.
                return Content(HttpStatusCode.InternalServerError, nre.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("{0}", ex));
                // Other exceptions are logged in full, but the client still gets a 500 with no
                // body.
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed addinputchannelitem command.");
                // Ok wraps Result even when it is false, so a false result from a command with no
                // Error still gives status 200.
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// Like addinputchannelitem, this action passes the whole InputChannelItem body to the
        /// factory rather than selected fields.
        /// </summary>
        [ActionName("deleteinputchannel")]
        [HttpPut]
        public IHttpActionResult PostDeleteInputChannel(long handle, [FromBody]InputChannelItem item)
        {
            // The request is a PUT even though the method name starts with Post; the HttpPut
            // attribute is what sets the verb.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<InputChannel, bool> command = null;

            _logger.Info("Received deleteinputchannel command from client.");

            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // The command result is a bool, returned to the client as the Ok body.
                        command = commandFactory.DeleteInputChannelCommand<InputChannel, bool>(device, item);
                        // A null from DeleteInputChannelCommand is reported the same way as in the
                        // add action, as a NullReferenceException with its full text.
                        if (command != null)
                        {
                            _manager.ExecuteCommand<InputChannel, bool>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                _logger.Error(String.Format("{0}", nre));
                return Content(HttpStatusCode.InternalServerError, nre.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("{0}", ex));
                return InternalServerError();
            }

            // The outcome rules match the add action: an empty Error gives 200 with the bool, and
            // anything else gives 500 with the error text.
            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed deleteinputchannel command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// The six set actions from here on differ only in the factory method and the item field
        /// they pass. Each uses POST and reads handle from the URI. Each starts its received and
        /// success log lines and its exception messages with DoSetInputChannel:, so searches in the
        /// log should use that label.
        /// </summary>
        [ActionName("setstreamingvolume")]
        [HttpPost]
        public IHttpActionResult PostSetStreamingVolume(long handle, [FromBody] InputChannelItem item)
        {
            // An unknown handle does not fail here; it is rejected only when the null check inside
            // the try runs.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<InputChannel, bool> command = null;

            _logger.Info("DoSetInputChannel: Received setstreamingvolume command.");

            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // item is read without a null check; a missing body throws
                        // NullReferenceException, which is caught and reported with the setup
                        // failures.
                        command = commandFactory.SetStreamingVolumeCommand<InputChannel, bool>(device, item.Name, item.Id, item.StreamingVolume);
                        // The item fields are read once, when the command is built, and are not
                        // read again by this action afterwards.
                        if (command != null)
                        {
                            _manager.ExecuteCommand<InputChannel, bool>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("DoSetInputChannel: Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DoSetInputChannel: commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("DoSetInputChannel: device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                _logger.Error(String.Format("{0}", nre));
                // The client receives the full exception text, and its message carries the
                // DoSetInputChannel: prefix given at the throw site.
                return Content(HttpStatusCode.InternalServerError, nre.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("{0}", ex));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("DoSetInputChannel: Successfully executed setstreamingvolume command.");
                // For example, if the command finishes with Error set to some text, the client
                // gets 500 with that text and the bool Result is not sent.
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// Same steps as setstreamingvolume, with SetPlaybackVolumeCommand and the PlaybackVolume
        /// field in place of the streaming ones.
        /// </summary>
        [ActionName("setplaybackvolume")]
        [HttpPost]
        public IHttpActionResult PostSetPlaybackVolume(long handle, [FromBody] InputChannelItem item)
        {
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<InputChannel, bool> command = null;

            _logger.Info("DoSetInputChannel: Received setplaybackvolume command.");

            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // Only PlaybackVolume is sent; the other fields of the item are ignored by
                        // this action.
                        command = commandFactory.SetPlaybackVolumeCommand<InputChannel, bool>(device, item.Name, item.Id, item.PlaybackVolume);
                        // The command is executed only after device, factory and command have all
                        // been found non-null.
                        if (command != null)
                        {
                            _manager.ExecuteCommand<InputChannel, bool>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("DoSetInputChannel: Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DoSetInputChannel: commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("DoSetInputChannel: device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                _logger.Error(String.Format("{0}", nre));
                // As in the other set actions, the full exception text, not just the message,
                // becomes the 500 body.
                return Content(HttpStatusCode.InternalServerError, nre.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("{0}", ex));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("DoSetInputChannel: Successfully executed setplaybackvolume command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// Same steps as the volume setters; only SetStreamingStateCommand and the StreamingState
        /// field differ.
        /// </summary>
        [ActionName("setstreamingstate")]
        [HttpPost]
        public IHttpActionResult PostSetStreamingState(long handle, [FromBody] InputChannelItem item)
        {
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<InputChannel, bool> command = null;

            _logger.Info("DoSetInputChannel: Received setstreamingstate command.");

            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // StreamingState is passed as received; the meaning of its values is left
                        // to the command.
                        command = commandFactory.SetStreamingStateCommand<InputChannel, bool>(device, item.Name, item.Id, item.StreamingState);
                        if (command != null)
                        {
                            // Exceptions from execution of the state change reach the same two
                            // catch blocks as setup failures.
                            _manager.ExecuteCommand<InputChannel, bool>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("DoSetInputChannel: Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DoSetInputChannel: commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("DoSetInputChannel: device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                _logger.Error(String.Format("{0}", nre));
                return Content(HttpStatusCode.InternalServerError, nre.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("{0}", ex));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("DoSetInputChannel: Successfully executed setstreamingstate command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// Same steps as setstreamingstate, using SetPlaybackStateCommand and the PlaybackState
        /// field.
        /// </summary>
        [ActionName("setplaybackstate")]
        [HttpPost]
        public IHttpActionResult PostSetPlaybackState(long handle, [FromBody] InputChannelItem item)
        {
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<InputChannel, bool> command = null;

            _logger.Info("DoSetInputChannel: Received setplaybackstate command.");

            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // Only PlaybackState is sent; the other fields of the item are ignored by
                        // this action.
                        command = commandFactory.SetPlaybackStateCommand<InputChannel, bool>(device, item.Name, item.Id, item.PlaybackState);
                        if (command != null)
                        {
                            _manager.ExecuteCommand<InputChannel, bool>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("DoSetInputChannel: Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DoSetInputChannel: commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("DoSetInputChannel: device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                _logger.Error(String.Format("{0}", nre));
                return Content(HttpStatusCode.InternalServerError, nre.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("{0}", ex));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("DoSetInputChannel: Successfully executed setplaybackstate command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// Same steps as the other setters, with SetLinkCommand and the IsLink field.
        /// </summary>
        [ActionName("setlink")]
        [HttpPost]
        public IHttpActionResult PostSetLink(long handle, [FromBody] InputChannelItem item)
        {
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<InputChannel, bool> command = null;

            _logger.Info("DoSetInputChannel: Received setlink command.");

            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // IsLink is sent together with Name and Id so that the command can find
                        // the channel to link.
                        command = commandFactory.SetLinkCommand<InputChannel, bool>(device, item.Name, item.Id, item.IsLink);
                        // A null from SetLinkCommand is reported with the DoSetInputChannel:
                        // prefix, like the other setters.
                        if (command != null)
                        {
                            _manager.ExecuteCommand<InputChannel, bool>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("DoSetInputChannel: Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DoSetInputChannel: commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("DoSetInputChannel: device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                _logger.Error(String.Format("{0}", nre));
                return Content(HttpStatusCode.InternalServerError, nre.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("{0}", ex));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("DoSetInputChannel: Successfully executed setlink command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// The client-facing action name is setrouteddevice, while the C# method is named
        /// PostRoutedDevice.
        /// </summary>
        [ActionName("setrouteddevice")]
        [HttpPost]
        public IHttpActionResult PostRoutedDevice(long handle, [FromBody] InputChannelItem item)
        {
            // Same lookup as the other setters, and a null device is rejected inside the try.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<InputChannel, bool> command = null;

            _logger.Info("DoSetInputChannel: Received setrouteddevice command.");

            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // RoutedDevice names the target for the channel given by Name and Id.
                        command = commandFactory.SetRoutedDeviceCommand<InputChannel, bool>(device, item.Name, item.Id, item.RoutedDevice);
                        if (command != null)
                        {
                            _manager.ExecuteCommand<InputChannel, bool>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("DoSetInputChannel: Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("DoSetInputChannel: commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("DoSetInputChannel: device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                _logger.Error(String.Format("{0}", nre));
                return Content(HttpStatusCode.InternalServerError, nre.ToString());
            }
            catch (Exception ex)
            {
                _logger.Error(String.Format("{0}", ex));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("DoSetInputChannel: Successfully executed setrouteddevice command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// This action binds no body: the device comes only from the handle, and the command's
        /// result is reduced to a list of names before it is returned.
        /// </summary>
        [ActionName("getwindowsplaybackdevices")]
        [HttpPost]
        public IHttpActionResult PostGetWindowsPlaybackDevices(long handle)
        {
            // device may be null here; it is stored in playbackChannels before the null check,
            // which then rejects it.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<InputChannel, PlaybackChannels> command = null;
            // The request object is built here from the handle's device, because this action takes
            // no body.
            PlaybackChannels playbackChannels = new PlaybackChannels { Device = device };
            // Only the names are returned to the client, not the full WindowsPlaybackChannel
            // objects.
            List<string> mixerNames = new List<string>();

            // Unlike the other extra actions, this one writes no receipt log entry before the try.
            try
            {
                if (device != null)
                {
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // The playbackChannels object built above is handed to the command as its
                        // parameter.
                        command = commandFactory.GetWindowsPlaybackDevicesCommand<InputChannel, PlaybackChannels>(device, playbackChannels);
                        if (command != null)
                        {
                            // Execution must finish before the loop below reads
                            // Result.WindowsPlaybackChannels.
                            _manager.ExecuteCommand<InputChannel, PlaybackChannels>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("PostGetWindowsPlaybackDevices: Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("PostGetWindowsPlaybackDevices: commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("PostGetWindowsPlaybackDevices: device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                // Only the message is logged and returned, the same as in the hardware playback
                // devices action.
                _logger.Error(nre.Message);
                return Content(HttpStatusCode.InternalServerError, nre.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return InternalServerError();
            }

            // For example, if WindowsPlaybackChannels holds two entries named A and B, the
            // response is 200 with ["A","B"].
            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed getwindowsplaybackdevices command.");

                // This assumes the command filled Result.WindowsPlaybackChannels; a null list here
                // would throw outside the try block.
                foreach (WindowsPlaybackChannel windowsPlaybackChannel in command.Result.WindowsPlaybackChannels)
                {
                    // Names are added in the order the list yields them, and duplicates are kept,
                    // so two channels with the same Name put that name in the response twice.
                    mixerNames.Add(windowsPlaybackChannel.Name);
                }

                // An empty device list gives 200 with an empty JSON array.
                return Ok(mixerNames);
            }
            else
            {
                // The error text goes back unchanged, and mixerNames is not used on this path.
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// getroutedstatus uses POST with a body, and its result is a DeviceRoutedStatus rather
        /// than a bool.
        /// </summary>
        [ActionName("getroutedstatus")]
        [HttpPost]
        public IHttpActionResult PostGetRoutedDeviceStatus(long handle, [FromBody] InputChannelItem item)
        {
            var device = _manager.FindDevice(handle);
            // The DeviceRoutedStatus type argument makes command.Result below the status object
            // that is sent to the client.
            IConfiguratorCommand<InputChannel, DeviceRoutedStatus> command = null;

            // This receipt is logged after FindDevice has run, so a lookup that throws leaves no
            // entry.
            _logger.Info("PostGetRoutedDeviceStatus: Received getroutedstatus command.");

            try
            {
                if (device != null)
                {
                    // item is not checked for null. A missing body throws when item.Id is read in
                    // the factory call, and that NullReferenceException is answered with its
                    // runtime message instead of one of the texts below.
                    var commandFactory = _factory as InputChannelCommandFactory;
                    if (commandFactory != null)
                    {
                        // Unlike the setters, this passes no channel Name, only Id and
                        // RoutedDevice.
                        command = commandFactory.GetRoutedDeviceStatusCommand<InputChannel, DeviceRoutedStatus>(device, item.Id, item.RoutedDevice);
                        if (command != null)
                        {                            
                            // Error and Result are read only after this call returns.
                            _manager.ExecuteCommand<InputChannel, DeviceRoutedStatus>(command);
                        }
                        else
                        {
                            throw new NullReferenceException("PostGetRoutedDeviceStatus: Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("PostGetRoutedDeviceStatus: commandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("PostGetRoutedDeviceStatus: device instance is null.");
                }
            }
            catch (NullReferenceException nre)
            {
                // Only the message is logged and returned here, so no stack trace reaches the
                // client.
                _logger.Error(nre.Message);
                return Content(HttpStatusCode.InternalServerError, nre.Message);
            }
            catch (Exception ex)
            {
                _logger.Error(ex.Message);
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed getroutedstatus command.");
                // Ok serializes the DeviceRoutedStatus as the command returned it, and nothing
                // here checks its fields.
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                // A command that ran but reported an error gives 500 with its own error text,
                // matching the other actions.
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
    }
}
