/*
 * Extends the offline base with one sync state that derived models inherit.
 */
using Field.Models.Enums;

namespace Field.Models
{
	public abstract class SyncModelBase : OfflineModelBase
	{
		SyncState syncStatus;
		public SyncState SyncStatus
		{
			get => syncStatus;
			set => SetProperty(ref syncStatus, value);
		}
	}
}
