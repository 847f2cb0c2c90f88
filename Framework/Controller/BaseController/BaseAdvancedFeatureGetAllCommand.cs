/*
 * Collects the active feature of every device into one TResult collection, across each
 * configurator that has the feature type. The device in the base class is null and is not used.
 */
using System.Collections.Generic;
using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// Collects the active feature of every device of each configurator that has the feature.
    /// </summary>
    public class BaseAdvancedFeatureGetAllCommand<TFeature, TResult> : BaseAdvancedFeatureCommand<TFeature, TResult>
        where TFeature : IFeature
        where TResult : ICollection<TFeature>, new()
    {
        private IEnumerable<Device> _devices;

        public BaseAdvancedFeatureGetAllCommand(ITextLogger logger) : base(logger, null)
        {
            Result = new TResult();
        }

        public override bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator == null)
            {
                Error = "Configurator is null";
                return false;
            }
            // The manager calls CanExecute and then Execute for each configurator in turn, so
            // Execute reads the devices of the configurator just accepted.
            _devices = configurator.SpecificDevice;
            return configurator.HasFeature(typeof(TFeature));
        }

        protected override bool Execute(IFeatureResolver<TFeature> resolver, Device device)
        {
            foreach (var specificDevice in _devices)
            {
                TFeature feature;
                if (!resolver.GetActive(specificDevice, out feature))
                {
                    // One failed read stops this configurator and the base sets Error, so the
                    // response is 500. Features already added stay in Result.
                    return false;
                }
                Result.Add(feature);
            }
            return true;
        }
    }
}
