/*
 * Displays one form instance by binding its named child controls to paths under its own
 * FormInstanceViewModel property, and hosts a separately supplied View inside ContentLayout. The
 * constructor wires every child binding once, with this control as the source. Hosted content is
 * placed whenever ViewContent changes and again on each size allocation.
 */
using DralaRix.Forms.Controls.QuestionViews;
using DralaRix.Forms.Converters;
using DralaRix.Forms.ViewModels;
using DralaRix.Forms.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.Views
{
    using View = Xamarin.Forms.View;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ObratraForm : ContentView
    {
        /// <summary>
        /// Defaults to two-way binding, so a value assigned here can flow back to the bound source.
        /// </summary>
        public static BindableProperty FormInstanceViewModelProperty = BindableProperty.Create(
            nameof(FormInstanceViewModel),
            typeof(FormInstanceViewModel),
            typeof(ObratraForm),
            defaultBindingMode: BindingMode.TwoWay);
        public FormInstanceViewModel FormInstanceViewModel
        {
            get { return (FormInstanceViewModel)GetValue(FormInstanceViewModelProperty); }
            set
            {
                // Assigning an instance that Equals the current one returns before SetValue, so no
                // notification is raised.
                if (Equals(FormInstanceViewModel, value)) return;
                SetValue(FormInstanceViewModelProperty, value);
                OnPropertyChanged(nameof(FormInstanceViewModel));
            }
        }

        public static readonly BindableProperty ViewContentProperty =
            BindableProperty.Create(nameof(ViewContent), typeof(View), typeof(ObratraForm), default(View), BindingMode.Default, null, OnContentChanged);

        public View ViewContent
        {
            get { return (View)GetValue(ViewContentProperty); }
            set
            {
                if (Equals(ViewContent, value)) return;
                SetValue(ViewContentProperty, value);
                OnPropertyChanged(nameof(ViewContent));
            }
        }

        public ObratraForm()
        {
            InitializeComponent();
            // Because each binding's source is this control, paths start at FormInstanceViewModel,
            // and replacing that view model re-resolves every child at once. The question object
            // and its Value are bound separately on each question view.
            FormDescriptionQuestion.SetBinding(MultilineTextQuestionView.QuestionProperty, new Binding("FormInstanceViewModel.FormDescriptionQuestion", source: this));
            FormDescriptionQuestion.SetBinding(MultilineText.ValueProperty, new Binding("FormInstanceViewModel.FormDescriptionQuestion.Value", source: this));
            FormStatusQuestion.SetBinding(PassFailQuestionView.QuestionProperty, new Binding("FormInstanceViewModel.FormStatusQuestion", source: this));
            FormStatusQuestion.SetBinding(PassFail.ValueProperty, new Binding("FormInstanceViewModel.FormStatusQuestion.Value", source: this));
            FormQuestionGroups.SetBinding(ItemsView.ItemsSourceProperty, new Binding("FormInstanceViewModel.FormQuestionGroups", source: this));
            AssignTappableItem.SetBinding(Views.CommonControls.TappableSelectedItemControl.SelectedItemProperty, new Binding("FormInstanceViewModel.Assignment", source: this));
            AssignTappableItem.SetBinding(Views.CommonControls.TappableSelectedItemControl.DisplayTextProperty, new Binding("FormInstanceViewModel.AssignmentText", source: this));
        }

        /// <summary>
        /// A null new value, or a value that is not a View, leaves the previous content in place. A
        /// change that arrives before ContentLayout exists is skipped here and placed later by
        /// OnSizeAllocated.
        /// </summary>
        static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var panel = bindable as ObratraForm;
            var content = newValue as View;
            if (panel?.ContentLayout == null || content == null)
                return;
            panel.AddContentToPanel(content);
        }

        /// <summary>
        /// Places ViewContent again on every layout pass, including a value set before
        /// ContentLayout was available.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (ViewContent != null)
            {
                AddContentToPanel(ViewContent);
            }
        }

        private void AddContentToPanel(View content)
        {
            // Clearing first leaves the layout with only the current content as its single child.
            ContentLayout.Children.Clear();
            ContentLayout.Children.Add(content);
        }
    }
}
