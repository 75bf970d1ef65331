using System;
using Field.DTOs;
using SQLite;
using System.Diagnostics;
using System.Text;

namespace Field.Models
{
	/// <summary>
	/// Project Setting data access object
	/// </summary>
	[Table(TableName)]
	public class ProjectSettings : ModelBase
	{
		/// <summary>
		/// The object name that is used to create tables in RDBMS
		/// </summary>
		public const string TableName = "ProjectSettings";
		
		#region Private Fields
		/// <summary>
		/// Hidden in the debugger so that each value shows once, through its property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _projectId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _globalProjectId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _enterpriseId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _globalEnterpriseId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _bulletinHTML;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _comingDueReminderDaysCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _comingDueReminderRecurrence;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _overdueReminderRecurrence;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _notifyRecipientsEnabled;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _workDaysEnabled;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _workDaysHasSunday;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _workDaysHasMonday;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _workDaysHasTuesday;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _workDaysHasWednesday;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _workDaysHasThursday;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _workDaysHasFriday;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _workDaysHasSaturday;
		#endregion

		#region Fields Mapped in RDBMS Table

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public long Id
		{
			get => _id;
			set
			{
				if (_id == value)
					return;

				_id = value;
				OnPropertyChanged(nameof(Id));
			}
		}

		/// <summary>
		/// Gets or sets the project identifier.
		/// </summary>
		/// <value>The project identifier.</value>
		public int ProjectId
		{
			get => _projectId;
			set
			{
				if (_projectId == value)
					return;

				_projectId = value;
				OnPropertyChanged(nameof(ProjectId));
			}
		}

		/// <summary>
		/// Gets or sets the global project identifier.
		/// </summary>
		/// <value>The global project identifier.</value>
		public int? GlobalProjectId
		{
			get => _globalProjectId;
			set
			{
				// With two arguments this binds to the static object.Equals. Null against null
				// counts as unchanged, but null against 0 is a change.
				if (Equals(GlobalProjectId, value))
					return;

				_globalProjectId = value;
				OnPropertyChanged(nameof(GlobalProjectId));
			}
		}

		/// <summary>
		/// Gets or sets the enterprise identifier.
		/// </summary>
		/// <value>The enterprise identifier.</value>
		public int EnterpriseId
		{
			get => _enterpriseId;
			set
			{
				if (_enterpriseId == value)
					return;

				_enterpriseId = value;
				OnPropertyChanged(nameof(EnterpriseId));
			}
		}

		/// <summary>
		/// Gets or sets the global enterprise identifier.
		/// </summary>
		/// <value>The global enterprise identifier.</value>
		public int? GlobalEnterpriseId
		{
			get => _globalEnterpriseId;
			set
			{
				if (Equals(GlobalEnterpriseId, value))
					return;

				_globalEnterpriseId = value;
				OnPropertyChanged(nameof(GlobalEnterpriseId));
			}
		}

		/// <summary>
		/// Gets or sets the ProjectSettings.BulletinHTML.
		/// </summary>
		/// <value>The bulletin.</value>
		public string BulletinHTML
		{
			get => _bulletinHTML;
			set
			{
				// This holds the decoded HTML, not the Base64 text received in the DTO. Code that
				// assigns it directly must pass decoded text.
				if (string.Equals(_bulletinHTML, value, StringComparison.Ordinal))
					return;

				_bulletinHTML = value;
				OnPropertyChanged(nameof(BulletinHTML));
			}
		}

		/// <summary>
		/// Gets or sets the Settings.ComingDueReminderDaysCount.
		/// </summary>
		/// <value>The coming duereminder days count.</value>
		public int ComingDueReminderDaysCount
		{
			// Stored as given, with no range check. Zero and negative counts are accepted here,
			// and the same holds for the two recurrence values below.
			get => _comingDueReminderDaysCount;
			set
			{
				if (_comingDueReminderDaysCount == value)
					return;

				_comingDueReminderDaysCount = value;
				OnPropertyChanged(nameof(ComingDueReminderDaysCount));
			}
		}

