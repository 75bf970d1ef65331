using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingComparison {
        /// <summary>
        /// InitializeComponent must run first, because it builds the XAML-declared view tree.
        /// </summary>
        public DrawingComparison() {
            InitializeComponent ();
        }
    }
}
