/*
 * Declares form element data access for one form instance Guid: listing all its elements, listing
 * those pending send, and deleting them, optionally on a caller-supplied SQLite connection.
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
	public interface IFormElementRepository : IRepository<FormElement>
	{
		Task<List<FormElement>> GetFormElementsForTemplateInstance(
			Guid formInstanceId, 
			CancellationToken token = default);

		Task<List<FormElement>> GetPendingSendForTemplateInstance(
			Guid formInstanceId, 
			CancellationToken token = default);

		Task<int> DeleteElementsByFormInstanceId(
			Guid formInstanceId, 
			CancellationToken token,
			SQLiteConnection transaction = null);
	}
}
