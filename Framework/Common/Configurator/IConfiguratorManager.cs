using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// Finds the devices of all configurators and runs commands on them.
    /// </summary>
    public interface IConfiguratorManager
    {
        /// <summary>
        /// Returns null for a handle that no configurator holds.
        /// </summary>
        Device FindDevice(long handle);

        void ExecuteCommand<TFeature, TResult>(IConfiguratorCommand<TFeature, TResult> command) where TFeature : IFeature;
    }
}
