/*
 * Builds the question views used by form data templates. The LoadDataTemplate methods shown here
 * create a view, bind its Question to the bound item itself, apply the shared FormQuestionTemplate
 * control template and bind the view's value properties to the item. FindStaticResource resolves
 * that template from the loader's parentValues first, then from application resources. If neither
 * has the key, it throws.
 */
using System.Collections.Generic;
namespace DralaRix.Forms {
    public partial class ObratraFormsResourceDictionary : global::Xamarin.Forms.ResourceDictionary {
        private sealed partial class RadioButtonTemplateLoader {

            internal object LoadDataTemplate() {
                var questionView = new global::DralaRix.Forms.Controls.QuestionViews.RadioButtonQuestionView();
                // The "." path binds Question to the binding context itself, so the view receives
                // the whole item the data template is applied to.
                questionView.SetBinding(global::DralaRix.Forms.Controls.QuestionViews.RadioButtonQuestionView.QuestionProperty, new global::Xamarin.Forms.Binding("."));
                // The cast throws InvalidCastException if the key resolves to a resource that is
                // not a ControlTemplate; a missing key throws from FindStaticResource instead.
                questionView.ControlTemplate = (global::Xamarin.Forms.ControlTemplate)FindStaticResource(parentValues, "FormQuestionTemplate");
                questionView.SetBinding(global::DralaRix.Forms.Views.Controls.SingleSelect.ValueProperty, new global::Xamarin.Forms.Binding("Value"));
                // Value and ValueOptions are both read from same-named properties on the bound
                // item, through bindable properties owned by SingleSelect and set on this view.
                questionView.SetBinding(global::DralaRix.Forms.Views.Controls.SingleSelect.ValueOptionsProperty, new global::Xamarin.Forms.Binding("ValueOptions"));
                return questionView;
            }
        }

        private sealed class SignaturePadTemplateLoader {
            public SignaturePadTemplateLoader() {
            }
            /// <summary>
            /// These are the resource holders FindStaticResource searches, in array order. They
            /// must be assigned before LoadDataTemplate runs; if left null, only application
            /// resources are searched.
            /// </summary>
            internal object[] parentValues;
            internal ObratraFormsResourceDictionary root;

            internal object LoadDataTemplate() {
                var questionView = new global::DralaRix.Forms.Controls.QuestionViews.SignaturePadQuestionView();
                questionView.SetBinding(global::DralaRix.Forms.Controls.QuestionViews.SignaturePadQuestionView.QuestionProperty, new global::Xamarin.Forms.Binding("."));
                questionView.ControlTemplate = (global::Xamarin.Forms.ControlTemplate)FindStaticResource(parentValues, "FormQuestionTemplate");
                // TwoWay: the signature pad writes the drawn signature back into Value, and a
                // value already on the question is pushed into the pad when the binding applies.
                questionView.SetBinding(global::DralaRix.Forms.Views.Controls.SignaturePad.ValueProperty, new global::Xamarin.Forms.Binding("Value", global::Xamarin.Forms.BindingMode.TwoWay));
                return questionView;
            }
        }

        private sealed class DateTemplateLoader {
            public DateTemplateLoader() {
            }
            internal object[] parentValues;
            internal ObratraFormsResourceDictionary root;

            internal object LoadDataTemplate() {
                var questionView = new global::DralaRix.Forms.Controls.QuestionViews.DateQuestionView();
                questionView.SetBinding(global::DralaRix.Forms.Controls.QuestionViews.DateQuestionView.QuestionProperty, new global::Xamarin.Forms.Binding("."));
                questionView.ControlTemplate = (global::Xamarin.Forms.ControlTemplate)FindStaticResource(parentValues, "FormQuestionTemplate");
                questionView.SetBinding(global::DralaRix.Forms.Views.Controls.Date.ValueProperty, new global::Xamarin.Forms.Binding("Value"));
                return questionView;
            }
        }

        private sealed class TimeTemplateLoader {
            public TimeTemplateLoader() {
            }
            internal object[] parentValues;
            internal ObratraFormsResourceDictionary root;

            internal object LoadDataTemplate() {
                var questionView = new global::DralaRix.Forms.Controls.QuestionViews.TimeQuestionView();
                questionView.SetBinding(global::DralaRix.Forms.Controls.QuestionViews.TimeQuestionView.QuestionProperty, new global::Xamarin.Forms.Binding("."));
                questionView.ControlTemplate = (global::Xamarin.Forms.ControlTemplate)FindStaticResource(parentValues, "FormQuestionTemplate");
                questionView.SetBinding(global::DralaRix.Forms.Views.Controls.Time.ValueProperty, new global::Xamarin.Forms.Binding("Value"));
                return questionView;
            }
        }

        private sealed partial class CheckboxTemplateLoader {
            public CheckboxTemplateLoader() {
            }
            internal object[] parentValues;
            internal ObratraFormsResourceDictionary root;
        }

        /// <summary>
        /// The first holder in parentValues that contains the key wins, so earlier entries shadow
        /// later ones and application resources come last.
        /// </summary>
        private static object FindStaticResource(object[] parentValues, string key) {
            if (parentValues != null) {
                foreach (object parent in parentValues) {
                    // A parent counts only if it is a ResourceDictionary or a VisualElement whose
                    // Resources are used; any other object gives null and is skipped. Example: for
                    // [a dictionary lacking the key, a page whose Resources hold it], the
                    // dictionary is passed over and the page's value is returned.
                    global::Xamarin.Forms.ResourceDictionary resources = parent as global::Xamarin.Forms.ResourceDictionary ?? (parent as global::Xamarin.Forms.VisualElement)?.Resources;
                    if (resources != null && resources.TryGetValue(key, out object value))
                        return value;
                }
            }
            // This is reached when parentValues is null or no parent holds the key; if
            // Application.Current is null, this lookup is skipped too.
            if (global::Xamarin.Forms.Application.Current != null && global::Xamarin.Forms.Application.Current.Resources.TryGetValue(key, out object applicationValue))
                return applicationValue;
            // Throwing instead of returning null makes a misspelled or absent key fail while the
            // template loads, rather than producing a view without its template.
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }
    }
}
