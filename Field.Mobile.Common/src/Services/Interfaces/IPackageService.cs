/*
 * Declares Package lookups by int id, client Guid or description text, project-wide lists, and a
 * send call, all accepting optional tokens.
 */
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IPackageService
    {
        /// <summary>
        /// Package ids are int here, while the equipment service uses long ids.
        /// </summary>
        Task<Package> GetPackage(int id, CancellationToken token = default);
        Task<Package> GetPackageFromClientId(Guid clientId, CancellationToken token = default);
        Task<Package> GetPackageFromDescription(string description, CancellationToken token = default);
        Task<List<Package>> GetProjectPackages(int projectId, CancellationToken token = default);
        Task SendPackage(Package package, CancellationToken token = default);
    }
}
