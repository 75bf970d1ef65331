/*
 * Declares attachment operations: a cache check, temp-file and HTML temp-file writing, sending
 * cell view models, creation, a path for a picked MediaFile, deletion, and listing per entity.
 */
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Models.Drawings;
using Field.Strings;
using Plugin.Media.Abstractions;
using Syncfusion.SfImageEditor.XForms;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using DralaRix.Storage;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IAttachmentService
	{
		Task<bool> IsAttachmentCached(Attachment attachment);
		Task<IFile> GetAttachmentTempFile(Attachment attachment);
		Task<string> WriteAttachmentHtmlToTempFile(Attachment attachment, string html);
		/// <summary>
		/// Takes a list of AttachmentCellViewModel items tied to one item's client Guid, and its
		/// token is optional.
		/// </summary>
		Task SendAttachmentAsync(List<AttachmentCellViewModel> attachments, Guid itemClientId, CancellationToken token = default);
		/// <summary>
		/// Needs enterprise, project and business unit ids plus a map from AttachmentEntityType to
		/// identifier strings, and action defaults to null.
		/// </summary>
		Task<IList<Attachment>> CreateAttachments(int enterpriseId, int projectId, long businessUnitId, AttachmentEntityType entityType, Dictionary<AttachmentEntityType, string> identifiers, string action = null);
		Task<string> GetAttachmentPath(MediaFile pickedPhoto);
		/// <summary>
		/// DeleteAttachment reports a bool, while DeleteAttachmentWithoutConfirmation returns no
		/// result, and both take a ProjectIdentifier.
		/// </summary>
		Task<bool> DeleteAttachment(Attachment attachment, ProjectIdentifier projectIdentifier);
		Task DeleteAttachmentWithoutConfirmation(Attachment attachment, ProjectIdentifier projectIdentifier);
		Task<List<Attachment>> GetEntityAttachments(ProjectItemIdentifier entityIdentifier, AttachmentEntityType entityType, CancellationToken token);
	}
}
