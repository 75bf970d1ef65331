using Xamarin.Forms;

namespace DralaRix.Forms.Views.CommonControls
{
    /// <summary>
    /// An entry that, with SelectTextOnFocus set, selects all its text when it gets the focus, so
    /// typing replaces the old value.
    /// </summary>
    public class SelectTextOnFocusEntry : Entry
    {
        public static BindableProperty SelectTextOnFocusProperty = BindableProperty.Create(nameof(SelectTextOnFocus), typeof(bool), typeof(SelectTextOnFocusEntry), false);

        public bool SelectTextOnFocus
        {
            get => (bool)GetValue(SelectTextOnFocusProperty);
            set => SetValue(SelectTextOnFocusProperty, value);
        }

        public SelectTextOnFocusEntry()
        {
            Focused += (sender, e) =>
            {
                if (!SelectTextOnFocus || string.IsNullOrEmpty(Text))
                    return;
                CursorPosition = 0;
                SelectionLength = Text.Length;
            };
        }
    }
}
