using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// Reads and changes one feature of the devices a configurator holds. Each method returns false
    /// for what the resolver does not hold.
    /// </summary>
    public interface IFeatureResolver<TFeature> where TFeature : IFeature
    {
        bool GetActive(Device device, out TFeature feature);
        bool SetActive(TFeature feature);
        bool Add(Device device, out TFeature feature);
        bool Delete(TFeature feature);
    }
}
