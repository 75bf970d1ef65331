/*
 * Stores companies keyed by a nullable int Id and fills the table from server DTOs: each DTO is
 * mapped to a Company, and the whole batch is then upserted through the base class.
 */
using Field.DTOs;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class CompanyRepository : BaseRepository<Company, int?>, ICompanyRepository
    {
        protected override Expression<System.Func<Company, bool>> FindQuery(Company item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<System.Func<Company, bool>> FindQueryById(int? id)
        {
            return c => c.Id == id;
        }

        public async Task UpsertCompanyDtos(List<CompanyDto> companyDtos, CancellationToken token)
        {
            // A null or empty list returns at once, so UpsertAll is never called when there is
            // nothing to write.
            if (companyDtos == null || !companyDtos.Any())
            {
                return;
            }

            List<Company> companyResults = companyDtos.Select(Company.MapFromDto).ToList();

            await UpsertAll(companyResults, token).ConfigureAwait(false);
        }
    }
}
