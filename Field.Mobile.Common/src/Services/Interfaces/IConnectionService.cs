/*
 * Declares network and endpoint helpers: connection checks, online and Ethernet or Wi-Fi flags, a
 * settable current DataCenter and the available set, portal URI builders, and a connectivity
 * event.
 */
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IConnectionService
	{
		/// <summary>
		/// Both checks are synchronous despite taking a CancellationToken, and login uses its own
		/// variant.
		/// </summary>
		bool CheckConnectionForLogin(CancellationToken ct);
		bool CheckConnection(CancellationToken ct);
		/// <summary>
		/// The item-detail URI needs enterprise, business unit, project and item ids plus an area
		/// string.
		/// </summary>
		Uri GetPortalUriForItemDetail(int enterpriseId, long businessUnitId, int projectId, long itemId, string area);
		Uri GetPortalUriForLinkedEntity(ProjectItemIdentifier itemIdentifier);
		DataCenter CurrentDataCenter { get; set; }
		bool IsConnected { get; }
		bool HasEthernetOrWifi { get; }
		bool IsOnline();
		ICollection<DataCenter> GetAvailableDataCenters();
		void LogConnectivityInfo();
		event EventHandler<ConnectivityChangedEventArgs> OnConnectivityChanged;
	}
}
