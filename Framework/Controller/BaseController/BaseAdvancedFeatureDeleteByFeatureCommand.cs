/*
 * Deletes one feature through the resolver of each accepting configurator and returns the
 * resolver's answer as Result.
 */
using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// Deletes the given feature from its device; the result is true on success.
    /// </summary>
    public class BaseAdvancedFeatureDeleteByFeatureCommand<TFeature, TResult> : BaseAdvancedFeatureCommand<TFeature, TResult>
        where TFeature : IFeature
    {
        private readonly TFeature _item;

        public BaseAdvancedFeatureDeleteByFeatureCommand(ITextLogger logger, TFeature item) : base(logger, item?.Device)
        {
            _item = item;
        }

        protected override bool Execute(IFeatureResolver<TFeature> resolver, Device device)
        {
            var succeeded = resolver.Delete(_item);
            // The boxed bool is cast to TResult, so TResult has to be a type a bool converts to,
            // such as bool or object, or the cast throws.
            Result = (TResult)(object)succeeded;
            return succeeded;
        }
    }
}
