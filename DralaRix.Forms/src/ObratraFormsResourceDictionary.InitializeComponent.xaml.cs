using System;
using System.CodeDom.Compiler;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using DralaRix.Forms.Controls.QuestionViews;
using DralaRix.Forms.Converters;

namespace DralaRix.Forms
{
    public partial class ObratraFormsResourceDictionary : global::Xamarin.Forms.ResourceDictionary
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            if (ResourceLoader.IsEnabled && ResourceLoader.CanProvideContentFor(new ResourceLoader.ResourceLoadingQuery
            {
                AssemblyName = typeof(ObratraFormsResourceDictionary).GetTypeInfo().Assembly.GetName(),
                ResourcePath = "ObratraFormsResourceDictionary.xaml",
                Instance = this
            }))
            {
                this.__InitComponentRuntime();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null)
            {
                this.__InitComponentRuntime();
                return;
            }
            this.Add("NullToBooleanConverter", new NullToBooleanConverter());
            this.Add("BooleanNegatedConverter", new BooleanNegatedConverter());
            this.Add("StringNullOrEmptyToBooleanNegatedConverter", new StringNullOrEmptyToBooleanConverter());
            this.Add("BritetecSteelDark", Color.FromRgba(199, 206, 208, (int) byte.MaxValue));
            this.Add("BritetecGravel", Color.FromRgba(113, 120, 122, (int) byte.MaxValue));
            this.Add("BritetecRed300", Color.FromRgba(250, 146, 154, (int) byte.MaxValue));
            Xamarin.Forms.Style rowSpacingStyle = new Xamarin.Forms.Style(typeof (BoxView));
            Setter heightSetter = new Setter();
            heightSetter.Property = VisualElement.HeightRequestProperty;
            heightSetter.Value = 1.0;
            rowSpacingStyle.Setters.Add(heightSetter);
            Setter horizontalOptionsSetter = new Setter();
            horizontalOptionsSetter.Property = Xamarin.Forms.View.HorizontalOptionsProperty;
            horizontalOptionsSetter.Value = LayoutOptions.FillAndExpand;
            rowSpacingStyle.Setters.Add(horizontalOptionsSetter);
            Setter backgroundColorSetter = new Setter();
            backgroundColorSetter.Property = VisualElement.BackgroundColorProperty;
            backgroundColorSetter.Value = this["BritetecSteelDark"];
            rowSpacingStyle.Setters.Add(backgroundColorSetter);
            Setter marginSetter = new Setter();
            marginSetter.Property = Xamarin.Forms.View.MarginProperty;
            marginSetter.Value = new Thickness(0.0, 0.0, -15.0, 0.0);
            rowSpacingStyle.Setters.Add(marginSetter);
            this.Add("RowSpacingStyle", rowSpacingStyle);
            ControlTemplate controlTemplate = new ControlTemplate();
            ((IDataTemplate) controlTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.QuestionTemplateLoader
            {
                parentValues = new object[] { controlTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("FormQuestionTemplate", controlTemplate);
            DataTemplate dropdownTemplate = new DataTemplate();
            ((IDataTemplate) dropdownTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.DropdownTemplateLoader
            {
                parentValues = new object[] { dropdownTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("dropdownTemplate", dropdownTemplate);
            DataTemplate initialsTemplate = new DataTemplate();
            ((IDataTemplate) initialsTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.InitialsTemplateLoader
            {
                parentValues = new object[] { initialsTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("initialsTemplate", initialsTemplate);
            DataTemplate numberTemplate = new DataTemplate();
            ((IDataTemplate) numberTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.NumberTemplateLoader
            {
                parentValues = new object[] { numberTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("numberTemplate", numberTemplate);
            DataTemplate percentTemplate = new DataTemplate();
            ((IDataTemplate) percentTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.PercentTemplateLoader
            {
                parentValues = new object[] { percentTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("percentTemplate", percentTemplate);
            DataTemplate currencyTemplate = new DataTemplate();
            ((IDataTemplate) currencyTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.CurrencyTemplateLoader
            {
                parentValues = new object[] { currencyTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("currencyTemplate", currencyTemplate);
            DataTemplate passFailTemplate = new DataTemplate();
            ((IDataTemplate) passFailTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.PassFailTemplateLoader
            {
                parentValues = new object[] { passFailTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("passFailTemplate", passFailTemplate);
            DataTemplate yesNoTemplate = new DataTemplate();
            ((IDataTemplate) yesNoTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.YesNoTemplateLoader
            {
                parentValues = new object[] { yesNoTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("yesNoTemplate", yesNoTemplate);
            DataTemplate yesNoNATemplate = new DataTemplate();
            ((IDataTemplate) yesNoNATemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.YesNoNATemplateLoader
            {
                parentValues = new object[] { yesNoNATemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("yesNoNATemplate", yesNoNATemplate);
            DataTemplate ratingTemplate = new DataTemplate();
            ((IDataTemplate) ratingTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.RatingTemplateLoader
            {
                parentValues = new object[] { ratingTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("ratingTemplate", ratingTemplate);
            DataTemplate multilineTextTemplate = new DataTemplate();
            ((IDataTemplate) multilineTextTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.MultilineTextTemplateLoader
            {
                parentValues = new object[] { multilineTextTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("multilineTextTemplate", multilineTextTemplate);
            DataTemplate singleLineTextTemplate = new DataTemplate();
            ((IDataTemplate) singleLineTextTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.SingleLineTextTemplateLoader
            {
                parentValues = new object[] { singleLineTextTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("singleLineTextTemplate", singleLineTextTemplate);
            DataTemplate checkboxListTemplate = new DataTemplate();
            ((IDataTemplate) checkboxListTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.CheckboxListTemplateLoader
            {
                parentValues = new object[] { checkboxListTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("checkboxListTemplate", checkboxListTemplate);
            DataTemplate radioButtonTemplate = new DataTemplate();
            ((IDataTemplate) radioButtonTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.RadioButtonTemplateLoader
            {
                parentValues = new object[] { radioButtonTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("radioButtonTemplate", radioButtonTemplate);
            DataTemplate signaturePadTemplate = new DataTemplate();
            ((IDataTemplate) signaturePadTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.SignaturePadTemplateLoader
            {
                parentValues = new object[] { signaturePadTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("signaturePadTemplate", signaturePadTemplate);
            DataTemplate dateTemplate = new DataTemplate();
            ((IDataTemplate) dateTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.DateTemplateLoader
            {
                parentValues = new object[] { dateTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("dateTemplate", dateTemplate);
            DataTemplate timeTemplate = new DataTemplate();
            ((IDataTemplate) timeTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.TimeTemplateLoader
            {
                parentValues = new object[] { timeTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("timeTemplate", timeTemplate);
            DataTemplate checkboxTemplate = new DataTemplate();
            ((IDataTemplate) checkboxTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.CheckboxTemplateLoader
            {
                parentValues = new object[] { checkboxTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("checkboxTemplate", checkboxTemplate);
            DataTemplate pdfTemplate = new DataTemplate();
            ((IDataTemplate) pdfTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.PDFTemplateLoader
            {
                parentValues = new object[] { pdfTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("pdfTemplate", pdfTemplate);
            DataTemplate staticInformationTemplate = new DataTemplate();
            ((IDataTemplate) staticInformationTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.StaticInformationTemplateLoader
            {
                parentValues = new object[] { staticInformationTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("staticInformationTemplate", staticInformationTemplate);
            FormQuestionTemplateSelector questionTemplateSelector = new FormQuestionTemplateSelector();
            questionTemplateSelector.DropdownDataTemplate = (DataTemplate) this["dropdownTemplate"];
            questionTemplateSelector.InitialsDataTemplate = (DataTemplate) this["initialsTemplate"];
            questionTemplateSelector.MultilineTextDataTemplate = (DataTemplate) this["multilineTextTemplate"];
            questionTemplateSelector.SingleLineTextDataTemplate = (DataTemplate) this["singleLineTextTemplate"];
            questionTemplateSelector.NumberDataTemplate = (DataTemplate) this["numberTemplate"];
            questionTemplateSelector.PercentDataTemplate = (DataTemplate) this["percentTemplate"];
            questionTemplateSelector.CurrencyDataTemplate = (DataTemplate) this["currencyTemplate"];
            questionTemplateSelector.PassFailDataTemplate = (DataTemplate) this["passFailTemplate"];
            questionTemplateSelector.YesNoDataTemplate = (DataTemplate) this["yesNoTemplate"];
            questionTemplateSelector.YesNoNADataTemplate = (DataTemplate) this["yesNoNATemplate"];
            questionTemplateSelector.RatingDataTemplate = (DataTemplate) this["ratingTemplate"];
            questionTemplateSelector.CheckboxListDataTemplate = (DataTemplate) this["checkboxListTemplate"];
            questionTemplateSelector.RadioButtonDataTemplate = (DataTemplate) this["radioButtonTemplate"];
            questionTemplateSelector.SignaturePadDataTemplate = (DataTemplate) this["signaturePadTemplate"];
            questionTemplateSelector.DateDataTemplate = (DataTemplate) this["dateTemplate"];
            questionTemplateSelector.TimeDataTemplate = (DataTemplate) this["timeTemplate"];
            questionTemplateSelector.CheckboxDataTemplate = (DataTemplate) this["checkboxTemplate"];
            questionTemplateSelector.PDFDataTemplate = (DataTemplate) this["pdfTemplate"];
            questionTemplateSelector.StaticInformationTemplate = (DataTemplate) this["staticInformationTemplate"];
            this.Add("formQuestionDataTemplateSelector", questionTemplateSelector);
        }
    }
}
