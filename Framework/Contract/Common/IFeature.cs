namespace Contract.Common
{
    /// <summary>
    /// A feature of one device; its type's static _id names the feature to the configurators.
    /// </summary>
    public interface IFeature
    {
        Device Device { get; set; }
    }
}
