/*
 * Declares the bindable inputs of a history list control so a page can bind its activity log
 * collection, a visibility flag, a tap state, a history type label and a tap command. Each
 * BindableProperty is registered under the name of a matching public property in this partial
 * class.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Field.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HighlightHistoryList : ContentView
{
    public ObservableCollection<ActivityLog> ActivityLogs { get; set; }
    public bool IsHistoryTapped { get; set; }
    public bool AreActivityLogsVisible { get; set; }
    public string HistoryType { get; set; }
    public ICommand OnHistoryTappedCommand { get; set; }

    /// <summary>
    /// Registered as two-way, so a new value set on the control is pushed back to the bound source;
    /// it starts false.
    /// </summary>
    public static readonly BindableProperty IsHistoryTappedProperty = BindableProperty.Create(
        propertyName: nameof(IsHistoryTapped),
        returnType: typeof(bool),
        declaringType: typeof(HighlightHistoryList),
        defaultBindingMode: BindingMode.TwoWay,
        defaultValue: false);

    /// <summary>
    /// The default collection is created once, when the type initializes, so every control with no
    /// bound value gets that same instance.
    /// </summary>
    public static readonly BindableProperty ActivityLogsProperty = BindableProperty.Create(
        propertyName: nameof(ActivityLogs),
        returnType: typeof(ObservableCollection<ActivityLog>),
        declaringType: typeof(HighlightHistoryList),
        defaultBindingMode: BindingMode.OneWay,
        defaultValue: new ObservableCollection<ActivityLog>());

    /// <summary>
    /// Starts false until a binding supplies a value.
    /// </summary>
    public static readonly BindableProperty AreActivityLogsVisibleProperty = BindableProperty.Create(
        propertyName: nameof(AreActivityLogsVisible),
        returnType: typeof(bool),
        declaringType: typeof(HighlightHistoryList),
        defaultBindingMode: BindingMode.Default,
        defaultValue: false);

    /// <summary>
    /// Has no default value, so it stays null until a command is bound.
    /// </summary>
    public static readonly BindableProperty OnHistoryTappedCommandProperty = BindableProperty.Create(
        propertyName: nameof(OnHistoryTappedCommand),
        returnType: typeof(ICommand),
        declaringType: typeof(HighlightHistoryList),
        defaultBindingMode: BindingMode.OneWay);

    /// <summary>
    /// Flows only from the source to the control.
    /// </summary>
    public static readonly BindableProperty HistoryTypeProperty = BindableProperty.Create(
        propertyName: nameof(HistoryType),
        returnType: typeof(string),
        declaringType: typeof(HighlightHistoryList),
        defaultBindingMode: BindingMode.OneWay,
        defaultValue: "");
}
