using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Bulletins the app shows, kept until the user dismisses them.
    /// </summary>
    public interface IBulletinRepository : IRepository<Bulletin>
    {
    }
}
