/*
 * Code-behind for a view whose content is defined entirely in its XAML markup, which is compiled
 * at build time.
 */
using System.Net.Http;
using Field.DTOs;
using Field.Mobile.Common;
using Field.Models;
using Field.Strings;
using FFImageLoading.Forms;
using Syncfusion.SfListView.XForms;
using DralaRix.Common;
using DralaRix.Storage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RelatedSubmittalPreview : ContentView
    {
        public RelatedSubmittalPreview()
        {
            // Builds the child elements declared in the XAML; without this call the view would
            // render empty.
            InitializeComponent();
        }
    }
}
