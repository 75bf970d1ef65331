/*
 * Builds the question views that the dictionary hands out: each factory makes a view, binds its
 * question to the whole binding context, applies a shared control template, then binds the value
 * properties.
 */
using Xamarin.Forms;
using DralaRix.Forms.Controls.QuestionViews;
using DralaRix.Forms.Views.Controls;

namespace DralaRix.Forms {
	public partial class ObratraFormsResourceDictionary : global::Xamarin.Forms.ResourceDictionary {

		ControlTemplate GetFormQuestionTemplate(){
			// Looks the template up by key on every call, so each view gets whatever object the
			// dictionary holds under that key at that moment.
			return (ControlTemplate)this["FormQuestionTemplate"];
		}

		object CreateDropdownQuestionView(){
			var root = new DropdownQuestionView();
			// The path "." binds to the binding context itself rather than to one of its
			// properties.
			root.SetBinding (DropdownQuestionView.QuestionProperty, new Binding ("."));
			root.ControlTemplate = GetFormQuestionTemplate ();
			root.SetBinding (Dropdown.ValueProperty, new Binding ("Value"));
			root.SetBinding (Dropdown.ValueOptionsProperty, new Binding ("ValueOptions"));
			return root;
		}
		object CreateInitialsQuestionView(){
			var root = new InitialsQuestionView();
			root.SetBinding (InitialsQuestionView.QuestionProperty, new Binding ("."));
			root.ControlTemplate = GetFormQuestionTemplate ();
			// Only this value binding states TwoWay; the others use each property's default mode.
			root.SetBinding (Initials.ValueProperty, new Binding ("Value", BindingMode.TwoWay));
			return root;
		}
		object CreateNumberQuestionView(){
			var root = new NumberQuestionView();
			root.SetBinding (NumberQuestionView.QuestionProperty, new Binding ("."));
			root.ControlTemplate = GetFormQuestionTemplate ();
			root.SetBinding (Number.ValueProperty, new Binding ("Value"));
			root.SetValue (Number.DisplayTextProperty, "#");
			return root;
		}
		object CreatePercentQuestionView(){
			var root = new PercentQuestionView();
			// Shares the number view's question and value properties, differing only in the "%"
			// display text.
			root.SetBinding (NumberQuestionView.QuestionProperty, new Binding ("."));
			root.ControlTemplate = GetFormQuestionTemplate ();
			root.SetBinding (Number.ValueProperty, new Binding ("Value"));
			root.SetValue (Number.DisplayTextProperty, "%");
			return root;
		}
	}
}
