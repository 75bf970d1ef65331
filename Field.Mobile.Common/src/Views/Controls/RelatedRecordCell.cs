/*
 * Builds a bordered tile whose icon, name, pending mark and remove button all bind to the tile's
 * own properties. A tap anywhere on the tile runs SelectedCommand with no parameter. A tap on the
 * remove image runs DeleteDrawingLinkCommand with the tile's BindingContext. The Selected flag
 * swaps the background color. Neither command is checked with CanExecute before it runs, and a
 * null command makes the tap do nothing.
 */
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// A tile for one related record or attachment: its icon and name, a "did not sync" mark while
    /// it waits to be sent, and a remove button when it may be removed. A tap on the tile runs
    /// SelectedCommand; the remove button runs DeleteDrawingLinkCommand with the tile's record.
    /// </summary>
    public class RelatedRecordCell : Frame
    {
        public static readonly BindableProperty SvgImageProperty = BindableProperty.Create(nameof(SvgImage), typeof(string), typeof(RelatedRecordCell));
        public static readonly BindableProperty DisplayProperty = BindableProperty.Create(nameof(Display), typeof(string), typeof(RelatedRecordCell));
        public static readonly BindableProperty IsPendingSendProperty = BindableProperty.Create(nameof(IsPendingSend), typeof(bool), typeof(RelatedRecordCell), false);
        /// <summary>
        /// Selected true paints BritetecAluminum and false paints BritetecWhite; the handler runs
        /// only when the value changes.
        /// </summary>
        public static readonly BindableProperty SelectedProperty = BindableProperty.Create(nameof(Selected), typeof(bool), typeof(RelatedRecordCell), false, propertyChanged: (b, o, n) => ((RelatedRecordCell)b).BackgroundColor = (bool)n ? DralaRix.Forms.Style.Colors.BritetecAluminum : DralaRix.Forms.Style.Colors.BritetecWhite);
        public static readonly BindableProperty CanDeleteRelatedRecordProperty = BindableProperty.Create(nameof(CanDeleteRelatedRecord), typeof(bool), typeof(RelatedRecordCell), false);
        public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(RelatedRecordCell));
        public static readonly BindableProperty DeleteDrawingLinkCommandProperty = BindableProperty.Create(nameof(DeleteDrawingLinkCommand), typeof(ICommand), typeof(RelatedRecordCell));

        public RelatedRecordCell()
        {
            HasShadow = false;
            Padding = new Thickness(10);
            BorderColor = DralaRix.Forms.Style.Colors.BritetecSteelDark;
            // Matches the unselected color, since the Selected handler does not run for its
            // default of false.
            BackgroundColor = DralaRix.Forms.Style.Colors.BritetecWhite;

            var icon = new TintedSvgImage { HeightRequest = 24, WidthRequest = 24, VerticalOptions = LayoutOptions.Center, TintColor = DralaRix.Forms.Style.Colors.BritetecGravel };
            // These bindings use source: this, so each part follows the tile's properties, not the
            // record in BindingContext.
            icon.SetBinding(TintedSvgImage.SourceProperty, new Binding(nameof(SvgImage), source: this));
            // FillAndExpand gives the name all the space between the icon and the remove image,
            // and TailTruncation cuts a long name with an ellipsis instead of wrapping it.
            var name = new Label { FontSize = 14, LineBreakMode = LineBreakMode.TailTruncation, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = DralaRix.Forms.Style.Colors.BritetecAsphaltDark };
            name.SetBinding(Label.TextProperty, new Binding(nameof(Display), source: this));
            var pending = new DidNotSyncLabel();
            // The did-not-sync mark shows only while IsPendingSend is true; it sits under the icon
            // row, 2 units below it.
            pending.SetBinding(IsVisibleProperty, new Binding(nameof(IsPendingSend), source: this));
            var remove = new TintedSvgImage { HeightRequest = 18, WidthRequest = 18, VerticalOptions = LayoutOptions.Center, TintColor = DralaRix.Forms.Style.Colors.BritetecGravel, Source = SVGResourcePaths.Close };
            // Hidden unless CanDeleteRelatedRecord is true, which defaults to false.
            remove.SetBinding(IsVisibleProperty, new Binding(nameof(CanDeleteRelatedRecord), source: this));
            // Passes BindingContext, so the command receives the tile's record as its parameter.
            remove.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => DeleteDrawingLinkCommand?.Execute(BindingContext)) });

            Content = new StackLayout
            {
                Spacing = 2,
                Children = { new StackLayout { Orientation = StackOrientation.Horizontal, Children = { icon, name, remove } }, pending }
            };
            // The tile-wide tap passes null as the parameter, unlike the remove tap.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedCommand?.Execute(null)) });
        }

        public string SvgImage { get => (string)GetValue(SvgImageProperty); set => SetValue(SvgImageProperty, value); }
        public string Display { get => (string)GetValue(DisplayProperty); set => SetValue(DisplayProperty, value); }
        public bool IsPendingSend { get => (bool)GetValue(IsPendingSendProperty); set => SetValue(IsPendingSendProperty, value); }
        public bool Selected { get => (bool)GetValue(SelectedProperty); set => SetValue(SelectedProperty, value); }
        public bool CanDeleteRelatedRecord { get => (bool)GetValue(CanDeleteRelatedRecordProperty); set => SetValue(CanDeleteRelatedRecordProperty, value); }
        public ICommand SelectedCommand { get => (ICommand)GetValue(SelectedCommandProperty); set => SetValue(SelectedCommandProperty, value); }
        public ICommand DeleteDrawingLinkCommand { get => (ICommand)GetValue(DeleteDrawingLinkCommandProperty); set => SetValue(DeleteDrawingLinkCommandProperty, value); }
    }
}
