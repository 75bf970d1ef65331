/*
 * Builds a small control whose visuals follow one bindable flag, ShowAssignedToMe. When the flag
 * is true the assigned-to-me image is visible, and when it is false the dot is visible instead.
 * The stack container's height request follows the same flag. The constructor binds all three
 * elements to the control itself.
 */
using System.IO;
using Field.Mobile.Common.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BallInCourt
    {
        public static readonly BindableProperty ShowAssignedToMeProperty =
            BindableProperty.Create(nameof(ShowAssignedToMe), typeof(bool), typeof(BallInCourt), false);

        public bool ShowAssignedToMe
        {
            get => (bool)GetValue(ShowAssignedToMeProperty);
            set
            {
                // Equal values return early, so no change notification is raised for a no-op
                // assignment.
                if (ShowAssignedToMe == value)
                {
                    return;
                }

                SetValue(ShowAssignedToMeProperty, value);

                OnPropertyChanged(nameof(ShowAssignedToMe));
            }
        }

        public BallInCourt()
        {
            // Must run first, because the named elements used below are created here.
            InitializeComponent();

            AssignedToMeImage.SetBinding(IsVisibleProperty, new Binding("ShowAssignedToMe", source: this));
            AssignedToMeDot.SetBinding(IsVisibleProperty,
                new Binding("ShowAssignedToMe", converter: new BooleanNegatedConverter(), source: this));

            // The converter yields the text "20" when the flag is true and "15" when it is false.
            StackContainer.SetBinding(HeightRequestProperty,
                new Binding("ShowAssignedToMe",
                    converter: new BooleanToTextConverter { TrueText = "20", FalseText = "15" },
                    source: this));
        }
    }
}
