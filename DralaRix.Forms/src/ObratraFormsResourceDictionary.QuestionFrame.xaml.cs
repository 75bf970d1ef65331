/*
 * Builds, in code, the visual tree of a question's control template and resolves its static
 * styling values. LoadDataTemplate assembles a root stack holding a padded content stack (tappable
 * header with title, required marker, chevron and help text; the templated content; attachment and
 * comment lists) followed by a separator. Every dynamic value comes from a TemplateBinding rooted
 * at the templated parent's Question path. Fonts, colours and styles are looked up through
 * FindStaticResource, which searches parentValues first and then the application's resources.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using DralaRix.Forms.Converters;
using DralaRix.Forms.Helpers;
using DralaRix.Forms.Style;
using DralaRix.Forms.View.CommonControls;

namespace DralaRix.Forms
{
	public partial class ObratraFormsResourceDictionary : ResourceDictionary
	{
		private sealed partial class QuestionTemplateLoader
		{
			/// <summary>
			/// Creates a fresh element tree on every call, so each templated control gets its own
			/// instances; the result is the root StackLayout returned as object.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var negatedConverter = new StringNullOrEmptyToBooleanConverter();
				negatedConverter.Negated = false;

				var resourceDictionary = new ResourceDictionary();
				// The same converter instance is also passed directly to the help-text visibility
				// binding, so this dictionary entry only serves lookups by key from within
				// contentLayout, where it is attached.
				resourceDictionary.Add("StringNullOrEmptyToBooleanNegatedConverter", negatedConverter);

				var rootLayout = new StackLayout();
				var contentLayout = new StackLayout();
				var headerLayout = new StackLayout();
				var titleLayout = new StackLayout();
				var titleLabel = new Label();
				var requiredLabel = new Label();
				var chevronImage = new TintedSvgImage();
				var helpTextLabel = new Label();
				var contentPresenter = new ContentPresenter();
				var attachmentLayout = new StackLayout();
				var attachmentList = new AttachmentList();
				var commentLayout = new StackLayout();
				var commentList = new CommentList();
				var separator = new BoxView();

				// Names registered here resolve only within this template instance. StyleId is
				// filled with the registered name only when it has not already been set.
				var nameScope = new Xamarin.Forms.Internals.NameScope();
				Xamarin.Forms.Internals.NameScope.SetNameScope(rootLayout, nameScope);
				((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("TitleLabel", titleLabel);
				if (titleLabel.StyleId == null)
					titleLabel.StyleId = "TitleLabel";
				((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("HelpTextLabel", helpTextLabel);
				if (helpTextLabel.StyleId == null)
					helpTextLabel.StyleId = "HelpTextLabel";

				rootLayout.SetBinding(VisualElement.IsEnabledProperty, new TemplateBinding("Question.CanEdit"));

				contentLayout.Resources = resourceDictionary;
				contentLayout.Padding = new Thickness(10.0, 5.0, 10.0, 5.0);

				headerLayout.Spacing = 5.0;
				var tapGestureRecognizer = new TapGestureRecognizer();
				// Taps anywhere in the header, on the title row or on the help text, run the
				// question's command with the Question object itself as the parameter.
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new TemplateBinding("Question.TitleAndHelpTextTappedCommand"));
				tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new TemplateBinding("Question"));
				headerLayout.GestureRecognizers.Add(tapGestureRecognizer);

				titleLayout.Orientation = StackOrientation.Horizontal;
				titleLayout.Spacing = 3.0;

				titleLabel.SetBinding(Label.TextProperty, new TemplateBinding("Question.Question"));
				titleLabel.FontSize = 18.0;
				// The cast throws if the resource exists but holds another type; a missing key
				// throws KeyNotFoundException from FindStaticResource while the tree is being
				// built.
				titleLabel.FontFamily = (string)FindStaticResource("FiraSansMedium");
				titleLabel.TextColor = (Color)FindStaticResource("BritetecGravel");
				titleLabel.LineBreakMode = LineBreakMode.WordWrap;
				titleLayout.Children.Add(titleLabel);

				requiredLabel.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("Question.IsRequired"));
				requiredLabel.Text = "*";
				requiredLabel.FontAttributes = FontAttributes.Bold;
				requiredLabel.FontSize = 18.0;
				requiredLabel.TextColor = (Color)FindStaticResource("BritetecRed300");
				titleLayout.Children.Add(requiredLabel);

				// The chevron source is a fixed value rather than a binding; only its visibility
				// follows the question, shown for multi-select questions.
				chevronImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.ChevronRight);
				chevronImage.VerticalOptions = LayoutOptions.CenterAndExpand;
				chevronImage.HorizontalOptions = LayoutOptions.EndAndExpand;
				chevronImage.TintColor = (Color)FindStaticResource("BritetecGravel");
				chevronImage.HeightRequest = 15.0;
				chevronImage.WidthRequest = 15.0;
				chevronImage.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("Question.IsMultiSelectQuestion"));
				titleLayout.Children.Add(chevronImage);
				headerLayout.Children.Add(titleLayout);

				// Text and visibility read the same path, but only visibility goes through the
				// converter.
				helpTextLabel.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("Question.QuestionHelpText", BindingMode.Default, negatedConverter));
				helpTextLabel.SetBinding(Label.TextProperty, new TemplateBinding("Question.QuestionHelpText"));
				helpTextLabel.FontFamily = (string)FindStaticResource("FiraSansLight");
				helpTextLabel.TextColor = (Color)FindStaticResource("BritetecGravel");
				helpTextLabel.FontSize = 15.0;
				helpTextLabel.LineBreakMode = LineBreakMode.WordWrap;
				headerLayout.Children.Add(helpTextLabel);

				contentLayout.Children.Add(headerLayout);
				// Hosts the templated control's own content between the header and the attachment
				// and comment sections.
				contentLayout.Children.Add(contentPresenter);

				attachmentLayout.Orientation = StackOrientation.Vertical;
				attachmentLayout.Spacing = 0.0;
				attachmentLayout.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("Question.AttachmentsEnabled"));
				// The list's BindingContext becomes the attachment view model, while the
				// surrounding layout's visibility is bound separately to AttachmentsEnabled.
				attachmentList.SetBinding(BindableObject.BindingContextProperty, new TemplateBinding("Question.AttachmentListViewModel"));
				attachmentLayout.Children.Add(attachmentList);
				contentLayout.Children.Add(attachmentLayout);

				commentLayout.Orientation = StackOrientation.Vertical;
				commentLayout.Spacing = 0.0;
				commentLayout.SetBinding(VisualElement.IsVisibleProperty, new TemplateBinding("Question.ShowComments"));
				commentList.SetBinding(BindableObject.BindingContextProperty, new TemplateBinding("Question.CommentListViewModel"));
				commentLayout.Children.Add(commentList);
				contentLayout.Children.Add(commentLayout);

				rootLayout.Children.Add(contentLayout);

				// The separator sits outside contentLayout, so that layout's padding does not
				// apply to it.
				separator.Style = (Xamarin.Forms.Style)FindStaticResource("RowSpacingStyle");
				rootLayout.Children.Add(separator);

				return rootLayout;
			}

			private object FindStaticResource(string key)
			{
				object value;
				// With no parentValues the search falls straight through to the application
				// resources.
				if (parentValues != null)
				{
					// The first match wins. For example, if a parent dictionary and the
					// application both define "BritetecGravel", the parent's value is returned.
					foreach (var parent in parentValues)
					{
						if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out value))
							return value;
						if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out value))
							return value;
					}
				}

				if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
					return value;

				// Reached only when neither the parents nor the application define the key.
				throw new KeyNotFoundException("StaticResource not found for key " + key);
			}
		}
	}
}
