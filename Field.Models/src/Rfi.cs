/*
 * Defines the Rfi model, a record that is stored in the SQLite table "Rfi" and also serves as a
 * change-notifying object for bindings. Each setter compares the incoming value with its backing
 * field and returns early when they are equal. Otherwise it stores the value and raises
 * PropertyChanged through OnPropertyChanged. Some setters first raise notifications for the
 * computed properties RelatedRecordDisplay and WorkItemProject, because those have no setters of
 * their own. Properties marked [Ignore] are left out of the SQLite mapping and hold display
 * values. Equality and hashing depend on Id alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Field.DTOs;
using Field.Models.Enums;
using Field.Models.Interfaces;
using Field.Models.PullQueryParams;
using SQLite;

namespace Field.Models {
	/// <summary>
	/// The table name given here and the TableName constant below are the same string; if one is
	/// changed without the other, code that uses the constant will no longer name this table.
	/// </summary>
	[Table ("Rfi")]
	public class Rfi : OfflineModelBase, IEquatable<Rfi>, INotifyPropertyChanged, IProjectItemModel {
		public const string TableName = "Rfi";

		long id;

		/// <summary>
		/// Id is the only input to Equals and GetHashCode. Changing it while the object sits in a
		/// HashSet or dictionary key changes its hash, and lookups will then miss it.
		/// </summary>
		public long Id {
			get { return id; }
			set {
				if (id == value)
					return;
				id = value;
				OnPropertyChanged ();
			}
		}

		int enterpriseId;

		public int EnterpriseId {
			get { return enterpriseId; }
			set {
				if (enterpriseId == value)
					return;
				enterpriseId = value;
				OnPropertyChanged ();
			}
		}

		long businessUnitId;

		public long BusinessUnitId {
			get { return businessUnitId; }
			set {
				if (businessUnitId == value)
					return;
				businessUnitId = value;
				OnPropertyChanged ();
			}
		}

		int? companyId;

		/// <summary>
		/// A nullable int is compared with ==, so assigning null when the value is already null
		/// counts as no change and raises nothing.
		/// </summary>
		public int? CompanyId {
			get { return companyId; }
			set {
				if (companyId == value)
					return;
				companyId = value;
				OnPropertyChanged ();
			}
		}

		int projectId;

		public int ProjectId {
			get { return projectId; }
			set {
				if (projectId == value)
					return;
				projectId = value;
				OnPropertyChanged ();
			}
		}

		/// <summary>
		/// MaxLength describes the column size to the SQLite mapping. This setter does not check or
		/// trim the length itself.
		/// </summary>
		[MaxLength (20)]
		public string Number {
			get { return number; }
			set {
				// The comparison is ordinal, so "a" and "A" count as different values and raise
				// events, while null compared with null counts as equal.
				if (string.Equals (number, value, StringComparison.Ordinal))
					return;
				number = value;
				// RelatedRecordDisplay is built from Number, so listeners are told it changed
				// before Number's own notification is raised.
				OnPropertyChanged (nameof (RelatedRecordDisplay));
				OnPropertyChanged ();
			}
		}

		[MaxLength (60)]
		public string Subject {
			get { return subject; }
			set {
				if (string.Equals (subject, value, StringComparison.Ordinal))
					return;
				subject = value;
				OnPropertyChanged (nameof (RelatedRecordDisplay));
				OnPropertyChanged ();
			}
		}

		/// <summary>
		/// Question and QuestionHtml are separate values, as are Suggestion and SuggestionHtml. No
		/// setter derives one from the other, so callers must set both to keep them consistent.
		/// </summary>
		public string Question {
			get { return question; }
			set {
				if (string.Equals (question, value, StringComparison.Ordinal))
					return;
				question = value;
				OnPropertyChanged ();
			}
		}

		public string QuestionHtml {
			get { return questionHtml; }
			set {
				if (string.Equals (questionHtml, value, StringComparison.Ordinal))
					return;
				questionHtml = value;
				OnPropertyChanged ();
			}
		}

		public string Suggestion {
			get { return suggestion; }
			set {
				if (string.Equals (suggestion, value, StringComparison.Ordinal))
					return;
				suggestion = value;
				OnPropertyChanged ();
			}
		}

		public string SuggestionHtml {
			get { return suggestionHtml; }
			set {
				if (string.Equals (suggestionHtml, value, StringComparison.Ordinal))
					return;
				suggestionHtml = value;
				OnPropertyChanged ();
			}
		}

		/// <summary>
		/// The property is named DateDue while its backing field is dueDate. The property name is
		/// what the SQLite mapping and the PropertyChanged name use.
		/// </summary>
		public DateTimeOffset? DateDue {
			get { return dueDate; }
			set {
				if (dueDate == value)
					return;
				dueDate = value;
				OnPropertyChanged ();
			}
		}

		public DateTimeOffset? SentDate {
			get { return sentDate; }
			set {
				if (sentDate == value)
					return;
				sentDate = value;
				OnPropertyChanged ();
			}
		}

		public DateTimeOffset? ForwardedDate {
			get { return forwardedDate; }
			set {
				if (forwardedDate == value)
					return;
				forwardedDate = value;
				OnPropertyChanged ();
			}
		}

		public DateTimeOffset? RespondedDate {
			get { return respondedDate; }
			set {
				if (respondedDate == value)
					return;
				respondedDate = value;
				OnPropertyChanged ();
			}
		}

		public DateTimeOffset? AnswerMarkedDate {
			get { return answerMarkedDate; }
			set {
				if (answerMarkedDate == value)
					return;
				answerMarkedDate = value;
				OnPropertyChanged ();
			}
		}

		/// <summary>
		/// This value is not nullable, so an instance that was never assigned holds
		/// default(DateTimeOffset), the minimum value, rather than null.
		/// </summary>
		public DateTimeOffset CreatedDateTime {
			get { return createdDateTime; }
			set {
				if (createdDateTime == value)
					return;
				createdDateTime = value;
				OnPropertyChanged ();
			}
		}

		public DateTimeOffset UpdatedDateTime {
			get { return updatedDateTime; }
			set {
				if (updatedDateTime == value)
					return;
				updatedDateTime = value;
				OnPropertyChanged ();
			}
		}

		public WorkflowState WorkflowState {
			get { return workflowState; }
			set {
				if (workflowState == value)
					return;
				workflowState = value;
				OnPropertyChanged ();
			}
		}

		public long? DocumentTypeId {
			get { return documentTypeId; }
			set {
				if (documentTypeId == value)
					return;
				documentTypeId = value;
				OnPropertyChanged ();
			}
		}

		public long? StatusCodeId {
			get { return statusCodeId; }
			set {
				if (statusCodeId == value)
					return;
				statusCodeId = value;
				OnPropertyChanged ();
			}
		}

		public long? SpecSectionId {
			get { return specSectionId; }
			set {
				if (specSectionId == value)
					return;
				specSectionId = value;
				OnPropertyChanged ();
			}
		}

		public string DrawingReference {
			get { return drawingReference; }
			set {
				if (string.Equals (drawingReference, value, StringComparison.Ordinal))
					return;
				drawingReference = value;
				OnPropertyChanged ();
			}
		}

		public Guid AuthorUserId {
			get { return authorUserId; }
			set {
				if (authorUserId == value)
					return;
				authorUserId = value;
				OnPropertyChanged ();
			}
		}

		public Guid? FromAssignmentId {
			get { return fromAssignmentId; }
			set {
				if (fromAssignmentId == value)
					return;
				fromAssignmentId = value;
				OnPropertyChanged ();
			}
		}

		public AssignmentType FromAssignmentType {
			get { return fromAssignmentType; }
			set {
				if (fromAssignmentType == value)
					return;
				fromAssignmentType = value;
				OnPropertyChanged ();
			}
		}

		public Guid? ToAssignmentId {
			get { return toAssignmentId; }
			set {
				if (toAssignmentId == value)
					return;
				toAssignmentId = value;
				OnPropertyChanged ();
			}
		}

		public AssignmentType ToAssignmentType {
			get { return toAssignmentType; }
			set {
				if (toAssignmentType == value)
					return;
				toAssignmentType = value;
				OnPropertyChanged ();
			}
		}

		/// <summary>
		/// The four Assigned* properties use the rec-prefixed fields, which are separate from the
		/// From/To assignment fields above. Setting one pair never updates the other.
		/// </summary>
		public Guid? AssignedFromAssignmentId {
			get { return recAssignedFromAssignmentId; }
			set {
				if (recAssignedFromAssignmentId == value)
					return;
				recAssignedFromAssignmentId = value;
				OnPropertyChanged ();
			}
		}

		public AssignmentType AssignedFromAssignmentType {
			get { return recAssignedFromAssignmentType; }
			set {
				if (recAssignedFromAssignmentType == value)
					return;
				recAssignedFromAssignmentType = value;
				OnPropertyChanged ();
			}
		}

		public Guid? AssignedToAssignmentId {
			get { return recAssignedToAssignmentId; }
			set {
				if (recAssignedToAssignmentId == value)
					return;
				recAssignedToAssignmentId = value;
				OnPropertyChanged ();
			}
		}

		public AssignmentType AssignedToAssignmentType {
			get { return recAssignedToAssignmentType; }
			set {
				if (recAssignedToAssignmentType == value)
					return;
				recAssignedToAssignmentType = value;
				OnPropertyChanged ();
			}
		}

		public Guid CreatedByContactId {
			get { return createdByContactId; }
			set {
				if (createdByContactId == value)
					return;
				createdByContactId = value;
				OnPropertyChanged ();
			}
		}

		public Guid UpdatedByContactId {
			get { return updatedByContactId; }
			set {
				if (updatedByContactId == value)
					return;
				updatedByContactId = value;
				OnPropertyChanged ();
			}
		}

		public short Priority {
			get { return priority; }
			set {
				if (priority == value)
					return;
				priority = value;
				OnPropertyChanged ();
			}
		}

		/// <summary>
		/// The cost impact is held in three independent values: this flag, the text in CostImpact
		/// and CostImpactNumeric. None of the setters keeps them in step.
		/// </summary>
		public bool IsCostImpact {
			get { return hasCost; }
			set {
				if (hasCost == value)
					return;
				hasCost = value;
				OnPropertyChanged ();
			}
		}

		public string CostImpact {
			get { return costImpact; }
			set {
				// For strings, == compares values ordinally, so this check gives the same result
				// as the string.Equals checks used elsewhere.
				if (costImpact == value)
					return;
				costImpact = value;
				OnPropertyChanged ();
			}
		}

		public double? CostImpactNumeric {
			get { return costImpactNumeric; }
			set {
				// Nullable double equality treats NaN as unequal to itself, so assigning NaN again
				// still raises PropertyChanged each time.
				if (costImpactNumeric == value)
					return;
				costImpactNumeric = value;
				OnPropertyChanged ();
			}
		}

		/// <summary>
		/// The schedule flag, the text in ScheduleImpact and ScheduleImpactNumeric are set
		/// independently, in the same way as the cost fields.
		/// </summary>
		public bool IsScheduleImpact {
			get { return hasTime; }
			set {
				if (hasTime == value)
					return;
				hasTime = value;
				OnPropertyChanged ();
			}
		}

		public string ScheduleImpact {
			get { return scheduleImpact; }
			set {
				if (scheduleImpact == value)
					return;
				scheduleImpact = value;
				OnPropertyChanged ();
			}
		}

		public long? ScheduleImpactNumeric {
			get { return scheduleImpactNumeric; }
			set {
				if (scheduleImpactNumeric == value)
					return;
				scheduleImpactNumeric = value;
				OnPropertyChanged ();
			}
		}

		public bool IsDrawingImpact {
			get { return hasDrawingImpact; }
			set {
				if (hasDrawingImpact == value)
					return;
				hasDrawingImpact = value;
				OnPropertyChanged ();
			}
		}

		public long ActionAuthorization {
			get { return actionAuthorization; }
			set {
				if (actionAuthorization == value)
					return;
				actionAuthorization = value;
				OnPropertyChanged ();
			}
		}

		public SyncState SyncStatus {
			get { return syncStatus; }
			set {
				if (syncStatus == value)
					return;
				syncStatus = value;
				OnPropertyChanged ();
			}
		}

		/// <summary>
		/// Properties from here on are excluded from the table by [Ignore]. Their values are lost
		/// when a row is loaded again and must be filled in separately.
		/// </summary>
		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ProjectName {
			get { return strProjectName; }
			set {
				if (string.Equals (strProjectName, value, StringComparison.Ordinal))
					return;
				strProjectName = value;
				// WorkItemProject reads ProjectName, so its notification is raised together with
				// this one.
				OnPropertyChanged (nameof (WorkItemProject));
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string DocumentTypeDescription {
			get { return strDocumentTypeDescription; }
			set {
				if (string.Equals (strDocumentTypeDescription, value, StringComparison.Ordinal))
					return;
				strDocumentTypeDescription = value;
				OnPropertyChanged (nameof (RelatedRecordDisplay));
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string SentFromFullName {
			get { return strSentFromFullName; }
			set {
				if (string.Equals (strSentFromFullName, value, StringComparison.Ordinal))
					return;
				strSentFromFullName = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string SentToFullName {
			get { return strSentToFullName; }
			set {
				if (string.Equals (strSentToFullName, value, StringComparison.Ordinal))
					return;
				strSentToFullName = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AuthorFullName {
			get { return strAuthorFullName; }
			set {
				if (string.Equals (strAuthorFullName, value, StringComparison.Ordinal))
					return;
				strAuthorFullName = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public List<string> ParticipantFullNames {
			get { return participantFullNames; }
			set {
				// The check compares list references only. Adding to or removing from the current
				// list raises nothing; only assigning a different list instance notifies
				// listeners.
				if (participantFullNames == value)
					return;
				participantFullNames = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string WorkItemProject {
			// Returns an empty string instead of null when ProjectName is unset, so consumers
			// never receive null.
			get { return ProjectName ?? ""; }
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public bool HasErrorOrPending {
			// Combines two members that this class does not declare. None of the setters here
			// raises a change notification for this property.
			get { return IsPendingSend || HasSendError; }
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string StatusCodeDescription {
			get { return strStatusCodeDescription; }
			set {
				if (string.Equals (strStatusCodeDescription, value, StringComparison.Ordinal))
					return;
				strStatusCodeDescription = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string SpecSectionDescription {
			get { return strSpecSectionDescription; }
			set {
				if (string.Equals (strSpecSectionDescription, value, StringComparison.Ordinal))
					return;
				strSpecSectionDescription = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string SentFromOrganizationName {
			get { return strSentFromOrganizationName; }
			set {
				if (string.Equals (strSentFromOrganizationName, value, StringComparison.Ordinal))
					return;
				strSentFromOrganizationName = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string SentToOrganizationName {
			get { return strSentToOrganizationName; }
			set {
				if (string.Equals (strSentToOrganizationName, value, StringComparison.Ordinal))
					return;
				strSentToOrganizationName = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public List<RfiAdditionalResponder> AdditionalResponders {
			get { return additionalResponders; }
			set {
				if (additionalResponders == value)
					return;
				additionalResponders = value;
				OnPropertyChanged ();
			}
		}

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string RelatedRecordDisplay {
			get {
				// For example, with type "RFI", subject "Door" and number "12" the result is
				// "RFI_Door_12". With a blank number it is "RFI_Door_", keeping the trailing
				// underscore. With all three parts blank it is an empty string.
				var docType = !string.IsNullOrWhiteSpace (DocumentTypeDescription) ? DocumentTypeDescription + "_" : string.Empty;
				var docSubject = !string.IsNullOrWhiteSpace (Subject) ? Subject + "_" : string.Empty;
				var docNumber = !string.IsNullOrWhiteSpace (Number) ? Number : string.Empty;
				return docType + docSubject + docNumber;
			}
		}

		/// <summary>
		/// Two instances with equal Id are equal even if every other field differs. This includes
		/// two unsaved records that both still have Id 0.
		/// </summary>
		public bool Equals(Rfi other) => other != null && Id == other.Id;

		public override bool Equals (object obj)
		{
			// The as cast also accepts subclasses of Rfi, and a null or non-Rfi argument gives
			// false.
			var tRfi = obj as Rfi;
			return tRfi != null && Equals (tRfi);
		}

		/// <summary>
		/// The hash uses only Id, which matches Equals, so equal instances always share a hash
		/// code.
		/// </summary>
		public override int GetHashCode ()
		{
			unchecked {
				return Id.GetHashCode ();
			}
		}

		public override string ToString ()
		{
			// Produces "ClientId:Id -- Subject". A null Subject prints as empty text.
			return string.Format ("{0}:{1} -- {2}", ClientId, Id, Subject);
		}

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// When called without an argument, CallerMemberName supplies the calling property's name.
		/// Setters pass an explicit name to announce the dependent computed properties. With no
		/// subscribers the null-conditional call does nothing.
		/// </summary>
		protected void OnPropertyChanged ([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));
		}

		#endregion

		#region backings

		/// <summary>
		/// The backing fields carry no attributes; the SQLite mapping attributes sit on the
		/// properties above.
		/// </summary>
		string number;

		string subject;

		string question;

		string questionHtml;

		string suggestion;

		string suggestionHtml;

		DateTimeOffset? dueDate;

		DateTimeOffset? sentDate;

		DateTimeOffset? forwardedDate;

		DateTimeOffset? respondedDate;

		DateTimeOffset? answerMarkedDate;

		DateTimeOffset createdDateTime;

		DateTimeOffset updatedDateTime;

		WorkflowState workflowState;

		long? documentTypeId;

		long? statusCodeId;

		long? specSectionId;

		string drawingReference;

		Guid authorUserId;

		Guid? fromAssignmentId;

		AssignmentType fromAssignmentType;

		Guid? toAssignmentId;

		AssignmentType toAssignmentType;

		Guid? recAssignedFromAssignmentId;

		AssignmentType recAssignedFromAssignmentType;

		Guid? recAssignedToAssignmentId;

		AssignmentType recAssignedToAssignmentType;

		Guid createdByContactId;

		Guid updatedByContactId;

		short priority;

		/// <summary>
		/// hasCost, hasTime and hasDrawingImpact back IsCostImpact, IsScheduleImpact and
		/// IsDrawingImpact, so the field names do not match the property names.
		/// </summary>
		bool hasCost;

		string costImpact;

		double? costImpactNumeric;

		bool hasTime;

		string scheduleImpact;

		long? scheduleImpactNumeric;

		bool hasDrawingImpact;

		long actionAuthorization;

		SyncState syncStatus;

		/// <summary>
		/// The str-prefixed fields back the [Ignore] display properties and are never written to
		/// the table.
		/// </summary>
		string strProjectName;

		string strDocumentTypeDescription;

		string strSentFromFullName;

		string strSentToFullName;

		string strAuthorFullName;

		List<string> participantFullNames;

		string strStatusCodeDescription;

		string strSpecSectionDescription;

		string strSentFromOrganizationName;

		string strSentToOrganizationName;

		List<RfiAdditionalResponder> additionalResponders;

		#endregion
	}
}
