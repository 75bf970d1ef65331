using System.Threading.Tasks;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Connection to the live SignalR hub that pushes server updates.
    /// </summary>
    public interface ISignalRService
    {
        /// <summary>
        /// Establishes the connection to SignalR Hub.
        /// </summary>
        /// <returns></returns>
        Task Connect();

        /// <summary>
        /// Disconnects the connection to the SignalR Hub
        /// </summary>
        /// <returns></returns>
        /// <param name="dispose">parameter to determine whether to dispose or not
        /// the connection</param>
        Task Disconnect(bool dispose);

        /// <summary>
        /// Returns whether or not the connection to SignalR
        /// Hub is currently established.
        /// </summary>
        bool IsConnected { get; }

    }
}
