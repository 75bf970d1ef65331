/*
 * Builds this view from its compiled XAML, then sets the attached navigation-bar property on
 * itself to false.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.FormModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormDetailView : ContentView
    {
        public FormDetailView()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
