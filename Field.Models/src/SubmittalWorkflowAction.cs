/*
 * Stores one submittal workflow action as a row of the SQLite table named by TableName. It is
 * filled either field by field or from a Submittal, whose status, due dates and three assignments
 * it copies. Each property setter writes its backing field and raises a change notification only
 * when the new value differs, so assigning the same value again stays silent. MapToDto turns the
 * stored values into a SubmittalWorkflowActionDto, and equality and hashing rest solely on
 * ClientId from the base class.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using Field.Models.Enums;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// The table attribute reads the public TableName constant, so the mapped table name and the
	/// constant cannot drift apart.
	/// </summary>
	[Table(TableName)]
	public class SubmittalWorkflowAction
		: OfflineModelBase, IEquatable<SubmittalWorkflowAction>
	{
		public const string TableName = "SubmittalWorkflowAction";

		/// <summary>
		/// Hiding each backing field from the debugger leaves only the properties visible, so every
		/// value is inspected once instead of twice.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long _entityId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long? _statusCodeId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid? _upstreamAssignmentId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private AssignmentType _upstreamAssignmentType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid? _downstreamAssignmentId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private AssignmentType _downstreamAssignmentType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid? _itemOwnerAssignmentId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private AssignmentType _itemOwnerAssignmentType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTimeOffset? _submitterDueDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTimeOffset? _approverDueDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _state;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _comment;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _commentHTML;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _notifyRecipients;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _workflowActionType;

		/// <summary>
		/// The parameterless constructor lets the SQLite layer create instances when it reads rows;
		/// every field starts at its default.
		/// </summary>
		public SubmittalWorkflowAction() { }

		/// <summary>
		/// Copies the submittal's Id into EntityId, along with its status, both due dates and the
		/// upstream, downstream and item-owner assignments. State, Comment, CommentHTML,
		/// NotifyRecipients and WorkflowActionType keep their defaults. Because the copy goes
		/// through the setters, a change event fires only for values that differ from the default;
		/// for example, a null StatusCodeId raises none. A null submittal fails at the first
		/// access.
		/// </summary>
		public SubmittalWorkflowAction(Submittal submittal)
		{
			this.EntityId = submittal.Id;
			this.StatusCodeId = submittal.StatusCodeId;
			this.ApproverDueDate = submittal.ApproverDueDate;
			this.SubmitterDueDate = submittal.SubmitterDueDate;
			this.DownstreamAssignmentId = submittal.DownstreamAssignmentId;
			this.DownstreamAssignmentType = submittal.DownstreamAssignmentType;
			this.UpstreamAssignmentId = submittal.UpstreamAssignmentId;
			this.UpstreamAssignmentType = submittal.UpstreamAssignmentType;
			this.ItemOwnerAssignmentId = submittal.ItemOwnerAssignmentId;
			this.ItemOwnerAssignmentType = submittal.ItemOwnerAssignmentType;
		}

		public long EntityId
		{
			get => _entityId;

			set
			{
				if (_entityId != value)
				{
					_entityId = value;
					RaisePropertyChanged(nameof(EntityId));
				}
			}
		}

		public long? StatusCodeId
		{
			get => _statusCodeId;

			set
			{
				// Nullable comparison treats null against 5 as a change but null against null as
				// equal, so clearing an already empty value raises no event.
				if (StatusCodeId != value)
				{
					_statusCodeId = value;
					RaisePropertyChanged(nameof(StatusCodeId));
				}
			}
		}

		public Guid? UpstreamAssignmentId
		{
			get => _upstreamAssignmentId;

			set
			{
				if (UpstreamAssignmentId != value)
				{
					_upstreamAssignmentId = value;
					RaisePropertyChanged(nameof(UpstreamAssignmentId));
				}
			}
		}

		public AssignmentType UpstreamAssignmentType
		{
			get => _upstreamAssignmentType;

			set
			{
				if (_upstreamAssignmentType != value)
				{
					_upstreamAssignmentType = value;
					RaisePropertyChanged(nameof(UpstreamAssignmentType));
				}
			}
		}

		public Guid? DownstreamAssignmentId
		{
			get => _downstreamAssignmentId;

			set
			{
				if (DownstreamAssignmentId != value)
				{
					_downstreamAssignmentId = value;
					RaisePropertyChanged(nameof(DownstreamAssignmentId));
				}
			}
		}

		public AssignmentType DownstreamAssignmentType
		{
			get => _downstreamAssignmentType;

			set
			{
				if (_downstreamAssignmentType != value)
				{
					_downstreamAssignmentType = value;
					RaisePropertyChanged(nameof(DownstreamAssignmentType));
				}
			}
		}

		public Guid? ItemOwnerAssignmentId
		{
			get => _itemOwnerAssignmentId;

			set
			{
				if (ItemOwnerAssignmentId != value)
				{
					_itemOwnerAssignmentId = value;
					RaisePropertyChanged(nameof(ItemOwnerAssignmentId));
				}
			}
		}

		public AssignmentType ItemOwnerAssignmentType
		{
			get => _itemOwnerAssignmentType;

			set
			{
				if (_itemOwnerAssignmentType != value)
				{
					_itemOwnerAssignmentType = value;
					RaisePropertyChanged(nameof(ItemOwnerAssignmentType));
				}
			}
		}

		public DateTimeOffset? SubmitterDueDate
		{
			get => _submitterDueDate;

			set
			{
				if (SubmitterDueDate != value)
				{
					_submitterDueDate = value;
					RaisePropertyChanged(nameof(SubmitterDueDate));
				}
			}
		}

		public DateTimeOffset? ApproverDueDate
		{
			get => _approverDueDate;

			set
			{
				if (ApproverDueDate != value)
				{
					_approverDueDate = value;
					RaisePropertyChanged(nameof(ApproverDueDate));
				}
			}
		}

		public int? State
		{
			get => _state;

			set
			{
				if (State != value)
				{
					_state = value;
					RaisePropertyChanged(nameof(State));
				}
			}
		}

		public string Comment
		{
			get => _comment;

			set
			{
				// Ordinal comparison makes case significant, so changing "ok" to "OK" raises an
				// event, while setting null over null does not.
				if (!string.Equals(this._comment, value, StringComparison.Ordinal))
				{
					_comment = value;
					RaisePropertyChanged(nameof(Comment));
				}
			}
		}

		public string CommentHTML
		{
			get => _commentHTML;

			set
			{
				if (!string.Equals(this._commentHTML, value, StringComparison.Ordinal))
				{
					_commentHTML = value;
					RaisePropertyChanged(nameof(CommentHTML));
				}
			}
		}

		public bool NotifyRecipients
		{
			get => _notifyRecipients;

			set
			{
				if (_notifyRecipients != value)
				{
					_notifyRecipients = value;
					RaisePropertyChanged(nameof(NotifyRecipients));
				}
			}
		}

		public int WorkflowActionType
		{
			get => _workflowActionType;

			set
			{
				if (_workflowActionType != value)
				{
					_workflowActionType = value;
					RaisePropertyChanged(nameof(WorkflowActionType));
				}
			}
		}

		public SubmittalWorkflowActionDto MapToDto()
		{
			// Each assignment becomes a BaseAssignmentDto only when its id has a value. With a
			// null id the DTO field is null, and the matching type is dropped even if it was set.
			// The enum type is cast to short, so an AssignmentType whose value is 2 is sent as 2.
			// EntityId and WorkflowActionType are not part of this mapping.
			var saDto = new SubmittalWorkflowActionDto()
			{
				StatusCodeId = this.StatusCodeId,
				UpstreamAssignment = this.UpstreamAssignmentId != null
					? new BaseAssignmentDto()
					{
						Id = this.UpstreamAssignmentId.Value,
						Type = (short)this.UpstreamAssignmentType,
					}
					: null,
				DownstreamAssignment = this.DownstreamAssignmentId != null
					? new BaseAssignmentDto()
					{
						Id = this.DownstreamAssignmentId.Value,
						Type = (short)this.DownstreamAssignmentType,
					}
					: null,
				ItemOwnerAssignment = this.ItemOwnerAssignmentId != null
					? new BaseAssignmentDto()
					{
						Id = this.ItemOwnerAssignmentId.Value,
						Type = (short)this.ItemOwnerAssignmentType,
					}
					: null,
				State = this.State,
				SubmitterDueDate = this.SubmitterDueDate,
				ApproverDueDate = this.ApproverDueDate,
				Comment = this.Comment,
				CommentHTML = this.CommentHTML,
				NotifyRecipients = this.NotifyRecipients,
			};return saDto;
		}

		public bool Equals(SubmittalWorkflowAction other)
		{
			// Two actions are equal whenever their ClientId matches, whatever their other fields
			// hold, so an edited copy still equals its earlier form.
			return other != null && this.ClientId == other.ClientId;
		}

		public override bool Equals(object obj)
		{
			var other = obj as SubmittalWorkflowAction;
			// The as-cast yields null for an object of any other type, which makes the result
			// false.
			return other != null && Equals(other);
		}

		public override int GetHashCode()
		{
			// Hashing only ClientId keeps hash codes consistent with Equals, so equal actions land
			// in the same bucket of a set or dictionary.
			return this.ClientId.GetHashCode();
		}
	}
}
