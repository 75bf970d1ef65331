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
            this.Add("NullToBooleanConverter", (object) new NullToBooleanConverter());
            this.Add("BooleanNegatedConverter", (object) new BooleanNegatedConverter());
            this.Add("StringNullOrEmptyToBooleanNegatedConverter", (object) new StringNullOrEmptyToBooleanConverter());
            this.Add("BritetecSteelDark", (object) Color.FromRgba(199, 206, 208, (int) byte.MaxValue));
            this.Add("BritetecGravel", (object) Color.FromRgba(113, 120, 122, (int) byte.MaxValue));
            this.Add("BritetecRed300", (object) Color.FromRgba(250, 146, 154, (int) byte.MaxValue));
            Xamarin.Forms.Style forResult = new Xamarin.Forms.Style(typeof (BoxView));
            Setter setter1 = new Setter();
            setter1.Property = VisualElement.HeightRequestProperty;
            setter1.Value = (object) 1.0;
            forResult.Setters.Add(setter1);
            Setter setter2 = new Setter();
            setter2.Property = Xamarin.Forms.View.HorizontalOptionsProperty;
            setter2.Value = (object) LayoutOptions.FillAndExpand;
            forResult.Setters.Add(setter2);
            Setter setter3 = new Setter();
            setter3.Property = VisualElement.BackgroundColorProperty;
            setter3.Value = this["BritetecSteelDark"];
            forResult.Setters.Add(setter3);
            Setter setter4 = new Setter();
            setter4.Property = Xamarin.Forms.View.MarginProperty;
            setter4.Value = (object) new Thickness(0.0, 0.0, -15.0, 0.0);
            forResult.Setters.Add(setter4);
            this.Add("RowSpacingStyle", (object) forResult);
            ControlTemplate controlTemplate = new ControlTemplate();
            ((IDataTemplate) controlTemplate).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.QuestionTemplateLoader
            {
                parentValues = new object[] { controlTemplate, this },
                root = this
            }.LoadDataTemplate);
            this.Add("FormQuestionTemplate", (object) controlTemplate);
            DataTemplate dataTemplate2 = new DataTemplate();
            ((IDataTemplate) dataTemplate2).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.DropdownTemplateLoader
            {
                parentValues = new object[] { dataTemplate2, this },
                root = this
            }.LoadDataTemplate);
            this.Add("dropdownTemplate", (object) dataTemplate2);
            DataTemplate dataTemplate4 = new DataTemplate();
            ((IDataTemplate) dataTemplate4).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.InitialsTemplateLoader
            {
                parentValues = new object[] { dataTemplate4, this },
                root = this
            }.LoadDataTemplate);
            this.Add("initialsTemplate", (object) dataTemplate4);
            DataTemplate dataTemplate6 = new DataTemplate();
            ((IDataTemplate) dataTemplate6).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.NumberTemplateLoader
            {
                parentValues = new object[] { dataTemplate6, this },
                root = this
            }.LoadDataTemplate);
            this.Add("numberTemplate", (object) dataTemplate6);
            DataTemplate dataTemplate8 = new DataTemplate();
            ((IDataTemplate) dataTemplate8).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.PercentTemplateLoader
            {
                parentValues = new object[] { dataTemplate8, this },
                root = this
            }.LoadDataTemplate);
            this.Add("percentTemplate", (object) dataTemplate8);
            DataTemplate dataTemplate10 = new DataTemplate();
            ((IDataTemplate) dataTemplate10).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.CurrencyTemplateLoader
            {
                parentValues = new object[] { dataTemplate10, this },
                root = this
            }.LoadDataTemplate);
            this.Add("currencyTemplate", (object) dataTemplate10);
            DataTemplate dataTemplate12 = new DataTemplate();
            ((IDataTemplate) dataTemplate12).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.PassFailTemplateLoader
            {
                parentValues = new object[] { dataTemplate12, this },
                root = this
            }.LoadDataTemplate);
            this.Add("passFailTemplate", (object) dataTemplate12);
            DataTemplate dataTemplate14 = new DataTemplate();
            ((IDataTemplate) dataTemplate14).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.YesNoTemplateLoader
            {
                parentValues = new object[] { dataTemplate14, this },
                root = this
            }.LoadDataTemplate);
            this.Add("yesNoTemplate", (object) dataTemplate14);
            DataTemplate dataTemplate16 = new DataTemplate();
            ((IDataTemplate) dataTemplate16).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.YesNoNATemplateLoader
            {
                parentValues = new object[] { dataTemplate16, this },
                root = this
            }.LoadDataTemplate);
            this.Add("yesNoNATemplate", (object) dataTemplate16);
            DataTemplate dataTemplate18 = new DataTemplate();
            ((IDataTemplate) dataTemplate18).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.RatingTemplateLoader
            {
                parentValues = new object[] { dataTemplate18, this },
                root = this
            }.LoadDataTemplate);
            this.Add("ratingTemplate", (object) dataTemplate18);
            DataTemplate dataTemplate20 = new DataTemplate();
            ((IDataTemplate) dataTemplate20).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.MultilineTextTemplateLoader
            {
                parentValues = new object[] { dataTemplate20, this },
                root = this
            }.LoadDataTemplate);
            this.Add("multilineTextTemplate", (object) dataTemplate20);
            DataTemplate dataTemplate22 = new DataTemplate();
            ((IDataTemplate) dataTemplate22).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.SingleLineTextTemplateLoader
            {
                parentValues = new object[] { dataTemplate22, this },
                root = this
            }.LoadDataTemplate);
            this.Add("singleLineTextTemplate", (object) dataTemplate22);
            DataTemplate dataTemplate24 = new DataTemplate();
            ((IDataTemplate) dataTemplate24).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.CheckboxListTemplateLoader
            {
                parentValues = new object[] { dataTemplate24, this },
                root = this
            }.LoadDataTemplate);
            this.Add("checkboxListTemplate", (object) dataTemplate24);
            DataTemplate dataTemplate26 = new DataTemplate();
            ((IDataTemplate) dataTemplate26).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.RadioButtonTemplateLoader
            {
                parentValues = new object[] { dataTemplate26, this },
                root = this
            }.LoadDataTemplate);
            this.Add("radioButtonTemplate", (object) dataTemplate26);
            DataTemplate dataTemplate28 = new DataTemplate();
            ((IDataTemplate) dataTemplate28).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.SignaturePadTemplateLoader
            {
                parentValues = new object[] { dataTemplate28, this },
                root = this
            }.LoadDataTemplate);
            this.Add("signaturePadTemplate", (object) dataTemplate28);
            DataTemplate dataTemplate30 = new DataTemplate();
            ((IDataTemplate) dataTemplate30).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.DateTemplateLoader
            {
                parentValues = new object[] { dataTemplate30, this },
                root = this
            }.LoadDataTemplate);
            this.Add("dateTemplate", (object) dataTemplate30);
            DataTemplate dataTemplate32 = new DataTemplate();
            ((IDataTemplate) dataTemplate32).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.TimeTemplateLoader
            {
                parentValues = new object[] { dataTemplate32, this },
                root = this
            }.LoadDataTemplate);
            this.Add("timeTemplate", (object) dataTemplate32);
            DataTemplate dataTemplate34 = new DataTemplate();
            ((IDataTemplate) dataTemplate34).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.CheckboxTemplateLoader
            {
                parentValues = new object[] { dataTemplate34, this },
                root = this
            }.LoadDataTemplate);
            this.Add("checkboxTemplate", (object) dataTemplate34);
            DataTemplate dataTemplate36 = new DataTemplate();
            ((IDataTemplate) dataTemplate36).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.PDFTemplateLoader
            {
                parentValues = new object[] { dataTemplate36, this },
                root = this
            }.LoadDataTemplate);
            this.Add("pdfTemplate", (object) dataTemplate36);
            DataTemplate dataTemplate38 = new DataTemplate();
            ((IDataTemplate) dataTemplate38).LoadTemplate = new Func<object>(new ObratraFormsResourceDictionary.StaticInformationTemplateLoader
            {
                parentValues = new object[] { dataTemplate38, this },
                root = this
            }.LoadDataTemplate);
            this.Add("staticInformationTemplate", (object) dataTemplate38);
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
            this.Add("formQuestionDataTemplateSelector", (object) questionTemplateSelector);
        }
    }
}
