/*
 * Builds the question views that several form-question data templates produce, one
 * LoadDataTemplate per loader type. Each call creates a fresh question view and gives it its own
 * name scope. It binds the view's Question property to the whole binding context and fetches the
 * shared "FormQuestionTemplate" control template through a StaticResourceExtension, backed by a
 * service provider assembled just for that lookup. It then binds Value and sets fixed label texts.
 * Each loader that reads parentValues needs it set before LoadDataTemplate runs, because that
 * array is concatenated into the chain the resource lookup walks.
 */
using System.Linq;
using System.Reflection;

namespace DralaRix.Forms {

	public partial class ObratraFormsResourceDictionary : global::Xamarin.Forms.ResourceDictionary {

		private sealed partial class CurrencyTemplateLoader {
			/// <summary>
			/// Returns a new CurrencyQuestionView on every call, so each templated item gets its
			/// own instance, name scope and bindings. The steps run in a fixed order: bind
			/// Question, resolve and assign the control template, then bind Value and set the
			/// display text.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				// RegisterSourceInfo only ties each new object to a source position in
				// ObratraFormsResourceDictionary.xaml inside the DralaRix.Forms assembly for
				// visual diagnostics; it does not change any property of the object.
				global::Xamarin.Forms.Xaml.BindingExtension questionBinding;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((questionBinding = new global::Xamarin.Forms.Xaml.BindingExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 134, 45);
				global::Xamarin.Forms.Xaml.StaticResourceExtension templateResource;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((templateResource = new global::Xamarin.Forms.Xaml.StaticResourceExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 135, 45);
				global::Xamarin.Forms.Xaml.BindingExtension valueBinding;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((valueBinding = new global::Xamarin.Forms.Xaml.BindingExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 136, 45);
				global::DralaRix.Forms.Controls.QuestionViews.CurrencyQuestionView questionView;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((questionView = new global::DralaRix.Forms.Controls.QuestionViews.CurrencyQuestionView ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 134, 10);
				// A separate name scope per view keeps x:Name lookups inside this instance's
				// template from resolving against another item's view.
				var nameScope = new global::Xamarin.Forms.Internals.NameScope ();
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (questionView, nameScope);
				// Path "." binds to the binding context itself, so Question receives the whole
				// item the template is applied to, not one of its properties.
				questionBinding.Path = ".";
				// A BindingExtension needs no services to build its Binding, which is why null is
				// passed here, unlike the static resource lookup further down.
				global::Xamarin.Forms.BindingBase questionBindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)questionBinding).ProvideValue (null);
				((global::Xamarin.Forms.BindableObject)questionView).SetBinding (global::DralaRix.Forms.Controls.QuestionViews.NumberQuestionView.QuestionProperty, questionBindingBase);
				// The key that the lookup below searches for; if no dictionary on the walked chain
				// holds it, ProvideValue throws instead of returning null.
				templateResource.Key = "FormQuestionTemplate";
				var resourceServices = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();

				// The value-target chain puts questionView first and the entries of parentValues
				// after it, and the static resource lookup searches these objects for the key. If
				// parentValues is null, Concat throws ArgumentNullException before anything is
				// looked up. The target property named is ControlTemplateProperty, because the
				// resolved value is assigned there.
				var valueTargetProvider = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object [] { questionView }.Concat (parentValues).ToArray ()
					, global::Xamarin.Forms.TemplatedView.ControlTemplateProperty
					, nameScope
				);
				// The same provider object answers both service requests, so the target object,
				// the target property and the name scope stay consistent across them.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), valueTargetProvider);
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), valueTargetProvider);
				// Maps the XAML prefixes to their namespaces; the type resolver registered next
				// uses this map to turn prefixed names into types.
				var namespaceResolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
				namespaceResolver.Add ("", "http://xamarin.com/schemas/2014/forms");
				namespaceResolver.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				namespaceResolver.Add ("d", "http://xamarin.com/schemas/2014/forms/design");
				namespaceResolver.Add ("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
				namespaceResolver.Add ("converters", "clr-namespace:DralaRix.Forms.Converters");
				namespaceResolver.Add ("commonControls", "clr-namespace:DralaRix.Forms.View.CommonControls");
				namespaceResolver.Add ("formsQuestion", "clr-namespace:DralaRix.Forms.Controls.QuestionViews");
				namespaceResolver.Add ("style", "clr-namespace:DralaRix.Forms.Style");
				namespaceResolver.Add ("svgs", "clr-namespace:DralaRix.Forms.Helpers");
				// Types are resolved against the assembly that contains this loader, so prefixes
				// mapped to clr-namespace values find types in that assembly.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver),
					new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (
						namespaceResolver
					, typeof(ObratraFormsResourceDictionary.CurrencyTemplateLoader).GetTypeInfo ().Assembly
					));
				// Gives the lookup a source position to report if it fails, so an error points
				// back to the XAML element rather than to this method.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (135, 45)));

