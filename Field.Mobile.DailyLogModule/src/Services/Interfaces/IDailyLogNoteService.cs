using Field.Models;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Note entries of a daily log (general, safety and quality notes).
    /// </summary>
    public interface IDailyLogNoteService : IDailyLogChildService<DailyLogNote>
    {
    }
}
