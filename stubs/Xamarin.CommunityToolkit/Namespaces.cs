// Stands in for the namespaces Xamarin.CommunityToolkit.Effects and .Extensions, which are not
// served here. Callers import both and call nothing from them; these internal markers only make
// the namespaces exist.
namespace Xamarin.CommunityToolkit.Effects
{
    static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    static class NamespaceMarker
    {
    }
}
