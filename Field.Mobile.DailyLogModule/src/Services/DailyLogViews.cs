/*
 * Groups the string names of the daily log module's pages as compile-time constants, so the struct
 * holds no instance state and callers read each value straight from the type.
 */
namespace Field.Mobile.DailyLogModule.Services
{
    // ReSharper disable once InconsistentNaming
    public struct DailyLogViews
    {
        public const string DailyLog = "DailyLog";
        public const string DetailPage = "DetailPage";
        /// <summary>
        /// The member name ends in Page but the string does not; NotesListPage works the same way.
        /// </summary>
        public const string ActivityListPage = "ActivityList";
        public const string CreateEditActivity = "CreateEditActivity";
        public const string WorkList = "WorkList";
        public const string CreateEditWorkLog = "CreateEditWorkLog";
        public const string ReviewPage = "ReviewPage";
        public const string CreateEditEquipmentLog = "CreateEditEquipmentLog";
        public const string EquipmentList = "EquipmentList";
        public const string CopyPreviousSelectionList = "CopyPreviousSelectionList";
        public const string NotesListPage = "NotesList";
        public const string CreateEditNote = "CreateEditNote";
        public const string CallList = "CallList";
        public const string CreateEditCallLog = "CreateEditCallLog";
        public const string WeatherList = "WeatherList";
        public const string CreateEditWeatherObservation = "CreateEditWeatherObservation";
        public const string BotPage = "BotPage";
        public const string CreateDailyLogPage = "CreateDailyLogPage";
        /// <summary>
        /// Const strings are copied into each caller when it is compiled, so a changed value
        /// reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const string DailyLogCarouselPage = "DailyLogCarouselPage";
    }
}
