// Stand-in for the SimpleInjector.Packaging package, which NuGet does not serve here: the one
// interface that the controller libraries implement to register their services.

namespace SimpleInjector.Packaging
{
    /// <summary>
    /// A set of registrations that a library makes in the container of the program that loads it.
    /// </summary>
    public interface IPackage
    {
        void RegisterServices(Container container);
    }
}
