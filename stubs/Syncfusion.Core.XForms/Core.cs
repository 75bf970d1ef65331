// Stands in for the Syncfusion.Core.XForms package, which is not served here: a small working
// replacement written from this app's callers (the input layout and the theme dictionaries).
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    /// <summary>
    /// Frames one input view, set through InputView.
    /// </summary>
    [ContentProperty(nameof(InputView))]
    public class SfTextInputLayout : ContentView
    {
        public static readonly BindableProperty InputViewProperty = BindableProperty.Create(nameof(InputView), typeof(View), typeof(SfTextInputLayout),
            propertyChanged: (bindable, oldValue, newValue) => ((SfTextInputLayout)bindable).Content = (View)newValue);

        public View InputView { get => (View)GetValue(InputViewProperty); set => SetValue(InputViewProperty, value); }
    }
}

namespace Syncfusion.XForms.Themes
{
    /// <summary>
    /// The dictionary that the theme and control style dictionaries are merged into.
    /// </summary>
    public class SyncfusionThemeDictionary : ResourceDictionary
    {
    }

    /// <summary>
    /// Holds no keys: the stand-in controls draw with the colours their callers set.
    /// </summary>
    public class DarkTheme : ResourceDictionary
    {
    }

    /// <summary>
    /// A list of chart colours declared as a resource.
    /// </summary>
    public class SfChartColors : List<Color>
    {
    }
}
