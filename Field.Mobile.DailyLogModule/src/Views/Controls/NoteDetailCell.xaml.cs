/*
 * Content view whose layout comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoteDetailCell : ContentView
    {
        public NoteDetailCell()
        {
            // Loads the XAML-declared children; this must run before any named element is used.
            InitializeComponent();
        }
    }
}
