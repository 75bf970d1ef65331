/*
 * Holds string keys for daily log navigation. ClientId keys identify individual work, activity,
 * equipment, call, note and weather entries, and Changed keys flag that a group of entries was
 * modified. Each value equals its member name through nameof.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct DailyLogNavParams
    {
        public const string DailyLogCreated = nameof(DailyLogCreated);
        
        /// <summary>
        /// Each ClientId key here has a Changed counterpart below, for example WorkLogClientId and
        /// WorkLogsChanged.
        /// </summary>
        public const string WorkLogClientId = nameof(WorkLogClientId);

        public const string WorkLogsChanged = nameof(WorkLogsChanged);

        public const string WeatherChanged = nameof(WeatherChanged);

        public const string ActivityType = nameof(ActivityType);

        public const string ActivityChanged = nameof(ActivityChanged);

        public const string ActivityLogClientId = nameof(ActivityLogClientId);

        public const string EquipmentLogClientId = nameof(EquipmentLogClientId);

        public const string EquipmentLogChanged = nameof(EquipmentLogChanged);

        /// <summary>
        /// The Selected keys carry the id of a contact, an organization or a piece of equipment
        /// chosen on another page.
        /// </summary>
        public const string SelectedContactGusId = nameof(SelectedContactGusId);

        public const string SelectedOrganizationId = nameof(SelectedOrganizationId);

        public const string SelectedEquipmentId = nameof(SelectedEquipmentId);

        public const string SelectedLogToCopy = nameof(SelectedLogToCopy);

        public const string IsFirstCreate = nameof(IsFirstCreate);

        public const string NotesChanged = nameof(NotesChanged);

        public const string NoteType = nameof(NoteType);

        public const string NoteClientId = nameof(NoteClientId);

        public const string CallLogClientId = nameof(CallLogClientId);

        public const string CallLogsChanged = nameof(CallLogsChanged);

        public const string WeatherClientId = nameof(WeatherClientId);

        public const string RefreshDetails = nameof(RefreshDetails);
    }
}
