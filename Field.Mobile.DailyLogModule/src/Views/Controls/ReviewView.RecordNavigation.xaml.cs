using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Strings;
using System.Diagnostics.CodeAnalysis;
using Field.Mobile.DailyLogModule.ViewModels;
using Field.Mobile.Common.Extensions;
using Field.Mobile.DailyLogModule.Services;
using Prism.Ioc;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
	/// <summary>
	/// A reusable ContentView that encapsulates DailyLog Review for Supervisor
	/// </summary>
	public partial class ReviewView : ContentView
	{
        /// <summary>
        /// A bindable command to navigate one record backward 
        /// </summary>
        public static readonly BindableProperty PreviousCommandProperty = BindableProperty.Create(
            nameof(PreviousCommand),
            typeof(ICommand),
            typeof(ReviewView),
            null);

        /// <summary>
        /// A bindable command to navigate one record forward
        /// </summary>
        public static readonly BindableProperty NextCommandProperty = BindableProperty.Create(
            nameof(NextCommand),
            typeof(ICommand),
            typeof(ReviewView),
            null);

        public ICommand PreviousCommand
        {
            get => (ICommand)GetValue(PreviousCommandProperty);
            set => SetValue(PreviousCommandProperty, value);
        }

        public ICommand NextCommand
        {
            get => (ICommand)GetValue(NextCommandProperty);
            set => SetValue(NextCommandProperty, value);
        }
    }
}