				// The result is cast to ControlTemplate on assignment; a resource of another type
				// under the same key would raise InvalidCastException there.
				var frameTemplate = ((global::Xamarin.Forms.Xaml.IMarkupExtension)templateResource).ProvideValue (resourceServices);
				((global::Xamarin.Forms.TemplatedView)questionView).ControlTemplate = (global::Xamarin.Forms.ControlTemplate)frameTemplate;
				// Value is bound only after the control template is set, so the template's parts
				// already exist when the first value arrives.
				valueBinding.Path = "Value";
				global::Xamarin.Forms.BindingBase valueBindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)valueBinding).ProvideValue (null);
				((global::Xamarin.Forms.BindableObject)questionView).SetBinding (global::DralaRix.Forms.Views.Controls.Number.ValueProperty, valueBindingBase);
				((global::Xamarin.Forms.BindableObject)questionView).SetValue (global::DralaRix.Forms.Views.Controls.Number.DisplayTextProperty, "$");
				// Returned as object; the caller treats it as the template's root view.
				return questionView;
			}
		}

		/// <summary>
		/// Builds the view for pass/fail questions; it differs from the currency loader only in the
		/// view type, the Value property it binds and the two fixed labels it sets.
		/// </summary>
		private sealed class PassFailTemplateLoader {
			/// <summary>
			/// Takes no arguments; parentValues has to be assigned after construction and before
			/// LoadDataTemplate is called.
			/// </summary>
			public PassFailTemplateLoader (){}

			/// <summary>
			/// The objects above the view, in the order the static resource lookup should search
			/// them after the view itself. Concat reads this array in LoadDataTemplate, so it must
			/// not be null.
			/// </summary>
			internal object[] parentValues;

			/// <summary>
			/// Holds the resource dictionary instance this loader belongs to.
			/// </summary>
			internal ObratraFormsResourceDictionary root;

			/// <summary>
			/// Produces a fresh PassFailQuestionView per call, wired in the same order as the other
			/// loaders: Question binding, control template, Value binding, then the Pass and Fail
			/// label texts.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				global::Xamarin.Forms.Xaml.BindingExtension questionBinding;
				// Each source registration is cosmetic for diagnostics; removing one changes what
				// tools show, not how the view behaves.
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((questionBinding = new global::Xamarin.Forms.Xaml.BindingExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 143, 35);
				global::Xamarin.Forms.Xaml.StaticResourceExtension templateResource;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((templateResource = new global::Xamarin.Forms.Xaml.StaticResourceExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 144, 35);
				global::Xamarin.Forms.Xaml.BindingExtension valueBinding;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((valueBinding = new global::Xamarin.Forms.Xaml.BindingExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 145, 35);
				global::DralaRix.Forms.Controls.QuestionViews.PassFailQuestionView questionView;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((questionView = new global::DralaRix.Forms.Controls.QuestionViews.PassFailQuestionView ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 142, 10);
				// Every call creates its own scope, so names declared in one item's template never
				// collide with another item's.
				var nameScope = new global::Xamarin.Forms.Internals.NameScope ();
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (questionView, nameScope);
				// Binding to "." hands the entire data item to Question, so the view can read any
				// field of it.
				questionBinding.Path = ".";
				global::Xamarin.Forms.BindingBase questionBindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)questionBinding).ProvideValue (null);
				((global::Xamarin.Forms.BindableObject)questionView).SetBinding (global::DralaRix.Forms.Controls.QuestionViews.PassFailQuestionView.QuestionProperty, questionBindingBase);
				// The same key the currency loader uses, so pass/fail views share one control
				// template and one look.
				templateResource.Key = "FormQuestionTemplate";
				var resourceServices = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();

				// The view comes first in the chain, then parentValues in order, so the search
				// starts at the view and moves outward. The target property is the control
				// template property that receives the result.
				var valueTargetProvider = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object [] { questionView }.Concat (parentValues).ToArray ()
					, global::Xamarin.Forms.TemplatedView.ControlTemplateProperty
					, nameScope
				);
				// Registered twice because the static resource lookup asks for both services and
				// this provider supplies each.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), valueTargetProvider);
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), valueTargetProvider);
				// The same prefix map appears in every loader here; a prefix added to the XAML
				// must be added to each loader's map to resolve there.
				var namespaceResolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
				namespaceResolver.Add ("", "http://xamarin.com/schemas/2014/forms");
				namespaceResolver.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				namespaceResolver.Add ("d", "http://xamarin.com/schemas/2014/forms/design");
				namespaceResolver.Add ("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
				namespaceResolver.Add ("converters", "clr-namespace:DralaRix.Forms.Converters");
				namespaceResolver.Add ("commonControls", "clr-namespace:DralaRix.Forms.View.CommonControls");
				namespaceResolver.Add ("formsQuestion", "clr-namespace:DralaRix.Forms.Controls.QuestionViews");
				namespaceResolver.Add ("style", "clr-namespace:DralaRix.Forms.Style");
				namespaceResolver.Add ("svgs", "clr-namespace:DralaRix.Forms.Helpers");
				// Resolves prefixed type names against the assembly containing
				// PassFailTemplateLoader.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver),
					new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (
						namespaceResolver
					, typeof(ObratraFormsResourceDictionary.PassFailTemplateLoader).GetTypeInfo ().Assembly
					));
				// This position is reported if the "FormQuestionTemplate" lookup fails.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (144, 35)));

				// Fails with an exception if the key is missing or the resource is not a
				// ControlTemplate; nothing after this point runs in that case.
				var frameTemplate = ((global::Xamarin.Forms.Xaml.IMarkupExtension)templateResource).ProvideValue (resourceServices);
				((global::Xamarin.Forms.TemplatedView)questionView).ControlTemplate = (global::Xamarin.Forms.ControlTemplate)frameTemplate;
				// Binds the PassFail Value property to the item's Value, after the template
				// exists.
				valueBinding.Path = "Value";
				global::Xamarin.Forms.BindingBase valueBindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)valueBinding).ProvideValue (null);
				((global::Xamarin.Forms.BindableObject)questionView).SetBinding (global::DralaRix.Forms.Views.Controls.PassFail.ValueProperty, valueBindingBase);
				((global::Xamarin.Forms.BindableObject)questionView).SetValue (global::DralaRix.Forms.Views.Controls.PassFail.PassTextProperty, "Pass");
				((global::Xamarin.Forms.BindableObject)questionView).SetValue (global::DralaRix.Forms.Views.Controls.PassFail.FailTextProperty, "Fail");
				// The labels "Pass" and "Fail" are set as fixed values, not bound, so every
				// pass/fail question shows the same two texts.
				return questionView;
			}
		}

		/// <summary>
		/// Builds the view for yes/no questions: a YesNoQuestionView driven through the PassFail
		/// properties, with the labels replaced.
		/// </summary>
		private sealed class YesNoTemplateLoader {
			/// <summary>
			/// Like the other loaders, it is usable only after parentValues has been assigned.
			/// </summary>
			public YesNoTemplateLoader (){}

			/// <summary>
			/// Concatenated after the view into the lookup chain; a null array makes
			/// LoadDataTemplate throw.
			/// </summary>
			internal object[] parentValues;

			/// <summary>
			/// Holds the resource dictionary instance this loader belongs to.
			/// </summary>
			internal ObratraFormsResourceDictionary root;

			/// <summary>
			/// Returns a new YesNoQuestionView on every call. Its wiring is identical to the
			/// pass/fail loader up to the label texts.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				global::Xamarin.Forms.Xaml.BindingExtension questionBinding;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((questionBinding = new global::Xamarin.Forms.Xaml.BindingExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 153, 35);
				global::Xamarin.Forms.Xaml.StaticResourceExtension templateResource;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((templateResource = new global::Xamarin.Forms.Xaml.StaticResourceExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 154, 35);
				global::Xamarin.Forms.Xaml.BindingExtension valueBinding;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((valueBinding = new global::Xamarin.Forms.Xaml.BindingExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 155, 35);
				global::DralaRix.Forms.Controls.QuestionViews.YesNoQuestionView questionView;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((questionView = new global::DralaRix.Forms.Controls.QuestionViews.YesNoQuestionView ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 152, 10);
				// A fresh name scope per call, set on the view before any binding or template is
				// applied.
				var nameScope = new global::Xamarin.Forms.Internals.NameScope ();
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (questionView, nameScope);
				// The item itself becomes Question, through the PassFailQuestionView
				// QuestionProperty passed below.
				questionBinding.Path = ".";
				global::Xamarin.Forms.BindingBase questionBindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)questionBinding).ProvideValue (null);
				((global::Xamarin.Forms.BindableObject)questionView).SetBinding (global::DralaRix.Forms.Controls.QuestionViews.PassFailQuestionView.QuestionProperty, questionBindingBase);
				// Shares the "FormQuestionTemplate" control template with the other question
				// views.
				templateResource.Key = "FormQuestionTemplate";
				var resourceServices = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();

				// The search starts at the view and continues through parentValues in order.
				var valueTargetProvider = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object [] { questionView }.Concat (parentValues).ToArray ()
					, global::Xamarin.Forms.TemplatedView.ControlTemplateProperty
					, nameScope
				);
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), valueTargetProvider);
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), valueTargetProvider);
				// Prefix map used only by the type resolver registered just after it.
				var namespaceResolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
				namespaceResolver.Add ("", "http://xamarin.com/schemas/2014/forms");
				namespaceResolver.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				namespaceResolver.Add ("d", "http://xamarin.com/schemas/2014/forms/design");
				namespaceResolver.Add ("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
				namespaceResolver.Add ("converters", "clr-namespace:DralaRix.Forms.Converters");
				namespaceResolver.Add ("commonControls", "clr-namespace:DralaRix.Forms.View.CommonControls");
				namespaceResolver.Add ("formsQuestion", "clr-namespace:DralaRix.Forms.Controls.QuestionViews");
				namespaceResolver.Add ("style", "clr-namespace:DralaRix.Forms.Style");
				namespaceResolver.Add ("svgs", "clr-namespace:DralaRix.Forms.Helpers");
				// Prefixed types resolve against the assembly containing YesNoTemplateLoader.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver),
					new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (
						namespaceResolver
					, typeof(ObratraFormsResourceDictionary.YesNoTemplateLoader).GetTypeInfo ().Assembly
					));
				// Position reported with any failure of the lookup below.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (154, 35)));

				// A missing key or a non-ControlTemplate resource stops the method here with an
				// exception.
				var frameTemplate = ((global::Xamarin.Forms.Xaml.IMarkupExtension)templateResource).ProvideValue (resourceServices);
				((global::Xamarin.Forms.TemplatedView)questionView).ControlTemplate = (global::Xamarin.Forms.ControlTemplate)frameTemplate;
				// Value goes through the PassFail Value property, so a yes/no answer is stored the
				// same way as a pass/fail one; only the texts set after it differ, "Yes" and "No"
				// in place of "Pass" and "Fail".
				valueBinding.Path = "Value";
				global::Xamarin.Forms.BindingBase valueBindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)valueBinding).ProvideValue (null);
				((global::Xamarin.Forms.BindableObject)questionView).SetBinding (global::DralaRix.Forms.Views.Controls.PassFail.ValueProperty, valueBindingBase);
				((global::Xamarin.Forms.BindableObject)questionView).SetValue (global::DralaRix.Forms.Views.Controls.PassFail.PassTextProperty, "Yes");
				((global::Xamarin.Forms.BindableObject)questionView).SetValue (global::DralaRix.Forms.Views.Controls.PassFail.FailTextProperty, "No");
				// The caller receives the configured view as object.
				return questionView;
			}
		}

		/// <summary>
		/// Builds the view for yes/no questions that also allow a not-applicable answer. It matches
		/// YesNoTemplateLoader except for one extra property set at the end.
		/// </summary>
		private sealed class YesNoNATemplateLoader {
			/// <summary>
			/// Needs parentValues assigned after construction, before LoadDataTemplate.
			/// </summary>
			public YesNoNATemplateLoader (){}

			/// <summary>
			/// Searched after the view by the static resource lookup; it must be non-null for
			/// Concat.
			/// </summary>
			internal object[] parentValues;

			/// <summary>
			/// Holds the resource dictionary instance this loader belongs to.
			/// </summary>
			internal ObratraFormsResourceDictionary root;

			/// <summary>
			/// Returns a new YesNoQuestionView per call, wired like the yes/no loader, and
			/// additionally turns on the not-applicable option.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				global::Xamarin.Forms.Xaml.BindingExtension questionBinding;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((questionBinding = new global::Xamarin.Forms.Xaml.BindingExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 163, 35);
				global::Xamarin.Forms.Xaml.StaticResourceExtension templateResource;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((templateResource = new global::Xamarin.Forms.Xaml.StaticResourceExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 164, 35);
				global::Xamarin.Forms.Xaml.BindingExtension valueBinding;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((valueBinding = new global::Xamarin.Forms.Xaml.BindingExtension ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 165, 35);
				global::DralaRix.Forms.Controls.QuestionViews.YesNoQuestionView questionView;
				global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo ((questionView = new global::DralaRix.Forms.Controls.QuestionViews.YesNoQuestionView ()), new global::System.Uri ("ObratraFormsResourceDictionary.xaml" + ";assembly=" + "DralaRix.Forms", global::System.UriKind.RelativeOrAbsolute), 162, 10);
				// Own name scope per instance, as in every loader here.
				var nameScope = new global::Xamarin.Forms.Internals.NameScope ();
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (questionView, nameScope);
				// "." passes the whole data item into Question.
				questionBinding.Path = ".";
				global::Xamarin.Forms.BindingBase questionBindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)questionBinding).ProvideValue (null);
				((global::Xamarin.Forms.BindableObject)questionView).SetBinding (global::DralaRix.Forms.Controls.QuestionViews.PassFailQuestionView.QuestionProperty, questionBindingBase);
				// Same shared control template key as every loader here.
				templateResource.Key = "FormQuestionTemplate";
				var resourceServices = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();

				// The view followed by parentValues forms the chain searched for
				// "FormQuestionTemplate".
				var valueTargetProvider = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object [] { questionView }.Concat (parentValues).ToArray ()
					, global::Xamarin.Forms.TemplatedView.ControlTemplateProperty
					, nameScope
				);
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), valueTargetProvider);
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), valueTargetProvider);
				// Identical prefix map to the other loaders; keep them in step when the XAML
				// prefixes change.
				var namespaceResolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
				namespaceResolver.Add ("", "http://xamarin.com/schemas/2014/forms");
				namespaceResolver.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				namespaceResolver.Add ("d", "http://xamarin.com/schemas/2014/forms/design");
				namespaceResolver.Add ("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
				namespaceResolver.Add ("converters", "clr-namespace:DralaRix.Forms.Converters");
				namespaceResolver.Add ("commonControls", "clr-namespace:DralaRix.Forms.View.CommonControls");
				namespaceResolver.Add ("formsQuestion", "clr-namespace:DralaRix.Forms.Controls.QuestionViews");
				namespaceResolver.Add ("style", "clr-namespace:DralaRix.Forms.Style");
				namespaceResolver.Add ("svgs", "clr-namespace:DralaRix.Forms.Helpers");
				// Prefixed types resolve against the assembly containing YesNoNATemplateLoader.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver),
					new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (
						namespaceResolver
					, typeof(ObratraFormsResourceDictionary.YesNoNATemplateLoader).GetTypeInfo ().Assembly
					));
				// Position attached to errors from the lookup that follows.
				resourceServices.Add (typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (164, 35)));

				// Throws if the key is missing or the resource is not a ControlTemplate.
				var frameTemplate = ((global::Xamarin.Forms.Xaml.IMarkupExtension)templateResource).ProvideValue (resourceServices);
				((global::Xamarin.Forms.TemplatedView)questionView).ControlTemplate = (global::Xamarin.Forms.ControlTemplate)frameTemplate;
				// Binds Value first, then sets "Yes" and "No" and finally IncludeNA to true; that
				// last setting is the only difference from the plain yes/no view.
				valueBinding.Path = "Value";
				global::Xamarin.Forms.BindingBase valueBindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)valueBinding).ProvideValue (null);
				((global::Xamarin.Forms.BindableObject)questionView).SetBinding (global::DralaRix.Forms.Views.Controls.PassFail.ValueProperty, valueBindingBase);
				((global::Xamarin.Forms.BindableObject)questionView).SetValue (global::DralaRix.Forms.Views.Controls.PassFail.PassTextProperty, "Yes");
				((global::Xamarin.Forms.BindableObject)questionView).SetValue (global::DralaRix.Forms.Views.Controls.PassFail.FailTextProperty, "No");
				((global::Xamarin.Forms.BindableObject)questionView).SetValue (global::DralaRix.Forms.Views.Controls.PassFail.IncludeNAProperty, true);
				// Hands the view back to the caller as object.
				return questionView;
			}
		}

		private sealed partial class RatingTemplateLoader {
			/// <summary>
			/// Takes no arguments; parentValues has to be filled in separately.
			/// </summary>
			public RatingTemplateLoader (){}

			/// <summary>
			/// Objects placed after the view in the resource lookup chain, searched in array order.
			/// </summary>
			internal object[] parentValues;

			/// <summary>
			/// Holds the resource dictionary instance this loader belongs to.
			/// </summary>
			internal ObratraFormsResourceDictionary root;
		}
	}
}
