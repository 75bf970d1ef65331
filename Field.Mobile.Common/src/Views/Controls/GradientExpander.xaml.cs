/*
 * Shows a given view in a grid that can be cut down to a short preview, with a gradient overlay
 * and a more/less label that switches between the preview and the full content. Three bindable
 * properties drive it: DisplayContent fills the grid, MinimizedHeight sets the preview height, and
 * ShowMoreLess picks the starting state. CurrentContentHeight is the shared state: -1 means
 * expanded, and any other value is the clipped preview height. UpdateUiState sets the height, the
 * gradient and the label text together.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    using Field.Strings;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GradientExpander : ContentView
    {
        /// <summary>
        /// Height of the visible preview, not counting the more/less label; defaults to 20.
        /// </summary>
        public static readonly BindableProperty MinimizedHeightProperty = BindableProperty.Create(
            propertyName: "MinimizedHeight",
            returnType: typeof(double),
            declaringType: typeof(GradientExpander),
            defaultValue: 20d,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnMinimzedHeightChanged);

        public double MinimizedHeight
        {
            get => (double)GetValue(MinimizedHeightProperty);
            set
            {
                if (MinimizedHeight == value)
                    return;

                SetValue(MinimizedHeightProperty, value);
                OnPropertyChanged("MinimizedHeight");

            }
        }

        public static readonly BindableProperty DisplayContentProperty =
            BindableProperty.Create(
                propertyName: "DisplayContent",
                returnType: typeof(View),
                declaringType: typeof(GradientExpander),
                defaultValue: null,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnDisplayContentChanged);

        public View DisplayContent
        {
            get => (View)GetValue(DisplayContentProperty);
            set
            {
                if (Equals(DisplayContent, value))
                    return;

                SetValue(DisplayContentProperty, value);
                OnPropertyChanged("DisplayContent");

            }
        }

        public static readonly BindableProperty ShowMoreLessProperty =
            BindableProperty.Create(
                propertyName: "ShowMoreLess",
                returnType: typeof(bool),
                declaringType: typeof(GradientExpander),
                defaultValue: true,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnShowMoreLessChanged);

        public bool ShowMoreLess
        {
            get => (bool)GetValue(ShowMoreLessProperty);
            set
            {
                if (ShowMoreLess == value)
                    return;

                SetValue(ShowMoreLessProperty, value);
                OnPropertyChanged("ShowMoreLess");

            }
        }

        /// <summary>
        /// Reads and writes ContentGrid.HeightRequest directly, so -1 (the Xamarin.Forms "no
        /// request" value) lets the grid size to its content.
        /// </summary>
        public double CurrentContentHeight
        {
            get => ContentGrid.HeightRequest;
            set
            {
                if (CurrentContentHeight == value)
                    return;

                ContentGrid.HeightRequest = value;
                OnPropertyChanged("CurrentContentHeight");

            }
        }

        public GradientExpander()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the grid first so that only the new content is present; this handler does not
        /// call UpdateUiState, so the more/less visibility is not recomputed here.
        /// </summary>
        private static void OnDisplayContentChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var be = (GradientExpander) bindable;
            be.ContentGrid.Children.Clear();
            // Insert the display content as the first child
            be.ContentGrid.Children.Insert(0, be.DisplayContent);
        }

        /// <summary>
        /// Example: with MinimizedHeight 40 and a label 24 high, a collapsed grid becomes 64 high;
        /// an expanded one stays at -1.
        /// </summary>
        private static void OnMinimzedHeightChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var be = (GradientExpander)bindable;
            // Only a collapsed expander takes the new preview height at once.
            if (be.CurrentContentHeight != -1)
                be.CurrentContentHeight = be.MinimizedHeight + be.MoreLessLabel.Height;
        }

        private void OnMoreLessTapped(object sender, System.EventArgs e)
        {
            // Expanded (-1) collapses, collapsed expands.
            UpdateUiState(CurrentContentHeight == -1);
        }

        /// <summary>
        /// True tries to collapse; false always expands, because UpdateUiState takes the else
        /// branch.
        /// </summary>
        private static void OnShowMoreLessChanged(BindableObject bindable, object oldvalue, object newValue)
        {
            var be = (GradientExpander)bindable;
            be.UpdateUiState(be.ShowMoreLess);
        }

        /// <summary>
        /// A request to minimize only takes effect when the more/less grid ends up visible;
        /// otherwise the content is shown in full.
        /// </summary>
        private void UpdateUiState(bool minimize)
        {
            
            // Only show the more/less on phones; desktop and tablet always fully expand
            MoreLessGrid.IsVisible = Device.Idiom != TargetIdiom.Desktop && Device.Idiom != TargetIdiom.Tablet && ShowMoreLess
                                 && (CurrentContentHeight != -1 || (DisplayContent != null && DisplayContent.Height > MinimizedHeight));

            // Example: with MinimizedHeight 20 on a phone, a 30-high content shows the label and
            // collapses, while a 15-high content hides it and stays expanded. Because the grid
            // shown while collapsed counts as visible, a later tap can still expand it.
            if (minimize && MoreLessGrid.IsVisible)
            {
                CurrentContentHeight = MinimizedHeight + MoreLessLabel.Height;
                GradientGrid.IsVisible = true;
                MoreLessLabel.Text = RfiLocalization.More_AllCaps;
            }
            else
            {
                // Dropping the height request lets the grid take its content's full height, and
                // the gradient is hidden because nothing is clipped.
                CurrentContentHeight = -1;
                GradientGrid.IsVisible = false;
                MoreLessLabel.Text = RfiLocalization.Less_AllCaps;
            }

            // Makes the layout measure again so that the new HeightRequest takes effect.
            InvalidateLayout();
        }
    }
}
