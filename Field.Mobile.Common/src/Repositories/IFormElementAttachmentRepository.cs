/*
 * Declares data access for form element attachments. They are read by an element id string with a
 * storage Guid, or listed by form instance Guid. It also has send-state listings, server and
 * failure updates, and a delete by Guid that can run on a caller's SQLite connection.
 */
using Field.Mobile.Common.Services.Interfaces;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IFormElementAttachmentRepository : IRepository<FormElementAttachment>
	{
		Task<FormElementAttachment> ReadFormElementAttachmentByStorageId(
			string elementId, 
			Guid storageId, 
			CancellationToken token = default);

		Task<List<FormElementAttachment>> ReadFormElementAttachmentsForFormInstanceId(
			Guid id, 
			CancellationToken token = default);

		Task<List<FormElementAttachment>> GetAllAttachmentsPendingSend(CancellationToken token);
		Task<List<FormElementAttachment>> GetAllAttachmentsWithSendError(CancellationToken token);
		/// <summary>
		/// Takes only the attachment's Guid, while UpdateFromServer takes the full attachment.
		/// </summary>
		Task UpdateFailedToSend(Guid formElementAttachment, CancellationToken token);
		Task UpdateFromServer(FormElementAttachment attachment, CancellationToken token);

		Task<int> DeleteElementsAttachmentsByFormElementId(
			Guid formInstanceId, 
			CancellationToken token,
			SQLiteConnection transaction = null);
	}
}
