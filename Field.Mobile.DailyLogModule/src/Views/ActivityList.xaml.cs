/*
 * Builds the activity list page from its compiled XAML, then hides the navigation bar, and on
 * desktop devices also hides the back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.DailyLogModule.ViewModels;

namespace Field.Mobile.DailyLogModule.Views
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ActivityList : ContentPage
  {
    /// <summary>
    /// Evaluates to null whenever the BindingContext is unset or is not an ActivityListViewModel.
    /// </summary>
    private ActivityListViewModel ViewModel => BindingContext as ActivityListViewModel;

    public ActivityList()
    {
      InitializeComponent();
      SetupListViews();

      NavigationPage.SetHasNavigationBar(this, false);

      if (Device.Idiom == TargetIdiom.Desktop)
      {
        NavigationPage.SetHasBackButton(this, false);
      }
    }
  }
}
