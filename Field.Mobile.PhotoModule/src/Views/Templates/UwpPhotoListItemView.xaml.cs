/*
 * When a cached image in this XAML-compiled view loads successfully, its handler hides the sibling
 * whose StyleId is "NameLabel" in the image's parent StackLayout.
 */
using System.Linq;
using Field.Mobile.Common.Extensions;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views.Templates
{
  [XamlCompilation( XamlCompilationOptions.Compile )]
  public partial class UwpPhotoListItemView : ContentView
  {
    public UwpPhotoListItemView()
    {
      InitializeComponent();
    }

    private void CachedImage_Success( object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e )
    {
      var image = ( CachedImage ) sender;

      if ( image != null )
      {
        var layout = ( StackLayout ) image.Parent;

        // A null Children collection counts as empty through ?? true, so the label is left
        // untouched.
        if ( layout != null && !( layout.Children?.IsNullOrEmpty() ?? true ) )
        {
          var label = layout.Children.FirstOrDefault( x => x.StyleId == "NameLabel" );

          // Only the first child matching "NameLabel" is hidden.
          if ( label != null )
            label.IsVisible = false;
        }
      }
    }
  }
}
