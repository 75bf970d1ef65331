/*
 * Supplies the review view with text properties that pass fixed keys to T.Get, commands that
 * forward to ContentModel, and data templates for note rows. The commands and templates are
 * created on first read and kept in backing fields, so every later read and binding gets the same
 * instance. The note-attachments row is built in code. Its styles and converter come through
 * FindResource, which checks this view's resources and then the application's.
 */
using System;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.ViewModel;
using Field.Models;
using Field.Models.ListModels;
using Field.Strings;
using Prism.Unity;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    public partial class ReviewView : ContentView
    {
        /// <summary>
        /// Each of these text properties calls T.Get again on every read with its fixed key;
        /// nothing is cached, so a binding that re-reads one gets whatever T.Get returns at that
        /// moment.
        /// </summary>
        public string DailyLogApprovalStatus => T.Get("DailyLog_ApprovalStatus");
        public string Attachments => T.Get("DailyLog_Attachments");
        public string BlackReportedHours => T.Get("DailyLog_BlackReportedHours");
        public string ClickToReject => T.Get("DailyLog_ClickToReject");
        public string ClickToApprove => T.Get("DailyLog_ClickToApprove");
        public string CrewHours => T.Get("DailyLog_CrewHours");
        public string DailyLog => T.Get("DailyLog_HdrDailyLog");
        public string Equipment => T.Get("DailyLog_Equipment");
        public string Labor => T.Get("DailyLog_Labor");
        public string LaborHours => T.Get("DailyLog_LaborHours");
        public string NoNotes => T.Get("DailyLog_NoNotes");
        public string NoEquipment => T.Get("DailyLog_NoEquipment");
        public string NoLabor => T.Get("DailyLog_NoLabor");
        public string NoProduction => T.Get("DailyLog_NoProduction");
        public string Notes => T.Get("DailyLog_Notes");
        public string OvertimeHours => T.Get("DailyLog_OvertimeHours");
        public string Production => T.Get("DailyLog_Production");
        public string Rejected => T.Get("DailyLog_Rejected");
        public string RedoReason => T.Get("DailyLog_RedoReason");
        public string RedoReasonPlaceholder => T.Get("DailyLog_RedoReasonPlaceholder");
        public string RedoReasonReviewerPlaceholder => T.Get("DailyLog_RedoReasonReviewerPlaceholder");
        public string Reject => T.Get("DailyLog_Reject");
        public string RejectForSimpleWorkHours => T.Get("DailyLog_RejectForSimpleWorkHours");
        public string RotatedInHours => T.Get("DailyLog_RotatedInHours");
        public string RotatedOutHours => T.Get("DailyLog_RotatedOutHours");
        public string ViewPriorHours => T.Get("DailyLog_ViewPriorHours");
        public string WorkingHours => T.Get("DailyLog_WorkingHours");

        #region Commands

        /// <summary>
        /// Created on the first read of AttachmentTapped and reused after that. It is built as the
        /// generic Command&lt;AttachmentDetailsDto&gt;, so the command parameter from the tapped
        /// element is treated as that type and handed to ContentModel.ViewAttachment.
        /// </summary>
        Command _attachmentTapped;
        public Command AttachmentTapped =>
            _attachmentTapped ??
            (_attachmentTapped = new Command<AttachmentDetailsDto>(attachment => ContentModel.ViewAttachment(attachment)));

        /// <summary>
        /// Cached the same way; the async lambda awaits ContentModel.ViewPriorHoursAsync each time
        /// the command runs.
        /// </summary>
        Command _viewPriorHoursCommand;
        public Command ViewPriorHoursCommand =>
            _viewPriorHoursCommand ??
            (_viewPriorHoursCommand =
                new Command(async () => await ContentModel.ViewPriorHoursAsync()));
        #endregion

        #region Templates

        /// <summary>
        /// Only the template is cached; its factory builds a fresh NoteReviewCell for every item it
        /// renders.
        /// </summary>
        DataTemplate _noteReviewTemplate;
        DataTemplate NoteReviewTemplate =>
            _noteReviewTemplate ??
            (_noteReviewTemplate = new DataTemplate(() => new NoteReviewCell()));

        DataTemplate _noteAttachmentsTemplate;
        DataTemplate NoteAttachmentsTemplate =>
            _noteAttachmentsTemplate ??
            (_noteAttachmentsTemplate = new DataTemplate(CreateNoteAttachmentsView));

        /// <summary>
        /// Factory for NoteAttachmentsTemplate, run once per rendered item. Binding paths are
        /// relative to that item's binding context, which needs Item.Caller, Item.Description and
        /// Attachments.
        /// </summary>
        object CreateNoteAttachmentsView()
        {
            var layout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(15, 0, 0, 0)
            };

            var callerLabel = new Label { Style = FindResource<Style>("CellTitle") };
            callerLabel.SetBinding(Label.TextProperty, "Item.Caller");
            layout.Children.Add(callerLabel);

            var descriptionLabel = new Label { Style = FindResource<Style>("CellDescription") };
            descriptionLabel.SetBinding(Label.TextProperty, "Item.Description");
            layout.Children.Add(descriptionLabel);

            var attachmentList = new AttachmentList { Padding = new Thickness(0, 5, 0, 5) };
            // Visibility comes from passing Attachments through ListCountToBooleanConverter, and
            // the next binding feeds the same collection to the list's AttachmentsProperty.
            attachmentList.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Attachments", converter: FindResource<IValueConverter>("ListCountToBooleanConverter")));
            attachmentList.SetBinding(AttachmentList.AttachmentsProperty, "Attachments");
            layout.Children.Add(attachmentList);

            var divider = new BoxView { Style = FindResource<Style>("Divider") };
            layout.Children.Add(divider);

            return layout;
        }

        /// <summary>
        /// Searches this view's Resources first, so a local entry overrides an application entry
        /// with the same key. A key whose value is not a TResource counts as absent, and the search
        /// moves on to the application dictionary.
        /// </summary>
        TResource FindResource<TResource>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value) && value is TResource local)
                return local;

            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out value) && value is TResource global)
                return global;

            // With no match in either dictionary this returns default, which is null for Style and
            // IValueConverter.
            return default(TResource);
        }
        #endregion
    }
}
