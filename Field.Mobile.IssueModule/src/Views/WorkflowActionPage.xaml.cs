using System;
using Field.Mobile.Common.Views.Effects;
using Field.Mobile.IssueModule.ViewModels;
using Xamarin.Forms;

namespace Field.Mobile.IssueModule.Views
{
    public partial class WorkflowActionPage
    {
        //extra space left around the comment entry when the keyboard is shown
        const double ResponsePadding = 10;

        public WorkflowActionPage()
        {
            InitializeComponent();
            // Do not show a navigation bar on iOS so we can have full control over the UI
            NavigationPage.SetHasNavigationBar(this, false);
        }

        //the height of all the other items on the display that we want to stay on the page even when the keyboard is shown.
        private double OtherItemsHeight => NavigationBar.Height + ToContactSelection.Height + CommentLabel.Height + ParticipantSelection.Height;

        /// <summary>
        /// The comment entry is sized to fill whatever space remains above the keyboard, e.g. page
        /// 800, other items 300, padding 10, keyboard 350 gives a height of 140.
        /// </summary>
        private void OnKeyboardShow(object sender, KeyboardShowActionEventArgs args)
        {
            CommentText.VerticalOptions = LayoutOptions.Start;

            // height of comment entry is total height minus other items and the keyboard height, minus some padding
            var height = (Height - (OtherItemsHeight + ResponsePadding + args.Height));

            //should we hide the other items because there's no room on the page for them
            if (height < 1)
            {
                // With no room left, the other items are hidden and only the navigation bar stays,
                // so the entry gets the space they used.
                ToContactSelection.IsVisible = false;
                CommentLabel.IsVisible = false;
                ParticipantSelection.IsVisible = false;
                height = (Height - (NavigationBar.Height + ResponsePadding + args.Height));
            }
            //set the height of the comment entry
            CommentText.HeightRequest = height;
        }

        void OnKeyboardHide(object sender)
        {
            CommentText.VerticalOptions = LayoutOptions.FillAndExpand;
            // A height request of -1 drops the explicit height, letting FillAndExpand size the
            // entry again.
            CommentText.HeightRequest = -1;
            ToContactSelection.IsVisible = true;
            CommentLabel.IsVisible = true;
            ParticipantSelection.IsVisible = true;
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            var vm = BindingContext as WorkflowActionPageViewModel;
            vm?.OpenDatePickerCommand.Execute(null);
            // Focus is queued on the main thread so it runs after the command has executed, which
            // opens the picker.
            Device.BeginInvokeOnMainThread(() => { NullableDatePicker.Focus(); });
        }
    }
}
