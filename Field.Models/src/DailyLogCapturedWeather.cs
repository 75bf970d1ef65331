/*
 * Turns a daily log's server weather reading into a local row: MapFromDto copies each dto field
 * across unchanged, taking Id from the dto's WeatherId. Both the metric and the imperial readings
 * are kept as sent, and nothing here converts one into the other or checks that they agree.
 */
using System;
using Field.DTOs;
using Field.DTOs.Enums;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// One weather observation the server captured for a daily log, in both unit systems;
	/// UseImperialUnits says which one to show. Id is the server's weather id.
	/// </summary>
	[Table(TableName)]
	public class DailyLogCapturedWeather : ModelBase
	{
		public const string TableName = "DailyLogCapturedWeather";

		public string Id { get; set; }
		/// <summary>
		/// The only link to the log is its server id; unlike the activity and call-log rows, there
		/// is no DailyLogClientId column.
		/// </summary>
		public long DailyLogId { get; set; }
		public bool UseImperialUnits { get; set; }
		/// <summary>
		/// The readings are nullable, so a missing value can be told apart from a real zero.
		/// </summary>
		public double? CloudCoverage { get; set; }
		public WeatherConditionCode ConditionCode { get; set; }
		public DateTimeOffset CapturedDateTime { get; set; }
		public string Description { get; set; }
		public double? Humidity { get; set; }
		public double? PrecipitationIN { get; set; }
		public double? PrecipitationMM { get; set; }
		public double? TemperatureC { get; set; }
		public double? TemperatureF { get; set; }
		public string WindDirection { get; set; }
		public double? WindDirectionDegree { get; set; }
		public double? WindSpeedKPH { get; set; }
		public double? WindSpeedMPH { get; set; }

		/// <summary>
		/// Unlike the mappers of the offline models, this sets no client id.
		/// </summary>
		public static DailyLogCapturedWeather MapFromDto(DailyLogCapturedWeatherDto dto)
		{
			return new DailyLogCapturedWeather
			{
				Id = dto.WeatherId,
				DailyLogId = dto.DailyLogId,
				UseImperialUnits = dto.UseImperialUnits,
				CloudCoverage = dto.CloudCoverage,
				ConditionCode = dto.ConditionCode,
				CapturedDateTime = dto.CapturedDateTime,
				Description = dto.Description,
				Humidity = dto.Humidity,
				PrecipitationIN = dto.PrecipitationIN,
				PrecipitationMM = dto.PrecipitationMM,
				TemperatureC = dto.TemperatureC,
				TemperatureF = dto.TemperatureF,
				WindDirection = dto.WindDirection,
				WindDirectionDegree = dto.WindDirectionDegree,
				WindSpeedKPH = dto.WindSpeedKPH,
				WindSpeedMPH = dto.WindSpeedMPH
			};
		}
	}
}
