// Stands in for Prism (Prism.Forms): namespaces that the code imports but takes nothing from; each
// holds only this marker so that those using directives resolve.
namespace Prism.Behaviors
{
    internal static class NamespaceMarker
    {
    }
}

namespace Prism.Logging
{
    internal static class NamespaceMarker
    {
    }
}

namespace Prism.Navigation.Xaml
{
    internal static class NamespaceMarker
    {
    }
}

namespace Prism.Services.Dialogs
{
    internal static class NamespaceMarker
    {
    }
}
