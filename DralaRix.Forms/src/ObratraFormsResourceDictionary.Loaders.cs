/*
 * Loader classes whose LoadDataTemplate returns a new question view on every call, for data
 * templates to build their content from. Each loader carries parentValues, which it hands to
 * FindStaticResource, and root, the resource dictionary whose Create methods build the views. Some
 * loaders call a Create…QuestionView method directly. Others take a DataTemplate from a
 * Create…QuestionTemplate method and return its CreateContent. The checkbox, PDF and static
 * information loaders build their views inline.
 */
using DralaRix.Forms.Controls.QuestionViews;
using DralaRix.Forms.Views.Controls;
using Xamarin.Forms;

namespace DralaRix.Forms
{
	/// <summary>
	/// The template loaders that InitializeComponent hands to the dictionary's templates and that
	/// the other pieces of this class leave out: each builds one question view per call.
	/// </summary>
	public partial class ObratraFormsResourceDictionary : ResourceDictionary
	{
		private sealed partial class QuestionTemplateLoader
		{
			/// <summary>
			/// parentValues is what a loader passes to FindStaticResource to resolve a resource by
			/// key. root is the dictionary whose factory methods the loaders call.
			/// </summary>
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;
		}

		private sealed class DropdownTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			/// <summary>
			/// A fresh view per call means no view instance is shared between the items that one
			/// template renders.
			/// </summary>
			internal object LoadDataTemplate() => root.CreateDropdownQuestionView();
		}

		private sealed class InitialsTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			internal object LoadDataTemplate() => root.CreateInitialsQuestionView();
		}

		private sealed class NumberTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			internal object LoadDataTemplate() => root.CreateNumberQuestionView();
		}

		private sealed class PercentTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			internal object LoadDataTemplate() => root.CreatePercentQuestionView();
		}

		private sealed partial class CurrencyTemplateLoader
		{
			public CurrencyTemplateLoader() { }

			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;
		}

		private sealed partial class RatingTemplateLoader
		{
			/// <summary>
			/// CreateContent builds new content from the template on each call, so this path also
			/// hands out a separate view every time.
			/// </summary>
			internal object LoadDataTemplate() => root.CreateRatingQuestionTemplate().CreateContent();
		}

		private sealed class MultilineTextTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			internal object LoadDataTemplate() => root.CreateMultilineTextQuestionTemplate().CreateContent();
		}

		private sealed class SingleLineTextTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			internal object LoadDataTemplate() => root.CreateSingleLineTextQuestionTemplate().CreateContent();
		}

		private sealed class CheckboxListTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			internal object LoadDataTemplate() => root.CreateCheckboxListQuestionTemplate().CreateContent();
		}

		private sealed partial class RadioButtonTemplateLoader
		{
			public RadioButtonTemplateLoader() { }

			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;
		}

		private sealed partial class CheckboxTemplateLoader
		{
			internal object LoadDataTemplate()
			{
				var questionView = new CheckboxQuestionView();
				// The binding path "." binds Question to the binding context itself, which is the
				// question object this template is rendering.
				questionView.SetBinding(CheckboxQuestionView.QuestionProperty, new Binding("."));
				// The cast throws if the resource found under this key is not a ControlTemplate.
				questionView.ControlTemplate = (ControlTemplate)FindStaticResource(parentValues, "FormQuestionTemplate");
				// Value resolves against the same question object, so the checkbox state comes
				// from the question's Value property.
				questionView.SetBinding(Checkbox.ValueProperty, new Binding("Value"));
				return questionView;
			}
		}

		private sealed class PDFTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			/// <summary>
			/// A PDF question has no input of its own: its PDF comes and goes through the
			/// attachment list of the shared frame.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var questionView = new PDFQuestionView();
				questionView.SetBinding(PDFQuestionView.QuestionProperty, new Binding("."));
				// Without the shared control template, this view would show nothing, since it sets
				// no content of its own.
				questionView.ControlTemplate = (ControlTemplate)FindStaticResource(parentValues, "FormQuestionTemplate");
				return questionView;
			}
		}

		private sealed class StaticInformationTemplateLoader
		{
			internal object[] parentValues;

			internal ObratraFormsResourceDictionary root;

			/// <summary>
			/// Static information shows only the title and help text of the shared frame.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var questionView = new StaticInformationQuestionView();
				questionView.SetBinding(StaticInformationQuestionView.QuestionProperty, new Binding("."));
				questionView.ControlTemplate = (ControlTemplate)FindStaticResource(parentValues, "FormQuestionTemplate");
				return questionView;
			}
		}
	}
}
