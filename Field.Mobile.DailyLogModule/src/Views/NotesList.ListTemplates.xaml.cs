/*
 * Gives the page's three bindable note lists their item templates, so each list draws its items as
 * NoteDetailCell, and turns on the navigation bar's syncing flag.
 */
using Field.Mobile.DailyLogModule.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NotesList : ContentPage
	{
        private void InitializeLists()
        {
            NavigationBar.IsSyncing = true;
            // Each template property is read once here, and each read builds a fresh DataTemplate
            // for that list.
            BindableLayout.SetItemTemplate(NotesConcernsList, NotesConcernsTemplate);
            BindableLayout.SetItemTemplate(SafetyList, SafetyTemplate);
            BindableLayout.SetItemTemplate(QualityList, QualityTemplate);
        }

        private DataTemplate NotesConcernsTemplate => new DataTemplate(() => new NoteDetailCell());

        private DataTemplate SafetyTemplate => new DataTemplate(() => new NoteDetailCell());

        /// <summary>
        /// All three lists use the same cell type.
        /// </summary>
        private DataTemplate QualityTemplate => new DataTemplate(() => new NoteDetailCell());
	}
}
