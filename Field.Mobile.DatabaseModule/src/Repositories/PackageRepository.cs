/*
 * Reads and updates Package rows in the local SQLite database through the shared base repository.
 * Single-record lookups pass parameterized SQL to the base Query method and return the first row
 * or null. List queries turn a null result into an empty list. Marking a send failure runs inside
 * a base transaction so the find and the update happen together. The two overridden expressions
 * tell the base class how to locate an existing record by its Guid ClientId.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class PackageRepository : BaseRepository<Package, Guid>, IPackageRepository
    {
        /// <summary>
        /// Returns null when no row has this Id; the id binds to the single ? placeholder.
        /// </summary>
        public async Task<Package> GetPackage(int id, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM Package
                      WHERE Id == ?";

            var results = await Query<Package>(sql, token, id).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        public async Task<Package> GetPackageByClientId(Guid clientId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM Package
                      WHERE ClientId == ?";

            var results = await Query<Package>(sql, token, clientId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        public async Task<Package> GetPackageByDescription(string description, CancellationToken cancellationToken = default)
        {
            var sql = @"SELECT *
                      FROM Package
                      WHERE PackageDescription == ?";

            var results = await Query<Package>(sql, cancellationToken, description).ConfigureAwait(false);
            
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// DISTINCT * drops only rows identical in every column; a project with no packages yields
        /// an empty list rather than null.
        /// </summary>
        public async Task<List<Package>> GetPackagesForProject(int projectId, CancellationToken token)
        {
            var sql = @"SELECT DISTINCT *
                      FROM Package
                      WHERE ProjectId == ?";

            var results = await Query<Package>(sql, token, projectId).ConfigureAwait(false);
            return results ?? new List<Package>();
        }

        public async Task<List<Package>> GetAllRecordsWithSendError(CancellationToken token)
        {
            var results = await base.ReadAllRecordsWithSendError<Package>("Package", token).ConfigureAwait(false);
            return results;
        }

        public async Task UpdateFailedToSend(Guid packageClientId, CancellationToken token)
        {
            // The find and the update share one transaction, and an unknown ClientId leaves the
            // table unchanged.
            await base.RunInTransaction(trans =>
            {
                var package = trans.Find<Package>(record => record.ClientId.Equals(packageClientId));
                if (package is null)
                    return;

                package.MarkAsFailedSend();
                trans.Update(package);
            }, token).ConfigureAwait(false);
        }

        public async Task<List<Package>> GetAllRecordsPendingSend(CancellationToken token)
        {
            string sql = @"SELECT * 
                      FROM Package 
                      WHERE IsPendingSend == 1";
            var results = await base.Query<Package>(sql, token).ConfigureAwait(false);
            return results ?? new List<Package>();
        }


        /// <summary>
        /// Id only counts when nonzero, so an item with Id 0 and ClientId G matches rows with
        /// ClientId G alone, never rows whose Id is 0.
        /// </summary>
        protected override Expression<Func<Package, bool>> FindQuery(Package item) =>
            x => (x.Id != 0 && x.Id == item.Id) || x.ClientId == item.ClientId;

        protected override Expression<Func<Package, bool>> FindQueryById(Guid id) => x => x.ClientId == id;
    }
}
