/*
 * Models weather for daily logs through three types: one captured observation, a project's capture
 * settings, and the times of day that those settings list. An observation stores paired metric and
 * imperial readings as nullable doubles (Celsius and Fahrenheit, millimetres and inches, km/h and
 * mph) next to a UseImperialUnits flag. The settings hold a list of WeatherCaptureTime records,
 * and each record's CapturedWeatherSettingsId refers to the settings Id. Several JSON renames keep
 * the wire names in observation terms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Field.DTOs.Enums;
using Newtonsoft.Json;

namespace Field.DTOs
{
    public class DailyLogCapturedWeatherDto
    {
        [MaxLength(255)]
        public string WeatherId { get; set; }
        public long DailyLogId { get; set; }
        public bool UseImperialUnits { get; set; }
        public double? CloudCoverage { get; set; }
        public WeatherConditionCode ConditionCode { get; set; }
        /// <summary>
        /// The JSON key is DateTime, not CapturedDateTime.
        /// </summary>
        [JsonProperty("DateTime")]
        public DateTimeOffset CapturedDateTime { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        public double? Humidity { get; set; }
        public double? PrecipitationIN { get; set; }
        public double? PrecipitationMM { get; set; }
        public double? TemperatureC { get; set; }
        public double? TemperatureF { get; set; }
        [MaxLength(255)]
        public string WindDirection { get; set; }
        /// <summary>
        /// The direction is held both as text and as a nullable number of degrees.
        /// </summary>
        public double? WindDirectionDegree { get; set; }
        public double? WindSpeedKPH { get; set; }
        public double? WindSpeedMPH { get; set; }
    }

    public class DailyLogCapturedWeatherSettingsDto
    {
        public long Id { get; set; }
        public bool CaptureWeatherObservation { get; set; }
        public bool UseImperialUnits { get; set; }
        public long? WeatherSubscriptionId { get; set; }
        /// <summary>
        /// A short source type id sits beside three location fields: a station id, a postal code,
        /// and nullable coordinates.
        /// </summary>
        public short WeatherObservationSourceTypeId { get; set; }
        [MaxLength(60)]
        public string WeatherStationId { get; set; }
        [MaxLength(20)]
        public string PostalCode { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public int ProjectId { get; set; }
        public int EnterpriseId { get; set; }
        /// <summary>
        /// The JSON key is WeatherObservationTimes.
        /// </summary>
        [JsonProperty("WeatherObservationTimes")]
        public List<WeatherCaptureTime> WeatherCaptureTimes { get; set; }
    }

    /// <summary>
    /// Holds one time of day, with no date, under the JSON key ObservationTime; for example, 07:30
    /// is a TimeSpan of 7 hours 30 minutes.
    /// </summary>
    public class WeatherCaptureTime
    {
        public long Id { get; set; }
        /// <summary>
        /// Sent as WeatherObservationId, this holds the Id of the
        /// DailyLogCapturedWeatherSettingsDto that lists this time.
        /// </summary>
        [JsonProperty("WeatherObservationId")]
        public long CapturedWeatherSettingsId { get; set; }
        /// <summary>
        /// Hours + Minutes a Project Should Capture. Splitting away days so there's no ambiguity as to what we're saving. 
        /// </summary>
        [JsonProperty("ObservationTime")]
        public TimeSpan CaptureTime { get; set; }
    }
}
