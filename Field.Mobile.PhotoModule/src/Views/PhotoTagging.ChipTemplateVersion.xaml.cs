/*
 * Builds the photo tagging page: it hides the shell tab bar, tints the list and titles the page
 * with a tag count toward ten when the list's binding context is set, and renders each item as a
 * closable chip. Tapping a chip's close icon runs the item's bound RemoveTagCommand and also calls
 * the handler below, which removes the matching tag from the view model's TagsSoFar list.
 */
using System;
using System.Collections.Generic;
using Field.Mobile.Common;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.ViewModels.Projects;
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.PhotoModule.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;

namespace Field.Mobile.PhotoModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoTagging : TelemetryMenuContainerPage
    {        
        public PhotoTagging()
        {
            InitializeComponent();

            Shell.SetTabBarIsVisible(this, false);

            // The title is computed only in this handler, so it shows the count at the moment the
            // context is assigned.
            PhotosListView.BindingContextChanged += (sender, e) => {
                PhotosListView.BackgroundColor = Teams_Style.LightAccentColor.ToColor();
                var instruction = "";
                // With 3 tags the title reads "Tags 4 of 10: Tap to add location tags.
                // (Optional)"; at 10 or more the prefix is dropped.
                if (((PhotoTaggingViewModel)PhotosListView.BindingContext).TagsSoFar.Count < 10) {
                    instruction += $"Tags {((PhotoTaggingViewModel)PhotosListView.BindingContext).TagsSoFar.Count + 1} of ";
                }
                instruction += "10: Tap to add location tags. (Optional)";
                NavigationBar.SetTitle(instruction);
            };

            PhotosListView.ItemTemplate = new DataTemplate(() => {
                var chip = new MaterialChip {
                                BackgroundColor = (Color)Application.Current.Resources["BritetecGray"]};
                    // A large shrink factor lets chips give up width first when the flex row
                    // overflows.
                    chip.SetValue(FlexLayout.ShrinkProperty, 100f);
                    chip.SetBinding(MaterialChip.TextProperty, new Binding("Name"));
                    chip.SetValue(MaterialChip.FontSizeProperty, 16d);
                    chip.SetValue(Layout.MarginProperty, new Thickness(3));
                    chip.TextColor = (Color)Application.Current.Resources["BritetecWhite"];
                    chip.SetValue(MaterialChip.ActionImageProperty, new ImageSourceConverter().ConvertFromInvariantString("close_circle.png"));
                    chip.ActionImageTapped += MaterialChip_ActionImageTapped;
                    chip.SetBinding(MaterialChip.ActionImageTappedCommandProperty, new Binding("RemoveTagCommand"));
                return chip;
            });

        }

        public void MaterialChip_ActionImageTapped(object sender, EventArgs e)
        {
            // Tags are matched by Id, and Find returns only the first match, so one tag is removed
            // per tap.
            var tag = ((sender as MaterialChip)?.BindingContext as TagedItem)?.Id;
            var photoTagging = PhotosListView.BindingContext as PhotoTaggingViewModel;
            photoTagging?.TagsSoFar?.Remove(photoTagging?.TagsSoFar?.Find(x => x.Id == tag));
        }
    }
}
