using System;
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// What the five base commands share: a configurator may run the command when it has the
    /// feature TFeature and holds the command's device, and a resolver call that returns false
    /// sets Error.
    /// </summary>
    public abstract class BaseAdvancedFeatureCommand<TFeature, TResult> : IConfiguratorCommand<TFeature, TResult>
        where TFeature : IFeature
    {
        protected readonly ITextLogger _logger;
        private readonly Device _device;

        protected BaseAdvancedFeatureCommand(ITextLogger logger, Device device)
        {
            _logger = logger;
            _device = device;
        }

        public string Error { get; set; }
        public TResult Result { get; protected set; }

        public virtual bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator == null)
            {
                Error = "Configurator is null";
                return false;
            }
            return configurator.HasFeature(typeof(TFeature))
                && configurator.SpecificDevice.Any(device => device.Equals(_device));
        }

        public void Execute(IFeatureResolver<TFeature> resolver)
        {
            if (resolver == null)
            {
                Error = "Resolver is null";
            }
            else if (!Execute(resolver, _device))
            {
                Error = String.Format("{0} failed for device {1}.", GetType().Name, _device?.Handle);
            }
        }

        protected abstract bool Execute(IFeatureResolver<TFeature> resolver, Device device);
    }
}
