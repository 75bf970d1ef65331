/*
 * Finds daily log project settings rows by their long Id, with both lookup queries reduced to one
 * Id comparison.
 */
using System;
using System.Linq.Expressions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DailyLogProjectSettingsRepository : BaseRepository<DailyLogProjectSettings, long>, IDailyLogProjectSettingsRepository
    {
        /// <summary>
        /// An item is matched only by its Id, so two items with equal Ids count as the same row.
        /// </summary>
        protected override Expression<Func<DailyLogProjectSettings, bool>> FindQuery(DailyLogProjectSettings item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DailyLogProjectSettings, bool>> FindQueryById(long id)
        {
            return ps => ps.Id == id;
        }
    }
}
