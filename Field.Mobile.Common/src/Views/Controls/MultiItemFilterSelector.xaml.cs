/*
 * Shows a tappable filter row whose label text summarises the current selections. The row raises
 * the bound open and clear commands when tapped and does not change the selection list itself.
 * Replacing CurrentSelections triggers UpdateSelectionState. That method logs a telemetry event,
 * then switches the clear button and chevron and rebuilds the label text. Every property setter
 * skips equal values before calling SetValue and raising PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DralaRix.Telemetry;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiItemFilterSelector : ContentView {
        public MultiItemFilterSelector() {
            InitializeComponent();

            // Keeps the label in step with Title even when no selection change has happened, since
            // Title has no change callback of its own.
            FilterTitle.SetBinding(Label.TextProperty, new Binding("Title", source: this));
            // The default empty list does not raise the change callback, so the initial
            // no-selection state is set here by hand.
            ClearButton.IsVisible = false;
        }

        private void OnItemSelectionTapped(object sender, EventArgs e) {
            // The command is run with a null parameter and is skipped when no command is bound.
            OpenItemSelectionCommand?.Execute(null);
        }

        private void OnClearSelections(object sender, EventArgs e) {
            ClearItemSelectionsCommand?.Execute(null);
        }

        /// <summary>
        /// Runs only when a different list instance is assigned, because List equality is by
        /// reference. Adding items to or removing items from the same list does not reach this
        /// callback.
        /// </summary>
        private static void OnCurrentSelectionsChanged(BindableObject bindable, object oldvalue, object newvalue) {
            (bindable as MultiItemFilterSelector)?.UpdateSelectionState();
        }

        private void UpdateSelectionState() {
            // Track filter changes via telemetry.
            if (ModuleName != null) {
                // Fires on every replacement of the selection list, including one that empties it.
                Telemetry.TrackEvent(ModuleName, Title, "FilterChanged");
            }

            // Reflect current selections.
            if (CurrentSelections == null || !CurrentSelections.Any()) {
                ClearButton.IsVisible = false;
                ChevronImage.IsVisible = true;

                FilterTitle.Text = Title;
            } else {
                ClearButton.IsVisible = true;
                ChevronImage.IsVisible = false;

                // A zero or negative limit falls back to the bare title, even while items are
                // selected.
                if (MaxSelectionDisplayCount > 0) {
                    // Example: Title "Status", selections [A, B, C, D] and a limit of 2 give
                    // "Status: A", then ", B" from the loop, then "... (2)" for the two items not
                    // shown.
                    var titleText = $"{Title}: {CurrentSelections[0]}";

                    // The loop stops at whichever is smaller, the limit or the list length, so a
                    // short list never indexes past its end.
                    for (var i = 1; i < MaxSelectionDisplayCount && i < CurrentSelections.Count; i++) {
                        titleText += $", {CurrentSelections[i]}";
                    }

                    if (CurrentSelections.Count > MaxSelectionDisplayCount) {
                        titleText += $"... ({CurrentSelections.Count - MaxSelectionDisplayCount})";
                    }

                    FilterTitle.Text = titleText;
                } else {
                    FilterTitle.Text = Title;
                }

            }
        }

        public static BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: nameof(Title),
            returnType: typeof(string),
            declaringType: typeof(MultiItemFilterSelector)
        );
        /// <summary>
        /// Bindings and XAML set values through SetValue and bypass this setter, so the equality
        /// check only applies to assignments made in code.
        /// </summary>
        public string Title {
            get => (string)GetValue(TitleProperty);
            set {
                if (string.Equals(Title, value, StringComparison.Ordinal)) {
                    return;
                }

                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only this property has a change callback, so changing Title or MaxSelectionDisplayCount
        /// alone does not rebuild the summary text.
        /// </summary>
        public static BindableProperty CurrentSelectionsProperty = BindableProperty.Create(
            propertyName: nameof(CurrentSelections),
            returnType: typeof(List<string>),
            declaringType: typeof(MultiItemFilterSelector),
            defaultValue: new List<string>(),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnCurrentSelectionsChanged
        );
        public List<string> CurrentSelections {
            get => (List<string>)GetValue(CurrentSelectionsProperty);
            set {
                if (Equals(CurrentSelections, value)) {
                    return;
                }

                SetValue(CurrentSelectionsProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty OpenItemSelectionCommandProperty = BindableProperty.Create(
            propertyName: nameof(OpenItemSelectionCommand),
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(MultiItemFilterSelector)
        );
        public System.Windows.Input.ICommand OpenItemSelectionCommand {
            get => (System.Windows.Input.ICommand)GetValue(OpenItemSelectionCommandProperty);
            set {
                if (Equals(OpenItemSelectionCommand, value)) {
                    return;
                }

                SetValue(OpenItemSelectionCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty ClearItemSelectionsCommandProperty = BindableProperty.Create(
            propertyName: nameof(ClearItemSelectionsCommand),
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(MultiItemFilterSelector)
        );
        public System.Windows.Input.ICommand ClearItemSelectionsCommand {
            get => (System.Windows.Input.ICommand)GetValue(ClearItemSelectionsCommandProperty);
            set {
                if (Equals(ClearItemSelectionsCommand, value)) {
                    return;
                }

                SetValue(ClearItemSelectionsCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to showing the first two selections before the text collapses to a count.
        /// </summary>
        public static BindableProperty MaxSelectionDisplayCountProperty = BindableProperty.Create(
            propertyName: nameof(MaxSelectionDisplayCount),
            returnType: typeof(int),
            declaringType: typeof(MultiItemFilterSelector),
            defaultValue: 2
        );
        public int MaxSelectionDisplayCount {
            get => (int)GetValue(MaxSelectionDisplayCountProperty);
            set {
                if (MaxSelectionDisplayCount == value) {
                    return;
                }

                SetValue(MaxSelectionDisplayCountProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty ModuleNameProperty = BindableProperty.Create(
            propertyName: nameof(ModuleName),
            returnType: typeof(string),
            declaringType: typeof(MultiItemFilterSelector)
        );
        public string ModuleName {
            get => (string)GetValue(ModuleNameProperty);
            set {
                if (string.Equals(ModuleName, value, StringComparison.Ordinal)) {
                    return;
                }

                SetValue(ModuleNameProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
