// Stands in for the Syncfusion.Buttons.XForms package, which is not served here: a small working
// replacement written from this app's callers (a button and a radio group).
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfButton : Button
    {
    }

    /// <summary>
    /// A tap checks the button; its group then unchecks the others. A checked button shows its
    /// text in bold.
    /// </summary>
    public class SfRadioButton : Button
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfRadioButton), false, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SfRadioButton)bindable).FontAttributes = (bool)newValue ? FontAttributes.Bold : FontAttributes.None);

        public SfRadioButton()
        {
            Clicked += (sender, e) => IsChecked = true;
        }

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
    }

    /// <summary>
    /// Lays out its radio buttons and keeps at most one checked. CheckedChanged is raised when a
    /// button becomes checked after it joined the group.
    /// </summary>
    public class SfRadioGroup : StackLayout
    {
        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            if (child is SfRadioButton button)
            {
                button.PropertyChanged += OnButtonPropertyChanged;
                if (button.IsChecked)
                    UncheckOthers(button);
            }
        }

        protected override void OnChildRemoved(Element child, int oldLogicalIndex)
        {
            base.OnChildRemoved(child, oldLogicalIndex);
            if (child is SfRadioButton button)
                button.PropertyChanged -= OnButtonPropertyChanged;
        }

        void OnButtonPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var button = (SfRadioButton)sender;
            if (e.PropertyName != SfRadioButton.IsCheckedProperty.PropertyName || !button.IsChecked)
                return;
            UncheckOthers(button);
            CheckedChanged?.Invoke(this, new CheckedChangedEventArgs(button));
        }

        void UncheckOthers(SfRadioButton current)
        {
            foreach (var other in Children.OfType<SfRadioButton>().Where(b => b != current))
                other.IsChecked = false;
        }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(SfRadioButton currentItem)
        {
            CurrentItem = currentItem;
        }

        public SfRadioButton CurrentItem { get; }
    }
}
