/*
 * A page whose click handler calls SlideUp on the slideup control; the constructor's
 * InitializeComponent call must run first so slideup is set before any click.
 */
using Field.Mobile.Common.Views.Controls.Popups;
using Syncfusion.SfChart.XForms;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SlideupTest : ContentPage {
        public SlideupTest () {
            InitializeComponent ();
        }

        private void Button_Clicked(object sender, EventArgs e) {
            slideup.SlideUp();
        }
    }
}
