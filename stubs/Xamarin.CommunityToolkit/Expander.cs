// Stands in for Xamarin.CommunityToolkit's Expander, which is not served here: a plain
// Xamarin.Forms layout that shows its Header and, while IsExpanded, its Content; a tap on the
// header expands or collapses it. XAML names it through the toolkit's xmlns.
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander),
            propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).OnHeaderChanged((View)oldValue, (View)newValue));

        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander),
            propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).OnContentChanged((View)oldValue, (View)newValue));

        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).UpdateContentVisibility());

        /// <summary>
        /// Handed out to the binding's source (OneWayToSource), which executes it when the
        /// content's size has changed.
        /// </summary>
        public static readonly BindableProperty ForceUpdateSizeCommandProperty = BindableProperty.Create(nameof(ForceUpdateSizeCommand), typeof(ICommand), typeof(Expander),
            defaultBindingMode: BindingMode.OneWayToSource, defaultValueCreator: bindable => new Command(((Expander)bindable).ForceUpdateSize));

        readonly TapGestureRecognizer headerTap;

        public Expander()
        {
            Spacing = 0;
            // The header tap only toggles IsExpanded, unlike the toolkit's Expander, which also
            // raises Tapped and runs its Command.
            headerTap = new TapGestureRecognizer { Command = new Command(() => IsExpanded = !IsExpanded) };
        }

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public ICommand ForceUpdateSizeCommand
        {
            get => (ICommand)GetValue(ForceUpdateSizeCommandProperty);
            set => SetValue(ForceUpdateSizeCommandProperty, value);
        }

        /// <summary>
        /// Measures and lays out the header and content again.
        /// </summary>
        public void ForceUpdateSize()
        {
            InvalidateLayout();
        }

        void OnHeaderChanged(View oldHeader, View newHeader)
        {
            if (oldHeader != null)
            {
                oldHeader.GestureRecognizers.Remove(headerTap);
                Children.Remove(oldHeader);
            }
            if (newHeader != null)
            {
                newHeader.GestureRecognizers.Add(headerTap);
                // The header always goes first, so content opens below it; the toolkit's Direction
                // setting (Up, Left, Right) has no counterpart here.
                Children.Insert(0, newHeader);
            }
        }

        void OnContentChanged(View oldContent, View newContent)
        {
            if (oldContent != null)
            {
                Children.Remove(oldContent);
            }
            if (newContent != null)
            {
                Children.Add(newContent);
            }
            UpdateContentVisibility();
        }

        void UpdateContentVisibility()
        {
            if (Content != null)
            {
                // Visibility flips at once, whereas the toolkit's Expander animates the content
                // open and shut.
                Content.IsVisible = IsExpanded;
            }
        }
    }
}
