using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;

namespace Field.Mobile.DailyLogModule.Sync.Interfaces
{
    /// <summary>
    /// The sync processors of a daily log's children, resolved by interface. Entries the user
    /// edits also push, pull one record at a time and repair entries saved before their log had
    /// a server id; captured weather and its summary only pull.
    /// </summary>
    public interface IDailyLogWorkSyncProcessor : ISyncProcessor<DailyLogWork>, IPushRecords,
        IPullIndividualRecords<DailyLogWork, DailyLogWork>, IResolveOrphanedChildItems { }

    public interface IDailyLogActivitySyncProcessor : ISyncProcessor<DailyLogActivity>, IPushRecords,
        IPullIndividualRecords<DailyLogActivity, DailyLogActivity>, IResolveOrphanedChildItems { }

    public interface IDailyLogEquipmentSyncProcessor : ISyncProcessor<DailyLogEquipment>, IPushRecords,
        IPullIndividualRecords<DailyLogEquipment, DailyLogEquipment>, IResolveOrphanedChildItems { }

    public interface IDailyLogNoteSyncProcessor : ISyncProcessor<DailyLogNote>, IPushRecords,
        IPullIndividualRecords<DailyLogNote, DailyLogNote>, IResolveOrphanedChildItems { }

    public interface IDailyLogCallsSyncProcessor : ISyncProcessor<DailyLogCallLog>, IPushRecords,
        IPullIndividualRecords<DailyLogCallLog, DailyLogCallLog>, IResolveOrphanedChildItems { }

    public interface IDailyLogWeatherSyncProcessor : ISyncProcessor<DailyLogWeather>, IPushRecords,
        IPullIndividualRecords<DailyLogWeather, DailyLogWeather>, IResolveOrphanedChildItems { }

    public interface IDailyLogCapturedWeatherSyncProcessor : ISyncProcessor<DailyLogCapturedWeather> { }

    public interface IDailyLogCapturedWeatherSummarySyncProcessor : ISyncProcessor<DailyLogCapturedWeatherSummary> { }
}
