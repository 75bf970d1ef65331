using Field.Models.PullQueryParams;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// A model that can be changed on the device and pushed later. The flags are stored with the
	/// row, so the background push finds what waits to be sent, deleted or retried after a restart.
	/// </summary>
	public abstract class OfflineModelBase : ModelBase
	{
		bool isPendingSend;
		public bool IsPendingSend
		{
			get => isPendingSend;
			set => SetProperty(ref isPendingSend, value);
		}

		bool isPendingDelete;
		public bool IsPendingDelete
		{
			get => isPendingDelete;
			set => SetProperty(ref isPendingDelete, value);
		}

		bool hasSendError;
		public bool HasSendError
		{
			get => hasSendError;
			set => SetProperty(ref hasSendError, value);
		}

		string sendErrorText;
		/// <summary>
		/// Not a column: repositories fill it from the error they read with the failed rows.
		/// </summary>
		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string SendErrorText
		{
			get => sendErrorText;
			set => SetProperty(ref sendErrorText, value);
		}

		/// <summary>
		/// Takes over the send flags of another copy of the same record.
		/// </summary>
		public void CopySyncState(OfflineModelBase other)
		{
			IsPendingSend = other.IsPendingSend;
			IsPendingDelete = other.IsPendingDelete;
			HasSendError = other.HasSendError;
			SendErrorText = other.SendErrorText;
		}

		/// <summary>
		/// Queues the record for the next push and clears an earlier send error.
		/// </summary>
		public void MarkForSending()
		{
			IsPendingSend = true;
			HasSendError = false;
			SendErrorText = null;
		}

		/// <summary>
		/// Queues the record for deletion on the server at the next push.
		/// </summary>
		public void MarkForDeletion()
		{
			IsPendingDelete = true;
			HasSendError = false;
		}

		/// <summary>
		/// The server took the change: nothing is left to send.
		/// </summary>
		public void MarkAsSent()
		{
			IsPendingSend = false;
			IsPendingDelete = false;
			HasSendError = false;
			SendErrorText = null;
		}

		/// <summary>
		/// The push failed: the record leaves the send queue and waits for a retry. A pending
		/// delete stays queued.
		/// </summary>
		public void MarkAsFailedSend()
		{
			IsPendingSend = false;
			HasSendError = true;
		}
	}
}
