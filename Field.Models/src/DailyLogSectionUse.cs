/*
 * Records which daily log sections and sub-entries are switched on for one settings record and
 * configuration type, as a row mapped to a SQLite table. ProjectSettingId is an Int64 like
 * DailyLogProjectSettings.Id. Every property follows the same pattern: a private field starting at
 * its language default, a getter, and a setter that calls OnPropertyChanged with its PropertyNames
 * entry only when the value changes. MapFromDto copies each DTO field through those setters into a
 * new instance.
 */
using System;

using SQLite;

namespace Field.Models
{
    /// <summary>
    /// The attribute takes its name from the TableName constant below, so the mapping and the
    /// constant cannot drift apart.
    /// </summary>
    [Table( TableName )]
    public class DailyLogSectionUse : ModelBase
    {
        public const string TableName = "DailyLogSectionUse";

        private long _id = default(long);
        public long Id
        {
            get { return this._id; }
            set { if (this._id != value) { this._id = value; OnPropertyChanged(PropertyNames.Id); } }
        }

        /// <summary>
        /// Holds 0 from default(Int64) until it is assigned, either directly or by MapFromDto.
        /// </summary>
        private Int64 _projectSettingId = default( Int64 );
        public Int64 ProjectSettingId
        {
            get { return this._projectSettingId; }
            set { if (this._projectSettingId != value) { this._projectSettingId = value; OnPropertyChanged(PropertyNames.ProjectSettingId); } }
        }

        /// <summary>
        /// MapFromDto copies this configuration type key unchanged, with no range check, so any
        /// value the DTO carries is stored.
        /// </summary>
        private Int32 _dailyLogConfigurationTypeId = default( Int32 );
        public Int32 DailyLogConfigurationTypeId
        {
            get { return this._dailyLogConfigurationTypeId; }
            set { if (this._dailyLogConfigurationTypeId != value) { this._dailyLogConfigurationTypeId = value; OnPropertyChanged(PropertyNames.DailyLogConfigurationTypeId); } }
        }

        /// <summary>
        /// Every section flag starts at false, so a new instance reports every section as off until
        /// one is set.
        /// </summary>
        private Boolean _useWeatherSection = default( Boolean );
        public Boolean UseWeatherSection
        {
            get { return this._useWeatherSection; }
            set { if (this._useWeatherSection != value) { this._useWeatherSection = value; OnPropertyChanged(PropertyNames.UseWeatherSection); } }
        }

        private Boolean _useWorkSection = default( Boolean );
        public Boolean UseWorkSection
        {
            get { return this._useWorkSection; }
            set { if (this._useWorkSection != value) { this._useWorkSection = value; OnPropertyChanged(PropertyNames.UseWorkSection); } }
        }

        /// <summary>
        /// UseActivitySection and the three UseActivity entries below it are independent booleans.
        /// No setter turns an entry off when its section is off, so a row can hold
        /// UseActivitySection false with UseActivityDelivery true.
        /// </summary>
        private Boolean _useActivitySection = default( Boolean );
        public Boolean UseActivitySection
        {
            get { return this._useActivitySection; }
            set { if (this._useActivitySection != value) { this._useActivitySection = value; OnPropertyChanged(PropertyNames.UseActivitySection); } }
        }

        private Boolean _useActivityAccident = default( Boolean );
        public Boolean UseActivityAccident
        {
            get { return this._useActivityAccident; }
            set { if (this._useActivityAccident != value) { this._useActivityAccident = value; OnPropertyChanged(PropertyNames.UseActivityAccident); } }
        }

        private Boolean _useActivityDelivery = default( Boolean );
        public Boolean UseActivityDelivery
        {
            get { return this._useActivityDelivery; }
            set { if (this._useActivityDelivery != value) { this._useActivityDelivery = value; OnPropertyChanged(PropertyNames.UseActivityDelivery); } }
        }

