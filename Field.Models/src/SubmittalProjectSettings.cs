/*
 * Holds one project's submittal settings as a SQLite row: identifiers, auto-numbering, review day
 * counts, default approver and reviewer assignments, and reminder settings. MapFromDto builds an
 * instance from a settings DTO, copying each value across and converting the two assignment types
 * to the AssignmentType enum. Every property stores its value through the inherited SetProperty
 * helper.
 */
using Field.Models.Enums;

using SQLite;

using System;

namespace Field.Models
{
	[Table(TableName)]
	public class SubmittalProjectSettings : ModelBase
	{
		/// <summary>
		/// Builds the instance with object-initializer setters, so each assignment goes through
		/// SetProperty. The two casts to AssignmentType accept any underlying number, even one with
		/// no named member, without error. A null dto throws NullReferenceException on the first
		/// read.
		/// </summary>
		public static SubmittalProjectSettings MapFromDto(Field.DTOs.SubmittalProjectSettingsDto dto) => new SubmittalProjectSettings
		{
			ApprovedByDateReviewDayCount = dto.ApprovedByDateReviewDayCount,
			AutoNumberingType = dto.AutoNumberingType,
			ComingDueReminderDaysCount = dto.ComingDueReminderDaysCount,
			ComingDueReminderRecurrence = dto.ComingDueReminderRecurrence,
			DefaultApproverAssignmentId = dto.DefaultApproverAssignmentId,
			DefaultReviewerAssignmentId = dto.DefaultReviewerAssignmentId,
			DefaultApproverAssignmentType = (AssignmentType)dto.DefaultApproverAssignmentType,
			DefaultReviewerAssignmentType = (AssignmentType)dto.DefaultReviewerAssignmentType,
			EnterpriseId = dto.EnterpriseId,
			GlobalEnterpriseId = dto.GlobalEnterpriseId,
			GlobalProjectId = dto.GlobalProjectId,
			Id = dto.Id,
			OverdueReminderRecurrence = dto.OverdueReminderRecurrence,
			ProjectId = dto.ProjectId,
			ReviewDaysEnabled = dto.ReviewDaysEnabled,
			ReviewedByDateReviewDayCount = dto.ReviewedByDateReviewDayCount,
			SubmittedByDateReviewDayCount = dto.SubmittedByDateReviewDayCount
		};



		/// <summary>
		/// The Table attribute above uses this string, so renaming it changes which table rows are
		/// read from and written to.
		/// </summary>
		public const string TableName = "SubmittalProjectSettings";

		int id;
		/// <summary>
		/// Declared new, so it hides an inherited Id: code holding the object as a ModelBase reads
		/// and writes the base member, not this field.
		/// </summary>
		public new int Id
		{
			get => id;
			set => SetProperty(ref id, value);
		}
		int projectId;
		public int ProjectId
		{
			get => projectId;
			set => SetProperty(ref projectId, value);
		}
		/// <summary>
		/// Nullable, unlike ProjectId, so a missing global identifier stays null rather than
		/// becoming 0.
		/// </summary>
		int? globalProjectId;
		public int? GlobalProjectId
		{
			get => globalProjectId;
			set => SetProperty(ref globalProjectId, value);
		}
		int enterpriseId;
		public int EnterpriseId
		{
			get => enterpriseId;
			set => SetProperty(ref enterpriseId, value);
		}
		int? globalEnterpriseId;
		public int? GlobalEnterpriseId
		{
			get => globalEnterpriseId;
			set => SetProperty(ref globalEnterpriseId, value);
		}
		string autoNumberingType;
		public string AutoNumberingType
		{
			get => autoNumberingType;
			set => SetProperty(ref autoNumberingType, value);
		}
		bool reviewDaysEnabled;
		public bool ReviewDaysEnabled
		{
			get => reviewDaysEnabled;
			set => SetProperty(ref reviewDaysEnabled, value);
		}
		/// <summary>
		/// The three day counts are nullable and not tied to ReviewDaysEnabled anywhere in this
		/// class.
		/// </summary>
		int? approvedByDateReviewDayCount;
		public int? ApprovedByDateReviewDayCount
		{
			get => approvedByDateReviewDayCount;
			set => SetProperty(ref approvedByDateReviewDayCount, value);
		}
		int? reviewedByDateReviewDayCount;
		public int? ReviewedByDateReviewDayCount
		{
			get => reviewedByDateReviewDayCount;
			set => SetProperty(ref reviewedByDateReviewDayCount, value);
		}
		int? submittedByDateReviewDayCount;
		public int? SubmittedByDateReviewDayCount
		{
			get => submittedByDateReviewDayCount;
			set => SetProperty(ref submittedByDateReviewDayCount, value);
		}
		/// <summary>
		/// The paired type below is a non-nullable enum, so it keeps a value even when this id is
		/// null.
		/// </summary>
		Guid? defaultApproverAssignmentId;
		public Guid? DefaultApproverAssignmentId
		{
			get => defaultApproverAssignmentId;
			set => SetProperty(ref defaultApproverAssignmentId, value);
		}
		AssignmentType defaultApproverAssignmentType;
		public AssignmentType DefaultApproverAssignmentType
		{
			get => defaultApproverAssignmentType;
			set => SetProperty(ref defaultApproverAssignmentType, value);
		}
		Guid? defaultReviewerAssignmentId;
		public Guid? DefaultReviewerAssignmentId
		{
			get => defaultReviewerAssignmentId;
			set => SetProperty(ref defaultReviewerAssignmentId, value);
		}
		AssignmentType defaultReviewerAssignmentType;
		public AssignmentType DefaultReviewerAssignmentType
		{
			get => defaultReviewerAssignmentType;
			set => SetProperty(ref defaultReviewerAssignmentType, value);
		}
		/// <summary>
		/// The three reminder values are plain ints with no range check, so zero or negative values
		/// from the DTO are stored unchanged.
		/// </summary>
		int comingDueReminderDaysCount;
		public int ComingDueReminderDaysCount
		{
			get => comingDueReminderDaysCount;
			set => SetProperty(ref comingDueReminderDaysCount, value);
		}
		int comingDueReminderRecurrence;
		public int ComingDueReminderRecurrence
		{
			get => comingDueReminderRecurrence;
			set => SetProperty(ref comingDueReminderRecurrence, value);
		}
		int overdueReminderRecurrence;
		public int OverdueReminderRecurrence
		{
			get => overdueReminderRecurrence;
			set => SetProperty(ref overdueReminderRecurrence, value);
		}
	}
}
