/*
 * Binds DrawingBlob to the shared base repository with Id-only matching; no queries of its own are
 * defined.
 */
using System;
using System.Linq.Expressions;
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;
using SQLite;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Drawing Blob repository class
    /// </summary>
	public class DrawingBlobRepository : BaseRepository<DrawingBlob, long>, IDrawingBlobRepository
	{
        /// <summary>
        /// An item is matched purely by its Id, so two blobs with the same Id count as the same
        /// record.
        /// </summary>
        protected override Expression<Func<DrawingBlob, bool>> FindQuery(DrawingBlob item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DrawingBlob, bool>> FindQueryById(long id)
        {
            return b => b.Id == id;
        }

    }
}
