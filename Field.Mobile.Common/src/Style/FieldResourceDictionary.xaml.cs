/*
 * Code-behind of a XAML resource dictionary compiled at build time; the constructor loads its
 * resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Style
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldResourceDictionary : ResourceDictionary
    {
        public FieldResourceDictionary()
        {
            InitializeComponent();
        }
    }
}
