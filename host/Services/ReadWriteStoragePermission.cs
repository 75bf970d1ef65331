// The desktop host's implementation of the platform service IReadWritePermission: the user who runs
// the app owns its files on this desktop, so, as Xamarin.Essentials' permissions here, reading and
// writing storage is granted (Permissions.BasePermission's CheckStatusAsync and RequestAsync).
using Field.Mobile.Common.Extensions.Permissions.Interfaces;
using Xamarin.Essentials;

namespace Field.Host.Services
{
    public class ReadWriteStoragePermission : Permissions.BasePermission, IReadWritePermission
    {
    }
}
