using Field.Models;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Activity entries of a daily log (accidents, deliveries and visitors).
    /// </summary>
    public interface IDailyLogActivityService : IDailyLogChildService<DailyLogActivity>
    {
    }
}
