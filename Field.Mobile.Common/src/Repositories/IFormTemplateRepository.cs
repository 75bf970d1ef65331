/*
 * Declares form template data access: listing a project's templates, listing an enterprise's
 * templates for a category Guid, and reading a long action authorization by template Guid.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
	public interface IFormTemplateRepository : IRepository<FormTemplate>
	{
		Task<List<FormTemplate>> ReadAllTemplatesForProject(
			int projectId,
			CancellationToken token = default);

		Task<List<FormTemplate>> ReadTemplatesForEnterpriseFilteredByCategory(
			int enterpriseId,
			Guid category,
			CancellationToken token = default);

		Task<long> ReadActionAuthorization(Guid templateId, CancellationToken token);
	}
}
