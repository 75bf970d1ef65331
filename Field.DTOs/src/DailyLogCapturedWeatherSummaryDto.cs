/*
 * Summarises a day's weather for a daily log: minimum, maximum and average values for temperature,
 * wind, humidity and cloud cover, plus precipitation, a condition code and a description. Metric
 * and imperial values sit side by side with a UseImperialUnits flag. The Station chain, from
 * WeatherCaptureStationDto to WeatherCaptureLocationDto, carries only a text description of the
 * location.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Field.DTOs.Enums;

namespace Field.DTOs
{
    public class DailyLogCapturedWeatherSummaryDto
    {
        [MaxLength(255)]
        public string WeatherSummaryId { get; set; }
        public long DailyLogId { get; set; }
        public bool UseImperialUnits { get; set; }
        public DateTimeOffset DateTime { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        public WeatherConditionCode ConditionCode { get; set; }
        public double? MinTemperatureC { get; set; }
        /// <summary>
        /// The Fahrenheit minimum and maximum are whole-number longs, while the Celsius values and
        /// the Fahrenheit average are doubles, so a minimum of 71.6 F fits only as 71 or 72 here.
        /// </summary>
        public long? MinTemperatureF { get; set; }
        public double? MaxTemperatureC { get; set; }
        public long? MaxTemperatureF { get; set; }
        public double? AvgTemperatureC { get; set; }
        public double? AvgTemperatureF { get; set; }
        public double? PrecipitationMM { get; set; }
        public double? PrecipitationIN { get; set; }
        public double? MinWindSpeedKPH { get; set; }
        public double? MinWindSpeedMPH { get; set; }
        public double? MaxWindSpeedKPH { get; set; }
        public double? MaxWindSpeedMPH { get; set; }
        public double? AvgWindSpeedKPH { get; set; }
        public double? AvgWindSpeedMPH { get; set; }
        /// <summary>
        /// The humidity and cloud cover summaries are whole-number longs, while the single
        /// observation holds these values as doubles.
        /// </summary>
        public long? MinHumidity { get; set; }
        public long? MaxHumidity { get; set; }
        public long? AvgHumidity { get; set; }
        public long? MinCloudCoverage { get; set; }
        public long? MaxCloudCoverage { get; set; }
        public long? AvgCloudCoverage { get; set; }
        public WeatherCaptureStationDto Station { get; set; } 
    }

    //Describes a weather station
    //Maps to backend WeatherStation model
    //Use the Location to identify human-readable location details
    public class WeatherCaptureStationDto
    {
        /// <summary>
        /// Nullable reference; any reader going through Station to Location to Description must
        /// check each step.
        /// </summary>
        public WeatherCaptureLocationDto Location { get; set; }
    }

    public class WeatherCaptureLocationDto
    {
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
    }
}
