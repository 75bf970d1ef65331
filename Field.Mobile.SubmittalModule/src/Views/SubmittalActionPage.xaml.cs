/*
 * Code-behind for a page that loads its XAML controls and then keeps the nullable date picker from
 * offering dates earlier than now.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DralaRix.Common;
using XF.Material.Forms.UI.Dialogs;
using Field.Mobile.Common.Helpers;
using Field.Mobile.SubmittalModule.ViewModels;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.SubmittalModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SubmittalActionPage : ContentPage
	{
        public SubmittalActionPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the picker; the minimum is fixed when
            // the page is built and is not refreshed later.
            NullableDatePicker.MinimumDate = DateTime.Now;
        }
    }
}
