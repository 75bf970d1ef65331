/*
 * Builds an attachment row in code and points every binding inside the row at the ViewModel
 * property rather than at the cell's inherited binding context. A list template can therefore bind
 * ViewModel and DeleteCommand from its own context. The icon, the two texts, the remove button's
 * visibility and the row's tap command all read from the attachment view model. Setting ViewModel
 * is what connects them, through OnViewModelChanged.
 */
using System.Windows.Input;
using DralaRix.Forms.Converters;
using DralaRix.Forms.Style;
using DralaRix.Forms.ViewModels.Interfaces;
using Xamarin.Forms;

namespace DralaRix.Forms.Views.CommonControls
{
    /// <summary>
    /// One attachment row of an attachment list: its type icon, name and uploader. Tapping the row
    /// runs the attachment's own command; the remove button hands the row's view model to
    /// DeleteCommand.
    /// </summary>
    public class AttachmentCell : ContentView
    {
        /// <summary>
        /// Each change of ViewModel becomes the row's BindingContext, so the bindings made in the
        /// constructor switch to the new attachment at once.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel), typeof(IAttachmentCellViewModel), typeof(AttachmentCell), null, propertyChanged: OnViewModelChanged);
        public static readonly BindableProperty DeleteCommandProperty = BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(AttachmentCell), null);

        public IAttachmentCellViewModel ViewModel
        {
            get => (IAttachmentCellViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        public ICommand DeleteCommand
        {
            get => (ICommand)GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        private readonly StackLayout _row;

        public AttachmentCell()
        {
            var icon = new TintedSvgImage { TintColor = Colors.BritetecGravel, HeightRequest = 30, WidthRequest = 30 };
            // The converter turns the AttachmentType value into the icon file that the tinted
            // image loads.
            icon.SetBinding(TintedSvgImage.SourceProperty, new Binding(nameof(IAttachmentCellViewModel.AttachmentType), converter: new AttachmentTypeToIconFileConverter()));
            var name = new Label { TextColor = Colors.BritetecBlack, LineBreakMode = LineBreakMode.TailTruncation };
            name.SetBinding(Label.TextProperty, nameof(IAttachmentCellViewModel.AttachmentName));
            var uploadedBy = new Label { TextColor = Colors.BritetecGravel, FontSize = 12 };
            uploadedBy.SetBinding(Label.TextProperty, nameof(IAttachmentCellViewModel.UploadedByName));
            var removeButton = new Button { Text = "✕", BackgroundColor = Color.Transparent, TextColor = Colors.BritetecGray, HorizontalOptions = LayoutOptions.End };
            // The remove button shows only while the view model's CanRemove is true.
            removeButton.SetBinding(IsVisibleProperty, nameof(IAttachmentCellViewModel.CanRemove));
            // ViewModel is read at click time, so the command gets the attachment shown now; with
            // no DeleteCommand set, the click does nothing.
            removeButton.Clicked += (sender, e) => DeleteCommand?.Execute(ViewModel);
            _row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { icon, new StackLayout { Spacing = 0, HorizontalOptions = LayoutOptions.FillAndExpand, Children = { name, uploadedBy } }, removeButton }
            };
            var tap = new TapGestureRecognizer();
            // The recognizer sits on the row, so it takes the row's binding context and runs
            // AttachmentSelectedCommand of the same view model.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(IAttachmentCellViewModel.AttachmentSelectedCommand));
            _row.GestureRecognizers.Add(tap);
            Content = _row;
        }

        private static void OnViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((AttachmentCell)bindable)._row.BindingContext = newValue;
        }
    }
}
