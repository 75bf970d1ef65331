/*
 * Presents one weather observation as a cell. The constructor snapshots its attachment count and
 * pending state, and it keeps the project item identifier and navigation service for later.
 * Running OpenDetailsCommand calls GoToDetail, which hands that identifier and the observation's
 * ClientId to the navigation service to open the create/edit weather observation page.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using PropertyChanged;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels.Controls
{
	[AddINotifyPropertyChangedInterface]
	public class WeatherCellViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		#region Private variables
		private DailyLogWeather _weatherObservation;
		private IDailyLogNavigationService _dailyLogNavigationService;
		private ProjectItemIdentifier _dailyLogIdentifier;
		private ICommand _openDetailsCommand;
		#endregion

		#region Properties
		public DailyLogWeather WeatherObservation
		{
			get { return _weatherObservation; }
			private set { _weatherObservation = value; }
		}
		public IDailyLogNavigationService TeamNavigationService
		{
			get { return _dailyLogNavigationService; }
			private set { _dailyLogNavigationService = value; }
		}
		public int AttachmentCount { get; set; }
		public ICommand OpenDetailsCommand
		{
			get
			{
				// The command is created on first access and reused afterwards, so every binding
				// gets the same instance.
				return _openDetailsCommand ?? (_openDetailsCommand = new Command(async () => await GoToDetail()));
			}
		}

		public bool IsPending { get; set; }
		#endregion

		#region Constructors
		public WeatherCellViewModel(DailyLogWeather weatherObservation, 
			ProjectItemIdentifier projectItemIdentifier, IDailyLogNavigationService dailyLogNavigationService)
		{
			WeatherObservation = weatherObservation;
			TeamNavigationService = dailyLogNavigationService;
			_dailyLogIdentifier = projectItemIdentifier;
			AttachmentCount = WeatherObservation.Attachments.Count();
			// A non-empty LastUpdatedBy clears the pending mark even while IsPendingSend is true.
			IsPending = weatherObservation.IsPendingSend && String.IsNullOrEmpty(weatherObservation.LastUpdatedBy);
		}
		#endregion

		#region Methods
		private async Task GoToDetail()
		{
			// With no observation held, the command completes without navigating.
			if (WeatherObservation != null)
			{
				await TeamNavigationService.PushDailyLogCreateEditWeatherObservationPage(_dailyLogIdentifier,
					WeatherObservation.ClientId);
			}
		}
		#endregion
	}
}
