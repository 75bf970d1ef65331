/*
 * Code-behind for a XAML cell that loads its compiled layout, then sets two named elements' text
 * to bullet characters.
 */
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls 
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecentRecordCell
    {
        public RecentRecordCell()
        {
            InitializeComponent(); 
            // This must follow InitializeComponent, because the named elements exist only after
            // the XAML has loaded.
            UnicodeDot.Text = "•";
            UnicodeDot2.Text ="•";
        }
    } 
}
