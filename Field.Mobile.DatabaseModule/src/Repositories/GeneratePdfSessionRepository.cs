/*
 * Gives the base repository its record lookup for PDF generation sessions: an item and an id are
 * both matched on ClientId, with FindQuery delegating to FindQueryById.
 */
using System;
using System.Linq.Expressions;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class GeneratePdfSessionRepository : BaseRepository<GeneratePdfSession, Guid>, IGeneratePdfSessionRepository
    {
        protected override Expression<Func<GeneratePdfSession, bool>> FindQuery(GeneratePdfSession item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<GeneratePdfSession, bool>> FindQueryById(Guid id)
        {
            return x => x.ClientId == id;
        }
    }
}
