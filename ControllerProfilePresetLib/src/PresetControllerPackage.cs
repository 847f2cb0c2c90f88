/*
 * Registers ProfilePresetCommandFactory as the type resolved for
 * ICommandFactory<ProfilePresetCommandFactory>, using the SimpleInjector container's default
 * lifestyle.
 */
using Common.Configurator;
using SimpleInjector;
using SimpleInjector.Packaging;

namespace Controller.ProfilePresetLib
{
    public class PresetControllerPackage : IPackage
    {
        public void RegisterServices(Container container)
        {
            container.Register<ICommandFactory<ProfilePresetCommandFactory>, ProfilePresetCommandFactory>();
        }
    }
}
