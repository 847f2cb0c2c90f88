using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// Adds a new feature to one device; the result is the added feature.
    /// </summary>
    public class BaseAdvancedFeatureAddByDeviceCommand<TFeature, TResult> : BaseAdvancedFeatureCommand<TFeature, TResult>
        where TFeature : IFeature, TResult
    {
        public BaseAdvancedFeatureAddByDeviceCommand(ITextLogger logger, Device device) : base(logger, device)
        {
        }

        protected override bool Execute(IFeatureResolver<TFeature> resolver, Device device)
        {
            TFeature feature;
            var added = resolver.Add(device, out feature);
            Result = feature;
            return added;
        }
    }
}
