using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// Builds the commands behind a controller's generic actions. TFactory is the implementing
    /// factory, so that each controller is handed its own.
    /// </summary>
    public interface ICommandFactory<TFactory>
    {
        IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>() where TFeature : IFeature;
        IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature;
        IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature;
        IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature;
        IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature;
    }
}
