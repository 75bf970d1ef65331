/*
 * Label subclass that adds a bindable maximum line count, with a default of 1. The class only
 * stores the value and does not apply it to the label's layout.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls {
    public class MultiLineTruncatedLabel : Label {
        public static readonly BindableProperty MaxNumLinesProperty = BindableProperty.Create(
            propertyName: "MaxNumLinesProperty",
            returnType: typeof(int),
            declaringType: typeof(MultiLineTruncatedLabel),
            defaultValue: 1
        );

        public int MaxNumLines {
            get => (int)GetValue(MaxNumLinesProperty);
            set {
                if (MaxNumLines == value)
                    return;

                SetValue(MaxNumLinesProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
