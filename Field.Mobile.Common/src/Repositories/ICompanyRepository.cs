/*
 * Adds to IRepository of Company an async upsert that takes a list of CompanyDto transfer objects.
 */
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface ICompanyRepository : IRepository<Company>
    {
        Task UpsertCompanyDtos(List<CompanyDto> companyDtos, CancellationToken token);
    }
}