        private Boolean _useActivityVisitor = default( Boolean );
        public Boolean UseActivityVisitor
        {
            get { return this._useActivityVisitor; }
            set { if (this._useActivityVisitor != value) { this._useActivityVisitor = value; OnPropertyChanged(PropertyNames.UseActivityVisitor); } }
        }

        private Boolean _useEquipmentSection = default( Boolean );
        public Boolean UseEquipmentSection
        {
            get { return this._useEquipmentSection; }
            set { if (this._useEquipmentSection != value) { this._useEquipmentSection = value; OnPropertyChanged(PropertyNames.UseEquipmentSection); } }
        }

        /// <summary>
        /// Like the activity flags, UseNoteSection is not linked to UseNoteGeneral,
        /// UseNoteSafetyObservation or UseNoteQualityObservation. Each is set and compared on its
        /// own.
        /// </summary>
        private Boolean _useNoteSection = default( Boolean );
        public Boolean UseNoteSection
        {
            get { return this._useNoteSection; }
            set { if (this._useNoteSection != value) { this._useNoteSection = value; OnPropertyChanged(PropertyNames.UseNoteSection); } }
        }

        private Boolean _useNoteGeneral = default( Boolean );
        public Boolean UseNoteGeneral
        {
            get { return this._useNoteGeneral; }
            set { if (this._useNoteGeneral != value) { this._useNoteGeneral = value; OnPropertyChanged(PropertyNames.UseNoteGeneral); } }
        }

        private Boolean _useNoteSafetyObservation = default( Boolean );
        public Boolean UseNoteSafetyObservation
        {
            get { return this._useNoteSafetyObservation; }
            set { if (this._useNoteSafetyObservation != value) { this._useNoteSafetyObservation = value; OnPropertyChanged(PropertyNames.UseNoteSafetyObservation); } }
        }

        private Boolean _useNoteQualityObservation = default( Boolean );
        public Boolean UseNoteQualityObservation
        {
            get { return this._useNoteQualityObservation; }
            set { if (this._useNoteQualityObservation != value) { this._useNoteQualityObservation = value; OnPropertyChanged(PropertyNames.UseNoteQualityObservation); } }
        }

        /// <summary>
        /// This is the last flag. Like the others it notifies only on a real change, so setting it
        /// to true twice raises one notification.
        /// </summary>
        private Boolean _useCallLogSection = default( Boolean );
        public Boolean UseCallLogSection
        {
            get { return this._useCallLogSection; }
            set { if (this._useCallLogSection != value) { this._useCallLogSection = value; OnPropertyChanged(PropertyNames.UseCallLogSection); } }
        }

        /// <summary>
        /// The object initializer sends each assignment through its setter. For example, a DTO with
        /// Id 7, ProjectSettingId 3, and only UseWeatherSection and UseNoteSection true raises four
        /// notifications, one per non-default value. A null dto throws NullReferenceException on
        /// reading dto.Id.
        /// </summary>
        public static DailyLogSectionUse MapFromDto(DTOs.DailyLogSectionUseDto dto)
        {
            var entity = new DailyLogSectionUse
            {
                Id = dto.Id,
                ProjectSettingId = dto.ProjectSettingId,
                DailyLogConfigurationTypeId = dto.DailyLogConfigurationTypeId,
                UseWeatherSection = dto.UseWeatherSection,
                UseWorkSection = dto.UseWorkSection,
                UseActivitySection = dto.UseActivitySection,
                UseActivityAccident = dto.UseActivityAccident,
                UseActivityDelivery = dto.UseActivityDelivery,
                UseActivityVisitor = dto.UseActivityVisitor,
                UseEquipmentSection = dto.UseEquipmentSection,
                UseNoteSection = dto.UseNoteSection,
                UseNoteGeneral = dto.UseNoteGeneral,
                UseNoteSafetyObservation = dto.UseNoteSafetyObservation,
                UseNoteQualityObservation = dto.UseNoteQualityObservation,
                UseCallLogSection = dto.UseCallLogSection
            };
            // Returns the new instance only; nothing here writes it to the SQLite table.
            return entity;
        }
    }
}
