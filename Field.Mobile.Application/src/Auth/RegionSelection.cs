/*
 * Xamarin.Forms page whose constructor only builds the layout declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Field.Mobile.Application.Auth
{
  public partial class RegionSelection : global::Xamarin.Forms.ContentPage
  {
    public RegionSelection()
      : base()
    {
      // Named XAML elements stay unset until this call runs.
      this.InitializeComponent();
    }
  }
}
