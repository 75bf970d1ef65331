using Field.DTOs;
using Field.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// Notes belonging to a <see cref="DailyLog"/>.
	/// </summary>
	public class DailyLogNote : OfflineModelBase, IEquatable<DailyLogNote>, INotifyPropertyChanged
	{
		public const string TableName = @"DailyLogNote";

		#region Fields

		private long              id;
		private long              dailyLogId;
		private Guid              dailyLogClientId;
		/// <summary>
		/// Enum is carried to and from the DTO as a plain number through casts in the mapping
		/// methods.
		/// </summary>
		private DailyLogNoteType dailyLogNoteTypeId;
		private string            note;
		private string            noteHtml;
		private int               enterpriseId;
		private Guid              createdById;
		private DateTimeOffset    createdDateTime;
		private Guid              updatedById;
		private DateTimeOffset    updatedDateTime;
		private string            lastUpdatedUser;
		private string            lastUpdatedOrg;
		private List<Attachment> attachments;

		#endregion
		
		#region Properties
		/// <summary>
		/// Primary Key
		/// </summary>
		public long Id
		{
			get { return id; }
			set
			{
				//Data has not changed
				if (id == value) return;

				id = value;
				OnPropertyChanged(nameof(Id));
				OnPropertyChanged(nameof(Id));
				OnPropertyChanged(nameof(Id));
				OnPropertyChanged(nameof(Id));
			}
		}

		/// <summary>
		/// Foreign Key to <see cref="DailyLog"/> that this note belongs
		/// </summary>
		public long DailyLogId
		{
			get { return dailyLogId; }
			set
			{
				//Data has not changed
				if (dailyLogId == value) return;

				dailyLogId = value;
				OnPropertyChanged(nameof(DailyLogId));
				OnPropertyChanged(nameof(DailyLogId));
				OnPropertyChanged(nameof(DailyLogId));
				OnPropertyChanged(nameof(DailyLogId));
			}
		}

		/// <summary>
		/// Client Id of the daily log associated with this <see cref="DailyLogNote"/>
		/// </summary>
		public Guid DailyLogClientId
		{
			get { return dailyLogClientId; }
			set
			{
				//Data has not changed
				if (dailyLogClientId == value) return;

				dailyLogClientId = value;
				OnPropertyChanged(nameof(DailyLogClientId));
				OnPropertyChanged(nameof(DailyLogClientId));
				OnPropertyChanged(nameof(DailyLogClientId));
				OnPropertyChanged(nameof(DailyLogClientId));
			}
		}

		/// <summary>
		/// Type of the note.
		/// </summary>
		public DailyLogNoteType DailyLogNoteTypeId
		{
			get { return dailyLogNoteTypeId; }
			set
			{
				if (dailyLogNoteTypeId == value) return;

				dailyLogNoteTypeId = value;
				OnPropertyChanged(nameof(DailyLogNoteTypeId));
				OnPropertyChanged(nameof(DailyLogNoteTypeId));
				OnPropertyChanged(nameof(DailyLogNoteTypeId));
				OnPropertyChanged(nameof(DailyLogNoteTypeId));
			}
		}

		/// <summary>
		/// Plain text of the note.
		/// </summary>
		public string Note
		{
			get { return note; }
			set
			{
				//Data has not changed
				if (string.Equals(note, value, StringComparison.Ordinal)) return;

				note = value;
				OnPropertyChanged(nameof(Note));
				OnPropertyChanged(nameof(Note));
				OnPropertyChanged(nameof(Note));
				OnPropertyChanged(nameof(Note));
			}
		}

		/// <summary>
		/// Encoded content from the rich text editor
		/// </summary>
		public string NoteHtml
		{
			get { return noteHtml; }
			set
			{
				//Data has not changed
				if (string.Equals(noteHtml, value, StringComparison.Ordinal)) return;

				// Set independently of Note; nothing here derives one from the other, so the plain
				// and rich-text forms can differ.
				noteHtml = value;
				OnPropertyChanged(nameof(NoteHtml));
				OnPropertyChanged(nameof(NoteHtml));
				OnPropertyChanged(nameof(NoteHtml));
				OnPropertyChanged(nameof(NoteHtml));
			}
		}
		
		/// <summary>
		/// The Enterprise that created this note.
		/// </summary>
		public int EnterpriseId
		{
			get { return enterpriseId; }
			set
			{
				//Data has not changed
				if (enterpriseId == value) return;

				enterpriseId = value;
				OnPropertyChanged(nameof(EnterpriseId));
				OnPropertyChanged(nameof(EnterpriseId));
				OnPropertyChanged(nameof(EnterpriseId));
				OnPropertyChanged(nameof(EnterpriseId));
			}
		}

		/// <summary>
		/// The user that created the note.
		/// </summary>
		public Guid CreatedById
		{
			get { return createdById; }
			set
			{
				//Data has not changed
				if (createdById == value) return;

				createdById = value;
				OnPropertyChanged(nameof(CreatedById));
				OnPropertyChanged(nameof(CreatedById));
				OnPropertyChanged(nameof(CreatedById));
				OnPropertyChanged(nameof(CreatedById));
			}
		}

		/// <summary>
		/// When the note was created.
		/// </summary>
		public DateTimeOffset CreatedDateTime
		{
			get { return createdDateTime; }
			set
			{
				//Data has not changed
				if (createdDateTime.Equals(value)) return;

				// DateTimeOffset.Equals compares instants, so an offset-only difference is ignored
				// and the old offset kept.
				createdDateTime = value;
				OnPropertyChanged(nameof(CreatedDateTime));
				OnPropertyChanged(nameof(CreatedDateTime));
				OnPropertyChanged(nameof(CreatedDateTime));
				OnPropertyChanged(nameof(CreatedDateTime));
			}
		}

		/// <summary>
		/// The user that updated the note.
		/// </summary>
		public Guid UpdatedById
		{
			get { return updatedById; }
			set
			{
				//Data has not changed
				if (updatedById == value) return;

				updatedById = value;
				OnPropertyChanged(nameof(UpdatedById));
				OnPropertyChanged(nameof(UpdatedById));
				OnPropertyChanged(nameof(UpdatedById));
				OnPropertyChanged(nameof(UpdatedById));
			}
		}

		/// <summary>
		/// When the note was updated.
		/// </summary>
		public DateTimeOffset UpdatedDateTime
		{
			get { return updatedDateTime; }
			set
			{
				//Data has not changed
				if (updatedDateTime.Equals(value)) return;

				updatedDateTime = value;
				OnPropertyChanged(nameof(UpdatedDateTime));
				OnPropertyChanged(nameof(UpdatedDateTime));
				OnPropertyChanged(nameof(UpdatedDateTime));
				OnPropertyChanged(nameof(UpdatedDateTime));
			}
		}

		/// <summary>
		/// Last Updated the Note
		/// </summary>
		[Ignore]
		public string LastUpdatedUser
		{
			// [Ignore] keeps this out of the SQLite table. It is not in the DTO mapping either, so
			// only Copy carries it to another instance.
			get { return lastUpdatedUser; }
			set
			{
				//Data has not changed
				if (string.Equals(lastUpdatedUser, value, StringComparison.Ordinal)) return;

				lastUpdatedUser = value;
				OnPropertyChanged(nameof(LastUpdatedUser));
				OnPropertyChanged(nameof(LastUpdatedUser));
				OnPropertyChanged(nameof(LastUpdatedUser));
				OnPropertyChanged(nameof(LastUpdatedUser));
			}
		}

		/// <summary>
		/// Last Updated Organization for the note
		/// </summary>
		[Ignore]
		public string LastUpdatedOrg
		{
			get { return lastUpdatedOrg; }
			set
			{
				//Data has not changed
				if (string.Equals(lastUpdatedOrg, value, StringComparison.Ordinal)) return;

				lastUpdatedOrg = value;
				OnPropertyChanged(nameof(LastUpdatedOrg));
				OnPropertyChanged(nameof(LastUpdatedOrg));
				OnPropertyChanged(nameof(LastUpdatedOrg));
				OnPropertyChanged(nameof(LastUpdatedOrg));
			}
		}

		/// <summary>
		/// List of attachments for this note
		/// </summary>
		[Ignore]
		public List<Attachment> Attachments
		{
			get { return attachments; }
			set
			{
				//Data has not changed
				if (object.Equals(Attachments, value)) { }
				else
				{
					// Reference comparison: a new list with equal items counts as a change, and
					// in-place edits to the current list never reach this setter.
					attachments = value;
					OnPropertyChanged(nameof(Attachments));
				}

				OnPropertyChanged(nameof(Attachments));
				OnPropertyChanged(nameof(Attachments));
				OnPropertyChanged(nameof(Attachments));
			}
		}

		#endregion

		#region Static_Methods
		/// <summary>
		/// The server's ExternalId is the local ClientId. When it is missing, a new one is
		/// generated, so repeated mapping yields unequal notes. The enum cast does no range check,
		/// so an unknown type number becomes an undefined enum value rather than an error.
		/// DailyLogClientId is left Guid.Empty.
		/// </summary>
		public static DailyLogNote MapFromDto(DailyLogNoteDto noteDto)
		{
			return new DailyLogNote
			{
				Id = noteDto.Id,
				ClientId = noteDto.ExternalId ?? Guid.NewGuid(),
				DailyLogId = noteDto.DailyLogId,
				EnterpriseId = noteDto.EnterpriseId,
				Note = noteDto.Note,
				NoteHtml = noteDto.NoteHTML,
				DailyLogNoteTypeId = (DailyLogNoteType)noteDto.DailyLogNoteTypeId,
				CreatedById = noteDto.CreatedById,
				CreatedDateTime = noteDto.CreatedDateTime,
				UpdatedById = noteDto.UpdatedById,
				UpdatedDateTime = noteDto.UpdatedDateTime
			};
		}

		/// <summary>
		/// ClientId goes out as ExternalId, mirroring MapFromDto. The type is narrowed to short, so
		/// note type values must fit in that range.
		/// </summary>
		public static DailyLogNoteDto MapToDto(DailyLogNote note)
		{
			return new DailyLogNoteDto
			{
				Id = note.Id,
				ExternalId = note.ClientId,
				DailyLogId = note.DailyLogId,
				EnterpriseId = note.EnterpriseId,
				Note = note.Note,
				NoteHTML = note.NoteHtml,
				DailyLogNoteTypeId = (short) note.DailyLogNoteTypeId,
				CreatedById = note.CreatedById,
				CreatedDateTime = note.CreatedDateTime,
				UpdatedById = note.UpdatedById,
				UpdatedDateTime = note.UpdatedDateTime
			};
		}

		/// <summary>
		/// Copies all data from the passed in note, including the Id.
		/// </summary>
		/// <param name="note"></param>
		public void Copy(DailyLogNote note)
		{
			// Goes through the setters, so bound views are notified. It also carries SendErrorText
			// and the display-only LastUpdated fields. Attachments are not copied.
			Id = note.Id;
			ClientId = note.ClientId;
			DailyLogId = note.DailyLogId;
			DailyLogClientId = note.DailyLogClientId;
			EnterpriseId = note.EnterpriseId;
			Note = note.Note;
			NoteHtml = note.NoteHtml;
			DailyLogNoteTypeId = note.DailyLogNoteTypeId;
			CreatedById = note.CreatedById;
			CreatedDateTime = note.CreatedDateTime;
			UpdatedById = note.UpdatedById;
			UpdatedDateTime = note.UpdatedDateTime;
			SendErrorText = note.SendErrorText;
			LastUpdatedOrg = note.LastUpdatedOrg;
			LastUpdatedUser = note.LastUpdatedUser;
		}


		#endregion

		#region Overrides
		public bool Equals(DailyLogNote other)
		{
			// Identity is ClientId alone. Id, text and type are ignored.
			return ClientId == other.ClientId;
		}

		public override bool Equals(object obj)
		{
			var note = obj as DailyLogNote;
			// Null or any other type compares unequal.
			return note != null && Equals(note);
		}

		public override int GetHashCode()
		{
			// Must stay on ClientId to agree with Equals for hash-based collections.
			return ClientId.GetHashCode();
		}

		public override string ToString()
		{
			// Prints the full note text, and an empty tail when Note is null.
			return $"{ClientId}:{Id} -- {Note}";
		}
		#endregion

		public new event PropertyChangedEventHandler PropertyChanged
		{
			add => base.PropertyChanged += value;
			remove => base.PropertyChanged -= value;
		}
    }
}
