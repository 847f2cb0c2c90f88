/*
 * Exposes the profile preset feature as Web API actions. Simple actions hand off to base-class
 * helpers. The rest follow one sequence: resolve the device from its handle through _manager, cast
 * _factory to the concrete factory, build a command, run it with _manager.ExecuteCommand, then
 * read the command's Error and Result. _logger, _manager and _factory are inherited and shared by
 * every action. A command must be executed before its Error and Result are read, because those
 * values are only written during execution.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using Common.Configurator;
using Common.Internal;
using Contract.Common;
using Controller.BaseController;

namespace Controller.ProfilePresetLib
{
    /// <summary>
    /// Actions that a base helper does not cover repeat one pattern. Each returns 500 with the
    /// exception text when the device, factory or command is null, 500 with no body on any other
    /// exception, and 500 with the command's Error when execution reports one.
    /// </summary>
    public class ProfilePresetController : BaseAdvancedFeatureController<ProfilePresetCommandFactory>
    {
        /// <summary>
        /// All three dependencies go straight to the base class, which holds the _logger, _manager
        /// and _factory fields that the actions below read.
        /// </summary>
        public ProfilePresetController(ITextLogger logger, IConfiguratorManager manager,
            ICommandFactory<ProfilePresetCommandFactory> factory) : base(logger, manager, factory)
        {
        }

        /// <summary>
        /// Needs no device or body and returns every active preset the base helper collects.
        /// </summary>
        [ActionName("getall")]
        public IHttpActionResult GetAll()
        {
            // List<ProfilePreset> must match the result type of the command the factory builds for
            // get-all, or the factory's "as" cast yields null.
            return DoGetAll<ProfilePreset, List<ProfilePreset>>();
        }

        [ActionName("getbydevicehandle")]
        public IHttpActionResult Get(long handle)
        {
            // FindDevice may return null for an unknown handle. The base helper receives that null
            // as it is.
            var device = _manager.FindDevice(handle);
            // ProfilePreset as both feature and result means the response body is a single preset
            // for that device.
            return DoGetByDevice<ProfilePreset, ProfilePreset>(device);
        }

        [ActionName("getcountbydevicehandle")]
        public IHttpActionResult GetCount(long handle)
        {
            // FindDevice runs outside the try, so an exception thrown here is not turned into a
            // 500 by the handlers below.
            var device = _manager.FindDevice(handle);
            // Declared outside the try so the code after the catch blocks can still read Error and
            // Result.
            IConfiguratorCommand<ProfilePreset, int> command = null;
            _logger.Info("Received getcountbydevicehandle command from client.");

            try
            {
                // An unknown handle ends here and becomes a 500 with the "Device instance is
                // null." text in the body.
                if (device != null)
                {
                    // The injected factory is typed as the generic interface. Only the concrete
                    // factory has the preset-specific methods, so a different implementation ends
                    // up in the "instance is null" path.
                    var factory = _factory as ProfilePresetCommandFactory;
                    if (factory != null)
                    {
                        // The type arguments must match the count command's own types
                        // (ProfilePreset, int). If TResult were different, the factory would
                        // return null and the else branch would throw.
                        command = factory.GetCountCommand<ProfilePreset, int, Device>(device);
                        if (command != null)
                        {
                            // ExecuteCommand does not return a result. Success or failure is read
                            // from command.Error afterwards.
                            _manager.ExecuteCommand(command);
                        }
                        else
                        {
                            // Thrown as NullReferenceException on purpose, so the first catch
                            // turns it into a 500 whose body carries the message.
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                        }
                    }
                    else
                    {
                        throw new NullReferenceException("PresetCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException exc)
            {
                _logger.Error(String.Format("{0}", exc));
                // exc.ToString() includes the exception type, message and stack trace, so the
                // client receives all of them, not only the message.
                return Content(HttpStatusCode.InternalServerError, exc.ToString());
            }
            catch (Exception exc)
            {
                _logger.Error(String.Format("{0}", exc));
                // Covers failures thrown during creation or ExecuteCommand that are not
                // NullReferenceException; the client gets a 500 with no body.
                return InternalServerError();
            }

            // command is non-null here, because every path that leaves it null returns from a
            // catch.
            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed getcountbydevicehandle command.");
                // A count of zero with no Error still counts as success.
                return Ok(command.Result);
            }
            // The same Error text is logged and also sent as the 500 body.
            _logger.Error(command.Error);
            return Content(HttpStatusCode.InternalServerError, command.Error);
        }

        [ActionName("getpresetsbydevicehandle")]
        public IHttpActionResult GetPresets(long handle)
        {
            // Unlike GetCount, this action returns the presets themselves rather than how many
            // there are.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<ProfilePreset, List<ProfilePreset>> command = null;
            _logger.Info("Received getpresetsbydevicehandle command from client.");

            try
            {
                if (device != null)
                {
                    var factory = _factory as ProfilePresetCommandFactory;
                    if (factory != null)
                    {
                        // TResult is List<ProfilePreset>. A mismatch with the command's result
                        // type makes the factory return null, which leads to the throw in the else
                        // branch.
                        command = factory.GetProfilePresetsCommand<ProfilePreset, List<ProfilePreset>, Device>(device);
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
                        throw new NullReferenceException("PresetCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return Content(HttpStatusCode.InternalServerError, exc.ToString());
            }
            catch (Exception exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed getpresetsbydevicehandle command.");
                // The list may be partial. Presets that read back successfully are kept even when
                // Error is set, but in that case only the error is returned.
                return Ok(command.Result);
            }
            _logger.Error(command.Error);
            return Content(HttpStatusCode.InternalServerError, command.Error);
        }

        [ActionName("putbyfeature")]
        public IHttpActionResult Put([FromBody] ProfilePreset item)
        {
            // The result type bool matches PutActiveProfilePresetCommand, so the factory's cast in
            // PutCommand succeeds.
            return DoPutByFeature<ProfilePreset, bool>(item);
        }

        [ActionName("addbydevice")]
        public IHttpActionResult Post([FromBody] Device item)
        {
            // The body is bound as a Device, not a preset. The response carries the ProfilePreset
            // the add command produces.
            return AddByDevice<ProfilePreset, ProfilePreset>(item);
        }

        [ActionName("deletebyfeature")]
        public IHttpActionResult PostDeletePreset([FromBody] ProfilePreset item)
        {
            // This is a POST action even though it deletes. bool matches the delete command's
            // result type.
            return DeleteByFeature<ProfilePreset, bool>(item);
        }

        [ActionName("renamebyfeature")]
        public IHttpActionResult PostRenamePreset([FromBody] ProfilePreset item)
        {
            IConfiguratorCommand<ProfilePreset, bool> command = null;
            _logger.Info("Received renamebyfeature command from client.");

            try
            {
                // A missing or unbindable body gives a null item. That is caught here, before the
                // command's CanExecute reads item.Device.
                if (item != null)
                {
                    var factory = _factory as ProfilePresetCommandFactory;
                    if (factory != null)
                    {
                        // The new name travels inside item, since the rename command takes only
                        // the preset.
                        command = factory.GetRenameProfilePresetCommand<ProfilePreset, bool, ProfilePreset>(item);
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
                        throw new NullReferenceException("PresetCommandFactory instance is null.");
                    }
                }
                else
                {
                    // The message names a device, but this check is on the posted preset.
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return Content(HttpStatusCode.InternalServerError, exc.ToString());
            }
            catch (Exception exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed renamebyfeature command.");
                // When the rename succeeded, Result is true. A failed or mistyped resolver sets
                // Error instead, so it is handled by the branch below.
                return Ok(command.Result);
            }
            _logger.Error(command.Error);
            return Content(HttpStatusCode.InternalServerError, command.Error);
        }

        [ActionName("duplicatefeature")]
        public IHttpActionResult PostDuplicatePreset([FromBody] ProfilePreset item)
        {
            IConfiguratorCommand<ProfilePreset, ProfilePreset> command = null;
            _logger.Info("Received duplicatefeature command from client.");

            try
            {
                // Checking item here keeps a null preset from reaching the duplicate command,
                // whose CanExecute reads its Device.
                if (item != null)
                {
                    var factory = _factory as ProfilePresetCommandFactory;
                    if (factory != null)
                    {
                        // The command holds its own reference to item. The resolver's Duplicate
                        // may replace that reference with the new copy.
                        command =
                            factory.DuplicateProfilePresetCommand<ProfilePreset, ProfilePreset, ProfilePreset>(item);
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
                        throw new NullReferenceException("PresetCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return Content(HttpStatusCode.InternalServerError, exc.ToString());
            }
            catch (Exception exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed duplicatefeature command.");
                // The body is the preset written back by the resolver's Duplicate, not the posted
                // item.
                return Ok(command.Result);
            }
            _logger.Error(command.Error);
            return Content(HttpStatusCode.InternalServerError, command.Error);
        }

        [ActionName("setshortcut")]
        public IHttpActionResult PostSetShortcut(long handle,string shortcut)
        {
            // handle and shortcut are bound from the request. shortcut is not checked for null or
            // empty here and is passed on unchanged.
            var device = _manager.FindDevice(handle);
            IConfiguratorCommand<ProfilePreset, bool> command = null;
            _logger.Info("Received setshortcut command from client.");

            try
            {
                if (device != null)
                {
                    var factory = _factory as ProfilePresetCommandFactory;
                    if (factory != null)
                    {
                        // string is given only as TParam. The factory takes device and shortcut as
                        // typed arguments, so the cast to IConfiguratorCommand<ProfilePreset,
                        // bool> alone decides whether command is null.
                        command = factory.SetPresetShortcutCommand<ProfilePreset, bool, string>(device, shortcut);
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
                        throw new NullReferenceException("PresetCommandFactory instance is null.");
                    }
                }
                else
                {
                    throw new NullReferenceException("Device instance is null.");
                }
            }
            catch (NullReferenceException exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return Content(HttpStatusCode.InternalServerError, exc.ToString());
            }
            catch (Exception exc)
            {
                _logger.Error(String.Format("{0}", exc));
                return InternalServerError();
            }

            if (String.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed setshortcut command.");
                // On success the body is the command's bool Result.
                return Ok(command.Result);
            }
            _logger.Error(command.Error);
            // A shortcut failure reported by the command reaches the client as a 500 carrying that
            // Error text.
            return Content(HttpStatusCode.InternalServerError, command.Error);
        }

    }
}
