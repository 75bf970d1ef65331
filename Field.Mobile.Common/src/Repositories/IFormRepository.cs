/*
 * Declares form data access, adding the pushable contract to the generic repository. It lists a
 * project's forms, either all of them or filtered by a FormListFilter, and reads a long action
 * authorization by instance Guid.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IFormRepository : IRepository<Form>, IPushableRepository<Form>
	{
		Task<List<Form>> ReadAllFormsForProject(
			int projectId,
			CancellationToken token = default);

		Task<List<Form>> ReadFilteredFormsForProject(
			int projectId,
			FormListFilter filter,
			CancellationToken token = default);

		Task<long> ReadActionAuthorization(Guid instanceId, CancellationToken token);
	}
}