		/// <summary>
		/// Gets or sets the Settings.ComingDueReminderRecurrence.
		/// </summary>
		/// <value>The coming due reminder recurrence.</value>
		public int ComingDueReminderRecurrence
		{
			get => _comingDueReminderRecurrence;
			set
			{
				if (_comingDueReminderRecurrence == value)
					return;

				_comingDueReminderRecurrence = value;
				OnPropertyChanged(nameof(ComingDueReminderRecurrence));
			}
		}

		/// <summary>
		/// Gets or sets the Settings.OverdueReminderRecurrence.
		/// </summary>
		/// <value>The Settings.OverdueReminderRecurrence.</value>
		public int OverdueReminderRecurrence
		{
			get => _overdueReminderRecurrence;
			set
			{
				if (_overdueReminderRecurrence == value)
					return;

				_overdueReminderRecurrence = value;
				OnPropertyChanged(nameof(OverdueReminderRecurrence));
			}
		}

		/// <summary>
		/// Gets or sets the Settings.NotifyRecipientsEnabled.
		/// </summary>
		/// <value>The settings notifying receipents enabled.</value>
		public bool NotifyRecipientsEnabled
		{
			get => _notifyRecipientsEnabled;
			set
			{
				if (_notifyRecipientsEnabled == value)
					return;

				_notifyRecipientsEnabled = value;
				OnPropertyChanged(nameof(NotifyRecipientsEnabled));
			}
		}

		/// <summary>
		/// Gets or sets the WorkDaysEnabled.
		/// </summary>
		/// <value>The Settings.WorkDaysEnabled.</value>
		public bool WorkDaysEnabled
		{
			// The setters do not tie this flag to the seven day flags. Any combination is stored
			// as given, including enabled with no day selected.
			get => _workDaysEnabled;
			set
			{
				if (_workDaysEnabled == value)
					return;

				_workDaysEnabled = value;
				OnPropertyChanged(nameof(WorkDaysEnabled));
			}
		}

		/// <summary>
		/// Gets or sets the WorkDaysHasSunday.
		/// </summary>
		/// <value>The Setging.WorkDaysHasSunday.</value>
		public bool WorkDaysHasSunday
		{
			get => _workDaysHasSunday;
			set
			{
				if (_workDaysHasSunday == value)
					return;

				_workDaysHasSunday = value;
				OnPropertyChanged(nameof(WorkDaysHasSunday));
			}
		}

		/// <summary>
		/// Gets or sets the WorkDaysHasMonday.
		/// </summary>
		/// <value>The SettingWorkDaysHasMonday.</value>
		public bool WorkDaysHasMonday
		{
			get => _workDaysHasMonday;
			set
			{
				if (_workDaysHasMonday == value)
					return;

				_workDaysHasMonday = value;
				OnPropertyChanged(nameof(WorkDaysHasMonday));
			}
		}

		/// <summary>
		/// Gets or sets the WorkDaysHasTuesday.
		/// </summary>
		/// <value>The ProjectSettings.WorkDaysHasTuesday.</value>
		public bool WorkDaysHasTuesday
		{
			get => _workDaysHasTuesday;
			set
			{
				if (_workDaysHasTuesday == value)
					return;

				_workDaysHasTuesday = value;
				OnPropertyChanged(nameof(WorkDaysHasTuesday));
			}
		}

		/// <summary>
		/// Gets or sets the WorkDaysHasWednesday.
		/// </summary>
		/// <value>The ProjectSettings.WorkDaysHasWednesday.</value>
		public bool WorkDaysHasWednesday
		{
			get => _workDaysHasWednesday;
			set
			{
				if (_workDaysHasWednesday == value)
					return;

				_workDaysHasWednesday = value;
				OnPropertyChanged(nameof(WorkDaysHasWednesday));
			}
		}

