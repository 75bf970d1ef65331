using Field.Mobile.Common.Services.Interfaces;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// The stored drawing blobs, kept by their Id.
    /// </summary>
    public interface IDrawingBlobRepository : IRepository<DrawingBlob>
    {
    }
}
