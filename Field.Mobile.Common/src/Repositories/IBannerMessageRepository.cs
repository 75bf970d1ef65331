using Field.Mobile.Common.Services.Interfaces;
using Field.Models.Banner;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// The enterprise banner messages, replaced by each pull.
    /// </summary>
    public interface IBannerMessageRepository : IRepository<BannerMessage>
    {
    }
}
