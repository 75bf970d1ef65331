using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DailyLogModule.Services;
using Field.Mobile.DailyLogModule.ViewModels;
using Field.DTOs;
using Field.Mobile.DailyLogModule.Models;

namespace Field.Mobile.DailyLogModule.Views
{
	public partial class CopyPreviousSelectionList : ContentPage
	{
	}
}
