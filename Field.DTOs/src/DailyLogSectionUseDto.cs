/*
 * Records which daily log sections and sub-entries are switched on for one project setting and
 * daily log configuration type. Every flag is a plain bool, so a flag left unset reads as false.
 */
namespace Field.DTOs
{
    public class DailyLogSectionUseDto
    {
        public long Id { get; set; }
        public long ProjectSettingId { get; set; }
        public int DailyLogConfigurationTypeId { get; set; }
        public bool UseWeatherSection { get; set; }
        public bool UseWorkSection { get; set; }
        /// <summary>
        /// The activity section has one section flag plus three per-kind flags (accident, delivery,
        /// visitor), and the note section follows the same pattern.
        /// </summary>
        public bool UseActivitySection { get; set; }
        public bool UseActivityAccident { get; set; }
        public bool UseActivityDelivery { get; set; }
        public bool UseActivityVisitor { get; set; }
        public bool UseEquipmentSection { get; set; }
        public bool UseNoteSection { get; set; }
        public bool UseNoteGeneral { get; set; }
        public bool UseNoteSafetyObservation { get; set; }
        public bool UseNoteQualityObservation { get; set; }
        public bool UseCallLogSection { get; set; }
    }
}
