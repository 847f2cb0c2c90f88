using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// Applies the given feature as the active one of its device; the result is true on success.
    /// </summary>
    public class BaseAdvancedFeaturePutByFeatureCommand<TFeature, TResult> : BaseAdvancedFeatureCommand<TFeature, TResult>
        where TFeature : IFeature
    {
        private readonly TFeature _item;

        public BaseAdvancedFeaturePutByFeatureCommand(ITextLogger logger, TFeature item) : base(logger, item?.Device)
        {
            _item = item;
        }

        protected override bool Execute(IFeatureResolver<TFeature> resolver, Device device)
        {
            var succeeded = resolver.SetActive(_item);
            Result = (TResult)(object)succeeded;
            return succeeded;
        }
    }
}
