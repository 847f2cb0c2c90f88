/*
 * Builds the profile preset commands on demand, one new command per call, each given the logger
 * the factory received at construction. Parameters are cast with as, so a parameter of the wrong
 * type reaches the command as null rather than throwing. Each new command is also cast with as to
 * the requested IConfiguratorCommand<TFeature, TResult>, which gives null when the command does
 * not implement that pairing. The type arguments never choose which command is built; only the
 * method called does.
 */
using Common.Configurator;
using Common.Internal;
using Common.ProfilePresetLib;
using Controller.ProfilePresetLib.Commands;
using Contract.Common;

namespace Controller.ProfilePresetLib
{
    public class ProfilePresetCommandFactory : ICommandFactory<ProfilePresetCommandFactory>
    {
        private readonly ITextLogger _logger;

        public ProfilePresetCommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The get-all command needs only the logger. Asking for TResult int instead of
        /// List&lt;ProfilePreset&gt; returns null.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>()
            where TFeature : IFeature
        {
            return new GetAllActiveProfilePresetCommand(_logger) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            // A ProfilePreset or any other non-Device argument becomes a null device here.
            return new GetActiveProfilePresetCommand(_logger, parameter as Device) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            return new AddNewProfilePresetCommand(_logger, parameter as Device) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            // Put, delete, rename and duplicate take a ProfilePreset, not a Device, so a Device
            // argument arrives as null.
            return new PutActiveProfilePresetCommand(_logger, parameter as ProfilePreset) as
                IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> GetCountCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            return new GetCountProfilePresetCommand(_logger, parameter as Device) as
                IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> GetProfilePresetsCommand<TFeature, TResult, TParam>(
            TParam parameter)
            where TFeature : IFeature
        {
            // GetCountCommand needs TResult int and this method needs List<ProfilePreset>,
            // matching the interfaces the two commands implement.
            return new GetProfilePresetsCommand(_logger, parameter as Device) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : IFeature
        {
            return new DeleteProfilePresetCommand(_logger, parameter as ProfilePreset) as
                IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> GetRenameProfilePresetCommand<TFeature, TResult, TParam>(
            TParam parameter)
            where TFeature : IFeature
        {
            return new RenameProfilePresetCommand(_logger, parameter as ProfilePreset) as
                IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> DuplicateProfilePresetCommand<TFeature, TResult, TParam>(
            TParam parameter)
            where TFeature : IFeature
        {
            return new DuplicateProfilePresetCommand(_logger, parameter as ProfilePreset) as
                IConfiguratorCommand<TFeature, TResult>;
        }

        /// <summary>
        /// TParam goes unused here, because the device and shortcut arrive as typed arguments and
        /// need no as cast.
        /// </summary>
        public IConfiguratorCommand<TFeature, TResult> SetPresetShortcutCommand<TFeature, TResult, TParam>(
            Device device, string parameter) where TFeature : IFeature
        {
            return new SetPresetShortcutCommand(_logger, device, parameter) as
                IConfiguratorCommand<TFeature, TResult>;
        }
    }
}
