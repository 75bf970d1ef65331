/*
 * Declares form element comment data access: listing comments for a form instance Guid, and
 * reading one comment by a string id rather than a Guid.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IFormElementCommentRepository : IRepository<FormElementComment>
	{
		Task<List<FormElementComment>> ReadFormElementCommentsForFormInstanceId(
			Guid id, 
			CancellationToken token = default);

		Task<FormElementComment> ReadFormElementCommentById(
			string id, 
			CancellationToken token = default);
	}
}
