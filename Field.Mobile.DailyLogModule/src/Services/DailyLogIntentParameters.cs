namespace Field.Mobile.DailyLogModule.Services
{
    // ReSharper disable once InconsistentNaming
    public struct DailyLogIntentParameters
    {
        /// <summary>
        /// Navigation parameter keys the daily log pages read; each value is the key its page's view
        /// model looks up, so changing one breaks that page.
        /// </summary>
        public const string ACTIVITY_TYPE = "ActivityType";
        public const string ACTIVITYLOG_CLIENTID_PARAM = "ActivityLogClientId";
        public const string WORKLOG_CLIENTID_PARAM = "WorkLogClientId";
        public const string EQUIPMENTLOG_CLIENTID_PARAM = "EquipmentLogClientId";
        public const string EQUIPMENTLOG_CHANGED_PARAM = "EquipmentLogChanged";
        public const string CALLLOG_CLIENTID_PARAM = "CallLogClientId";
        public const string CALLLOGS_CHANGED_PARAM = "CallLogsChanged";
        public const string NOTE_TYPE = "NoteType";
        public const string NOTE_CLIENTID = "NoteClientId";
        public const string WEATHER_CLIENTID_PARAM = "WeatherClientId";
    }
}
