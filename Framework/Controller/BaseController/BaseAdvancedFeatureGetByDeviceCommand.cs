/*
 * Reads the active feature of the command's device. TFeature derives from TResult, so the feature
 * goes into Result without a cast.
 */
using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// Reads the active feature of one device.
    /// </summary>
    public class BaseAdvancedFeatureGetByDeviceCommand<TFeature, TResult> : BaseAdvancedFeatureCommand<TFeature, TResult>
        where TFeature : IFeature, TResult
    {
        public BaseAdvancedFeatureGetByDeviceCommand(ITextLogger logger, Device device) : base(logger, device)
        {
        }

        protected override bool Execute(IFeatureResolver<TFeature> resolver, Device device)
        {
            TFeature feature;
            var found = resolver.GetActive(device, out feature);
            // Result is set even when GetActive fails, but Error is then set too, so the client
            // gets the Error instead.
            Result = feature;
            return found;
        }
    }
}
