/*
 * Holds one project's weather-capture setup as a local row, filled from the server dto by
 * MapFromDto, which copies every field across unchanged with no checks.
 */
using Field.DTOs;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// Whether and where the server captures weather for a project's daily logs. The capture
	/// times are stored apart, as WeatherCaptureTime rows.
	/// </summary>
	[Table(TableName)]
	public class DailyLogCapturedWeatherSettings : ModelBase
	{
		/// <summary>
		/// The table name differs from the class name, so any query written by hand must use this
		/// constant.
		/// </summary>
		public const string TableName = "DailyLogWeatherCaptureSettings";

		public long Id { get; set; }
		public bool CaptureWeatherObservation { get; set; }
		public bool UseImperialUnits { get; set; }
		public long? WeatherSubscriptionId { get; set; }
		/// <summary>
		/// Kept as a raw short rather than an enum.
		/// </summary>
		public short WeatherObservationSourceTypeId { get; set; }
		public string WeatherStationId { get; set; }
		public string PostalCode { get; set; }
		/// <summary>
		/// Nullable coordinates let an unset location stay null instead of reading as 0, 0.
		/// </summary>
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public int ProjectId { get; set; }
		public int EnterpriseId { get; set; }

		public static DailyLogCapturedWeatherSettings MapFromDto(DailyLogCapturedWeatherSettingsDto dto)
		{
			return new DailyLogCapturedWeatherSettings
			{
				Id = dto.Id,
				CaptureWeatherObservation = dto.CaptureWeatherObservation,
				UseImperialUnits = dto.UseImperialUnits,
				WeatherSubscriptionId = dto.WeatherSubscriptionId,
				WeatherObservationSourceTypeId = dto.WeatherObservationSourceTypeId,
				WeatherStationId = dto.WeatherStationId,
				PostalCode = dto.PostalCode,
				Latitude = dto.Latitude,
				Longitude = dto.Longitude,
				ProjectId = dto.ProjectId,
				EnterpriseId = dto.EnterpriseId
			};
		}
	}
}
