using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// One operation on a feature. The manager asks CanExecute of each configurator and runs
    /// Execute with the resolver of each that accepts; the caller reads success or failure from
    /// Error alone.
    /// </summary>
    public interface IConfiguratorCommand<TFeature, TResult> where TFeature : IFeature
    {
        string Error { get; set; }
        TResult Result { get; }
        bool CanExecute(BaseConfigurator configurator);
        void Execute(IFeatureResolver<TFeature> resolver);
    }
}
