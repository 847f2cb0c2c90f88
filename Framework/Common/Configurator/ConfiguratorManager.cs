/*
 * Holds the configurators in a fixed order and passes each command to every one that accepts it,
 * handing over that configurator's resolver. The command collects its own Result and Error along
 * the way, and the manager adds an Error only when nothing ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// Runs each command on every configurator whose CanExecute accepts it, and reports through the
    /// command's Error when none did.
    /// </summary>
    public class ConfiguratorManager : IConfiguratorManager
    {
        private readonly List<BaseConfigurator> _configurators;

        public ConfiguratorManager(IEnumerable<BaseConfigurator> configurators)
        {
            _configurators = configurators.ToList();
        }

        public Device FindDevice(long handle)
        {
            // FirstOrDefault follows configurator order, so a handle held by two configurators
            // gives the earlier one's device.
            return _configurators.SelectMany(configurator => configurator.SpecificDevice)
                .FirstOrDefault(device => device.Handle == handle);
        }

        public void ExecuteCommand<TFeature, TResult>(IConfiguratorCommand<TFeature, TResult> command)
            where TFeature : IFeature
        {
            var executed = false;
            foreach (var configurator in _configurators)
            {
                if (command.CanExecute(configurator))
                {
                    command.Execute(configurator.GetResolver<TFeature>());
                    executed = true;
                }
            }
            // A message already set during the loop is kept, for example "Configurator is null"
            // from CanExecute. In that case the generic text is not written over it.
            if (!executed && String.IsNullOrEmpty(command.Error))
            {
                command.Error = String.Format("No configurator can execute {0}.", command.GetType().Name);
            }
        }
    }
}
