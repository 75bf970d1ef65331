/*
 * Builds data templates that turn each form question item into a matching question view. Each
 * template makes a fresh view per item with its own name scope, binds its question to the item
 * itself, applies this dictionary's shared control template, and binds the answer value, and the
 * validation pattern for text questions, to the item.
 */
using DralaRix.Forms.Controls.QuestionViews;
using DralaRix.Forms.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms
{
	public partial class ObratraFormsResourceDictionary : ResourceDictionary
	{
		/// <summary>
		/// Read by key on each access; a missing key throws from the indexer, and an entry that is
		/// not a ControlTemplate fails the cast.
		/// </summary>
		private ControlTemplate FormQuestionTemplate
		{
			get { return (ControlTemplate)this["FormQuestionTemplate"]; }
		}

		private DataTemplate CreateRatingQuestionTemplate()
		{
			// Runs once per item shown, so no view is shared between items.
			return new DataTemplate(() =>
			{
				var view = new RatingQuestionView();
				// Keeps names declared in the control template resolving within this view alone.
				NameScope.SetNameScope(view, new NameScope());
				// The "." path binds to the whole item, the question object.
				view.SetBinding(RatingQuestionView.QuestionProperty, new Binding("."));
				view.ControlTemplate = FormQuestionTemplate;
				view.SetBinding(Rating.ValueProperty, new Binding("Value"));
				return view;
			});
		}

		private DataTemplate CreateMultilineTextQuestionTemplate()
		{
			return new DataTemplate(() =>
			{
				var view = new MultilineTextQuestionView();
				NameScope.SetNameScope(view, new NameScope());
				view.SetBinding(MultilineTextQuestionView.QuestionProperty, new Binding("."));
				view.ControlTemplate = FormQuestionTemplate;
				view.SetBinding(MultilineText.RegexProperty, new Binding("ValidationRegex"));
				view.SetBinding(MultilineText.ValueProperty, new Binding("Value"));
				return view;
			});
		}

		private DataTemplate CreateSingleLineTextQuestionTemplate()
		{
			return new DataTemplate(() =>
			{
				var view = new SingleLineTextQuestionView();
				NameScope.SetNameScope(view, new NameScope());
				view.SetBinding(SingleLineTextQuestionView.QuestionProperty, new Binding("."));
				view.ControlTemplate = FormQuestionTemplate;
				view.SetBinding(SingleLineText.RegexProperty, new Binding("ValidationRegex"));
				view.SetBinding(SingleLineText.ValueProperty, new Binding("Value"));
				return view;
			});
		}

		private DataTemplate CreateCheckboxListQuestionTemplate()
		{
			return new DataTemplate(() =>
			{
				// Same steps as the other factories, with only the value bound and no validation
				// pattern.
				var view = new CheckboxListQuestionView();
				NameScope.SetNameScope(view, new NameScope());
				view.SetBinding(CheckboxListQuestionView.QuestionProperty, new Binding("."));
				view.ControlTemplate = FormQuestionTemplate;
				view.SetBinding(MultiSelect.ValueProperty, new Binding("Value"));
				return view;
			});
		}
	}
}
