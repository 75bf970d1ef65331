// Stands in for Prism (Prism.Forms): the hook through which a platform head registers its own
// services before the app registers its types.
using Prism.Ioc;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }
}
