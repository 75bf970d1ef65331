/*
 * Holds a snapshot of form inputs as plain settable properties: the selected spec section,
 * document type, package and priority, plain and rich text fields, single and list assignments,
 * and optional dates and lead days. It has no logic or validation of its own.
 */
using System;
using System.Collections.Generic;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Models;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    public class CreateSubmittalStateRestoreData
    {
        public SpecSection SelectedSpecSection { get; set; }
        /// <summary>
        /// String and reference properties have no initializers, so each starts as null until set.
        /// </summary>
        public string NumberText { get; set; }
        public string TitleText { get; set; }
        public DocumentType SelectedDocumentType { get; set; }
        public Assignment SubmitterAssignment { get; set; }
        public Package SelectedPackage { get; set; }
        public RichText DescriptionRichText { get; set; }
        public Assignment ReviewerAssignment { get; set; }
        /// <summary>
        /// These lists start as null rather than empty, so a reader must check for null before
        /// iterating.
        /// </summary>
        public List<Assignment> AdditionalReviewers { get; set; }
        public Assignment ApproverAssignment { get; set; }
        public List<Assignment> AdditionalApprovers { get; set; }
        public List<Assignment> CCList { get; set; }
        public Priority SelectedPriority { get; set; }
        /// <summary>
        /// Nullable, so a missing date stays null instead of defaulting to DateTime.MinValue.
        /// </summary>
        public DateTime? DueOnSiteSelectedDate { get; set; }
        /// <summary>
        /// A nullable short, so it holds either null or a value from -32768 to 32767.
        /// </summary>
        public short? LeadDays { get; set; }
        public DateTime? DueToSubmitterSelectedDate { get; set; }
        public DateTime? DueFromSubmitterSelectedDate { get; set; }
        public DateTime? DueToApproverSelectedDate { get; set; }
        public DateTime? DueFromApproverSelectedDate { get; set; }
        public string ReferenceText { get; set; }
        public RichText NoteRichText { get; set; }
    }
}