		/// <summary>
		/// Gets or sets the WorkDaysHasThursday.
		/// </summary>
		/// <value>The SettingWorkDaysHasThursday.</value>
		public bool WorkDaysHasThursday
		{
			get => _workDaysHasThursday;
			set
			{
				if (_workDaysHasThursday == value)
					return;

				_workDaysHasThursday = value;
				OnPropertyChanged(nameof(WorkDaysHasThursday));
			}
		}

		/// <summary>
		/// Gets or sets the WorkDaysHasFriday.
		/// </summary>
		/// <value>The Settings.WorkDaysHasFriday.</value>
		public bool WorkDaysHasFriday
		{
			get => _workDaysHasFriday;
			set
			{
				if (_workDaysHasFriday == value)
					return;

				_workDaysHasFriday = value;
				OnPropertyChanged(nameof(WorkDaysHasFriday));
			}
		}

		/// <summary>
		/// Gets or sets the WorkDaysHasSaturday.
		/// </summary>
		/// <value>The Settings.WorkDaysHasSaturday.</value>
		public bool WorkDaysHasSaturday
		{
			get => _workDaysHasSaturday;
			set
			{
				if (_workDaysHasSaturday == value)
					return;

				_workDaysHasSaturday = value;
				OnPropertyChanged(nameof(WorkDaysHasSaturday));
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Maps the data from single <see cref="ProjectSettingsDto" /> DTO object to <see cref="ProjectSettings" /> DAO object.
		/// </summary>
		/// <returns>The new <see cref="ProjectSettings" /> DAO object.</returns>
		/// <param name="dto">The <see cref="ProjectSettingsDto" /> object to map.</param>
		public static ProjectSettings MapFromDto(ProjectSettingsDto dto)
		{
			// A null DTO bulletin and an empty one both end up as null, never as an empty string.
			string bulletinHtml = null;
			if (!string.IsNullOrEmpty(dto.BulletinHTML))
			{
				// This throws FormatException when the text is not valid Base64, and the exception
				// leaves MapFromDto, so no settings object is returned. For example, "SGk=" gives
				// the bytes 0x48 0x69.
				var bytes = Convert.FromBase64String(dto.BulletinHTML);
				// Read as UTF-8, those bytes give "Hi". Byte sequences that are not valid UTF-8
				// become U+FFFD instead of failing. A leading byte order mark is kept as U+FEFF at
				// the start of the string.
				bulletinHtml = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
			}

			// The initializer runs every setter, so non-default values raise PropertyChanged on an
			// instance that nothing can be listening to yet. Values equal to their defaults raise
			// nothing.
			return new ProjectSettings
			{
				Id = dto.Id,
				EnterpriseId = dto.EnterpriseId,
				GlobalEnterpriseId = dto.GlobalEnterpriseId,
				ProjectId = dto.ProjectId,
				GlobalProjectId = dto.GlobalProjectId,
				BulletinHTML = bulletinHtml,
				ComingDueReminderDaysCount = dto.ComingDueReminderDaysCount,
				ComingDueReminderRecurrence = dto.ComingDueReminderRecurrence,
				NotifyRecipientsEnabled = dto.NotifyRecipientsEnabled,
				OverdueReminderRecurrence = dto.OverdueReminderRecurrence,
				WorkDaysEnabled = dto.WorkDaysEnabled,
				WorkDaysHasSunday = dto.WorkDaysHasSunday,
				WorkDaysHasMonday = dto.WorkDaysHasMonday,
				WorkDaysHasTuesday = dto.WorkDaysHasTuesday,
				WorkDaysHasWednesday = dto.WorkDaysHasWednesday,
				WorkDaysHasThursday = dto.WorkDaysHasThursday,
				WorkDaysHasFriday = dto.WorkDaysHasFriday,
				WorkDaysHasSaturday = dto.WorkDaysHasSaturday
			};
		}
		#endregion
	}
}
