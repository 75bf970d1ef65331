/*
 * A Xamarin.Forms list cell whose layout comes from its XAML markup.
 */
namespace Field.Mobile.DocControlModule.Views.Controls {
    public partial class DocCell : global::Xamarin.Forms.ViewCell {
        
        public DocCell() {
            // Builds the child views declared in XAML, so named elements exist afterward.
            this.InitializeComponent();
        }
    }
}
