using Field.Mobile.DrawingModule.Enums;
using Field.Strings;
using Xamarin.Forms;

namespace Field.Mobile.DrawingModule.Views.Controls
{
    /// <summary>
    /// The content of the drawing viewer's slide-up panel, chosen by the slide-up view model's
    /// ItemType: the markup tools, the new-link and confirm panels, or a preview of the linked
    /// RFI, issue or submittal with a button that opens it.
    /// </summary>
    public class RelatedPreviewSelector : ContentView
    {
        public static readonly BindableProperty ItemTypeProperty =
            BindableProperty.Create(nameof(ItemType), typeof(SlideupType), typeof(RelatedPreviewSelector), SlideupType.None, propertyChanged: OnItemTypeChanged);

        public SlideupType ItemType
        {
            get => (SlideupType)GetValue(ItemTypeProperty);
            set => SetValue(ItemTypeProperty, value);
        }

        private static void OnItemTypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var selector = (RelatedPreviewSelector)bindable;
            switch ((SlideupType)newValue)
            {
                case SlideupType.ToolSlideup:
                    selector.Content = new QuickAnnotationPanel();
                    break;
                case SlideupType.NewLinkSlideup:
                    selector.Content = new NewLinkPanel();
                    break;
                case SlideupType.CancelConfirm:
                    selector.Content = new ConfirmCancelPanel();
                    break;
                case SlideupType.RfiSlideup:
                    selector.Content = CreateRelatedItemPreview("RelatedRfi", "Subject", "Question");
                    break;
                case SlideupType.IssueSlideup:
                    selector.Content = CreateRelatedItemPreview("RelatedIssue", "Title", "Description");
                    break;
                case SlideupType.SubmittalSlideup:
                    selector.Content = CreateRelatedItemPreview("RelatedSubmittal", "Title", "Description");
                    break;
                default:
                    selector.Content = null;
                    break;
            }
        }

        /// <summary>
        /// Number, title and text of the linked item, and a button that opens its detail page.
        /// </summary>
        private static View CreateRelatedItemPreview(string item, string title, string text)
        {
            var number = new Label { FontAttributes = FontAttributes.Bold };
            number.SetBinding(Label.TextProperty, new Binding($"{item}.Number", stringFormat: DrawingLocalization.Number_Colon + " {0}"));
            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, $"{item}.{title}");
            var textLabel = new Label();
            textLabel.SetBinding(Label.TextProperty, $"{item}.{text}");
            var open = new Button { Text = FieldLocalization.Open };
            open.SetBinding(Button.CommandProperty, "OpenRelatedItemCommand");

            return new StackLayout { Padding = new Thickness(15, 0), Children = { number, titleLabel, textLabel, open } };
        }
    }
}
