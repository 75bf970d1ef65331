using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Extensions.Permissions.Interfaces
{
    /// <summary>
    /// Mobile and console app counterpart of read and write permission for contacts and external storage 
    /// </summary>
    public interface IReadWritePermission
    {
        /// <summary>
        /// Instantiates the status of external permission
        /// </summary>
        /// <returns>Awaitable task of status of external permissions</returns>
        Task<PermissionStatus> CheckStatusAsync();
        /// <summary>
        /// Instantiates the request status of external write permission
        /// </summary>
        /// <returns>Awaitable task of status of contact permission request</returns>
        Task<PermissionStatus> RequestAsync();
    }
}
