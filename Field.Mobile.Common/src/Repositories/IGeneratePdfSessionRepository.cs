using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// PDF generation requests, kept by ClientId until the server reports the result.
    /// </summary>
    public interface IGeneratePdfSessionRepository : IRepository<GeneratePdfSession>
    {
    }
}
