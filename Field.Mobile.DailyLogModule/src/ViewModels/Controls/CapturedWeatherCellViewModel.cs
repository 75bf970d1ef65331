/*
 * Holds one captured weather reading with its capture time and a detail-level flag. The
 * constructor sets all three, and they stay writable afterwards. The PropertyChanged weaver turns
 * each later assignment into a change event for any bound view.
 */
using System;
using System.ComponentModel;
using Field.Models;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using PropertyChanged;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels.Controls
{
	[AddINotifyPropertyChangedInterface]
	public class CapturedWeatherCellViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		#region Properties
		public DailyLogCapturedWeather WeatherCapture { get; set; }
		public TimeSpan CaptureTime { get; set; }
		public bool ShowFullDetails { get; set; }
		#endregion

		#region Constructors
		public CapturedWeatherCellViewModel(DailyLogCapturedWeather weatherCapture,
			TimeSpan captureTime, bool showFullDetails)
		{
			WeatherCapture = weatherCapture;
			CaptureTime = captureTime;
			ShowFullDetails = showFullDetails;
		}
		#endregion
	}
}
