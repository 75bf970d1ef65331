/*
 * Lets a model report whether it still awaits a SignalR event.
 */
using System;

namespace Field.Models.Interfaces
{
    public interface IRecieveSignalREvents
    {
        Guid PCOId { get; set; }

        Guid PCOItemClientId { get; set; }

        bool WaitingForSignalREvent();
    }
}
