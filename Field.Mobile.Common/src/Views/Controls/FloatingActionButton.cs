using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// A round action button floating over a page. Where the platform draws it natively, a tap runs
    /// FabCommand; elsewhere it is a plain Button and runs its Command.
    /// </summary>
    public class FloatingActionButton : Button
    {
        public static readonly BindableProperty FabCommandProperty =
            BindableProperty.Create(
                propertyName: nameof(FabCommand),
                returnType: typeof(ICommand),
                declaringType: typeof(FloatingActionButton));

        public ICommand FabCommand
        {
            get => (ICommand)GetValue(FabCommandProperty);
            set => SetValue(FabCommandProperty, value);
        }
    }
}
