/*
 * Declares the bindable properties a host page sets on this related-record list and, at
 * construction, gives RfiRelatedRecordStackList an item template. Each bound item becomes a
 * RelatedRecordCell whose text, icon, selection, pending-send and removability bind to the item's
 * own properties. The cell's delete command instead binds to RemoveRelatedCommand on This, so
 * removal is handled by whatever sets that command.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public partial class RelatedRecordListView : ContentView
    {
        public static readonly BindableProperty RelatedRecordListProperty = BindableProperty.Create(
            "RelatedRecordList",
            typeof(ObservableCollection<RelatedRecordGroup>),
            typeof(RelatedRecordListView));

        public static readonly BindableProperty AddRelatedCommandProperty = BindableProperty.Create(
            "AddRelatedCommand",
            typeof(ICommand),
            typeof(RelatedRecordListView));

        /// <summary>
        /// Defaults to false, so relating records stays off until a binding turns it on, while the
        /// five CanRelateTo flags below default to true.
        /// </summary>
        public static readonly BindableProperty CanRelateRecordsProperty = BindableProperty.Create(
            "CanRelateRecords", 
            typeof(bool), 
            typeof(RelatedRecordListView), 
            false, 
            BindingMode.OneWay);

        public static readonly BindableProperty RemoveRelatedCommandProperty = BindableProperty.Create(
            "RemoveRelatedCommand",
            typeof(ICommand),
            typeof(RelatedRecordListView),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty CanRelateToDrawingsProperty = BindableProperty.Create(
            "CanRelateToDrawings",
            typeof(bool),
            typeof(RelatedRecordListView),
            true,
            BindingMode.OneWay);

        public static readonly BindableProperty CanRelateToFormsProperty = BindableProperty.Create(
            "CanRelateToForms",
            typeof(bool),
            typeof(RelatedRecordListView),
            true,
            BindingMode.OneWay);

        public static readonly BindableProperty CanRelateToIssuesProperty = BindableProperty.Create(
            "CanRelateToIssues",
            typeof(bool),
            typeof(RelatedRecordListView),
            true,
            BindingMode.OneWay);

        public static readonly BindableProperty CanRelateToRFIsProperty = BindableProperty.Create(
            "CanRelateToRFIs",
            typeof(bool),
            typeof(RelatedRecordListView),
            true,
            BindingMode.OneWay);

        public static readonly BindableProperty CanRelateToSubmittalsProperty = BindableProperty.Create(
            "CanRelateToSubmittals",
            typeof(bool),
            typeof(RelatedRecordListView),
            true,
            BindingMode.OneWay);

        public RelatedRecordListView()
        {
            // Must come before the template is set, because RfiRelatedRecordStackList is only
            // assigned by InitializeComponent and would still be null before it.
            InitializeComponent();

            BindableLayout.SetItemTemplate(RfiRelatedRecordStackList, new DataTemplate(() =>
            {
                // The factory runs once per bound item, so each item gets its own cell, and the
                // plain binding paths below resolve against that item as context.
                RelatedRecordCell cell = new RelatedRecordCell();
                cell.SetBinding(RelatedRecordCell.SelectedCommandProperty, new Binding("RelatedRecordSelectedCommand"));
                cell.Margin = new Thickness(5);
                cell.SetBinding(RelatedRecordCell.IsPendingSendProperty, new Binding("IsPendingSend"));
                cell.SetBinding(RelatedRecordCell.SelectedProperty, new Binding("Selected"));
                cell.SetBinding(RelatedRecordCell.DisplayProperty, new Binding("OtherEntityDisplayString"));
                cell.SetBinding(RelatedRecordCell.SvgImageProperty, new Binding("SvgImage"));
                // A relative basis of 0.5 gives each cell half of the flex line's width on tablet
                // and desktop, and 1 gives the full width on phone.
                FlexLayout.SetBasis(cell, new OnIdiom<FlexBasis>
                {
                    Tablet = new FlexBasis(.5f, true),
                    Phone = new FlexBasis(1f, true),
                    Desktop = new FlexBasis(.5f, true)
                });
                cell.SetBinding(RelatedRecordCell.CanDeleteRelatedRecordProperty, new Binding("CanRemove"));
                // Source is This rather than the item, so every cell shares the one
                // RemoveRelatedCommand read from This instead of looking for it on each item.
                cell.SetBinding(RelatedRecordCell.DeleteDrawingLinkCommandProperty, new Binding("RemoveRelatedCommand", source: This));

                return cell;
            }));
        }
    }
}
