/*
 * Declares the async comment store, with comments keyed by an entity id together with a
 * CommentEntityType. It reads an entity's comments, lists those pending send or with send errors,
 * deletes an entity's comments and records server updates or send failures per comment.
 */
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using SQLite;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface ICommentRepository : IRepository<Comment>
    {
        Task<List<Comment>> ReadComments(long entityId, CommentEntityType entityType, CancellationToken token);

        Task<List<Comment>> GetAllCommentsPendingSend(CancellationToken token);

        Task<List<Comment>> GetAllCommentsWithSendError(CancellationToken token);

        Task<int> DeleteCommentsForEntity(long entityId, CommentEntityType entityType, CancellationToken token, SQLiteConnection transaction = null);

        Task UpdateFromServer(Comment comment, CancellationToken token);

        Task UpdateFailedToSend(Comment comment, CancellationToken token);
    }
}
