/*
 * Declares a connection contract: Connect returns a string, Disconnect takes a dispose flag, and
 * IsConnected reports the current state.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Microsoft.AspNetCore.SignalR.Client;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IChangeSignalRService
	{
		Task<string> Connect();
		Task Disconnect(bool dispose);
		bool IsConnected { get; }
		
	}
}
