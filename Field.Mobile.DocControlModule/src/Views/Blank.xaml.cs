/*
 * Xamarin.Forms content view with no logic of its own; its layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DocControlModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Blank : ContentView
    {
        public Blank()
        {
            InitializeComponent();
        }
    }
}
