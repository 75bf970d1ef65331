/*
 * Model row for the WeatherCaptureTime table that holds one capture time, stored as a TimeSpan and
 * linked by id to a captured weather settings record. Setters notify only on real changes.
 * MapFromDto builds a new model from the DTO of the same name.
 */
using System;
using SQLite;
namespace Field.Models
{
    /// <summary>
    /// This attribute sets the SQLite table name, which matches the TableName constant.
    /// </summary>
    [Table("WeatherCaptureTime")]
    public class WeatherCaptureTime : ModelBase
    {
        public const string TableName = "WeatherCaptureTime";

        private long id;
        private long capturedWeatherSettingsId;
        private TimeSpan captureTime;

        public long Id
        {
            get => this.id;
            set
            {
                if (this.id == value)
                    return;

                this.id = value;
                this.RaisePropertyChanged();
            }
        }

        public long CapturedWeatherSettingsId
        {
            get => this.capturedWeatherSettingsId;
            set
            {
                if (this.capturedWeatherSettingsId == value)
                    return;

                this.capturedWeatherSettingsId = value;
                this.RaisePropertyChanged();
            }
        }

        public TimeSpan CaptureTime
        {
            get => this.captureTime;
            set
            {
                if (TimeSpan.Equals(captureTime, value))
                    return;

                this.captureTime = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Values go through the property setters on a fresh object, so notifications fire only for
        /// non-default fields. A null dto throws NullReferenceException.
        /// </summary>
        public static WeatherCaptureTime MapFromDto(Field.DTOs.WeatherCaptureTime dto)
        {
            return new WeatherCaptureTime()
            {
                Id = dto.Id,
                CapturedWeatherSettingsId = dto.CapturedWeatherSettingsId,
                CaptureTime = dto.CaptureTime
            };
        }
    }
}
