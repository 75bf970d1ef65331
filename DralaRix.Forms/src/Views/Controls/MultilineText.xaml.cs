/*
 * Wraps an editor whose text is two-way bound to the Value bindable property, and shows an error
 * label while that text fails the pattern held in the Regex property. The constructor's binding
 * keeps the editor text and Value in step. The text-changed handler then checks Value against
 * Regex through ValidationHelper.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;

using DralaRix.Forms.Helpers;
using DralaRix.Forms.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultilineText : ContentView
    {
        /// <summary>
        /// TwoWay by default so outer bindings receive edits typed into the editor.
        /// </summary>
        public static BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value),
            typeof(string),
            typeof(MultilineText),
            null,
            defaultBindingMode: BindingMode.TwoWay);

        public static BindableProperty RegexProperty = BindableProperty.Create(
            nameof(Regex),
            typeof(string),
            typeof(MultilineText),
            null,
            defaultBindingMode: BindingMode.OneWay);

        public string Regex
        {
            get { return (string)GetValue(RegexProperty); }
            set
            {
                if (string.Equals(Regex, value, StringComparison.Ordinal))
                    return;
                SetValue(RegexProperty, value);
                OnPropertyChanged(nameof(Regex));
            }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set 
            { 
                // Ordinal comparison skips the store and the change notification when the text is
                // unchanged.
                if (string.Equals(Value, value, StringComparison.Ordinal))
                    return;
                SetValue(ValueProperty, value); 
                OnPropertyChanged(nameof(Value)); 
            }
        }

        public MultilineText ()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates MultilineTextEditor; binding to this
            // view links the editor's Text to Value.
            MultilineTextEditor.SetBinding(Editor.TextProperty, new Binding("Value", source: this));
        }

        public void EditorCompleted(object sender, EventArgs e)
        {
        }

        public void EditorTextChanged(object sender, EventArgs e)
        {
            // The label is shown while validation fails and hidden again once Value passes against
            // Regex.
            ErrorLabel.IsVisible = !ValidationHelper.ValidateRegex(Regex, Value);
        }
    }
}
