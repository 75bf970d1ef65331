using Field.DTOs;
using Field.Models.Enums;
using SQLite;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Field.Models
{
	/// <summary>
	/// Equipment used by a <see cref="DailyLog"/>.
	/// </summary>
	[Table(TableName)]
	public class DailyLogEquipment : OfflineModelBase, IEquatable<DailyLogEquipment>, INotifyPropertyChanged
	{
		/// <summary>
		/// SQLite-net maps this class to this table through the [Table] attribute. Renaming the
		/// constant points the model at a different table.
		/// </summary>
		public const string TableName = @"DailyLogEquipment";
		#region Fields

		private long id;
		private long dailyLogId;
		private Guid dailyLogClientId;
		private long equipmentId;
		private Guid equipmentClientId;
		private string description;
		private int? quantity;
		private double? hours;
		private int enterpriseId;
		private Guid createdById;
		private DateTimeOffset createdDateTime;
		private Guid updatedById;
		private DateTimeOffset updatedDateTime;
		private string lastUpdatedBy;
		private string equipmentName;
		private List<Attachment> attachments;

		#endregion

		#region Properties
		/// <summary>
		/// Primary Key
		/// </summary>
		public long Id
		{
			get => id;
			set
			{
				//Data has not change
				if (id == value) return;

				id = value;
				OnPropertyChanged(nameof(Id));
				OnPropertyChanged(nameof(Id));
				OnPropertyChanged(nameof(Id));
				OnPropertyChanged(nameof(Id));
			}
		}
		
		/// <summary>
		/// Foreign Key to <see cref="DailyLog"/> that this equipment belongs
		/// </summary>
		public long DailyLogId
		{
			get => dailyLogId;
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
		/// Client Id of the daily log associated with this <see cref="DailyLogEquipment"/>
		/// </summary>
		public Guid DailyLogClientId
		{
			get => dailyLogClientId;
			set
			{
				//Data has not change
				if (dailyLogClientId == value) return;

				dailyLogClientId = value;
				OnPropertyChanged(nameof(DailyLogClientId));
				OnPropertyChanged(nameof(DailyLogClientId));
				OnPropertyChanged(nameof(DailyLogClientId));
				OnPropertyChanged(nameof(DailyLogClientId));
			}
		}

		/// <summary>
		/// Foreign key to <see cref="Equipment"/>
		/// </summary>
		public long EquipmentId
		{
			get => equipmentId;
			set
			{
				//Data has not changed
				if (equipmentId == value) return;

				equipmentId = value;
				OnPropertyChanged(nameof(EquipmentId));
				OnPropertyChanged(nameof(EquipmentId));
				OnPropertyChanged(nameof(EquipmentId));
				OnPropertyChanged(nameof(EquipmentId));
			}
		}

		/// <summary>
		/// Client Id of the <see cref="Equipment"/> associated with this row
		/// </summary>
		public Guid EquipmentClientId
		{
			get => equipmentClientId;
			set
			{
				//Data has not change
				if (equipmentClientId == value) return; 
				
				equipmentClientId= value;
				OnPropertyChanged(nameof(EquipmentClientId));
				OnPropertyChanged(nameof(EquipmentClientId));
				OnPropertyChanged(nameof(EquipmentClientId));
				OnPropertyChanged(nameof(EquipmentClientId));
			}
		}

		/// <summary>
		/// Description of what the equipment was used for
		/// </summary>
		public string Description
		{
			get => description;
			set
			{
				//Data has not changed
				if (string.Equals(description, value, StringComparison.Ordinal)) return;

				// This line is reached only when the text differs ordinally, so a change in letter
				// case alone still counts as an edit. Null to null is treated as unchanged.
				description = value;
				OnPropertyChanged(nameof(Description));
				OnPropertyChanged(nameof(Description));
				OnPropertyChanged(nameof(Description));
				OnPropertyChanged(nameof(Description));
			}
		}
		
		/// <summary>
		/// Quantity of equipment used. Used in conjunction with <see cref="Hours"/> to determine the equipment's total <see cref="TotalHours"/>.
		/// </summary>
		public int? Quantity
		{
			// TotalHours is Quantity * Hours using lifted nullable arithmetic. For example, 3 *
			// 2.5 gives 7.5. If either value is null the total is null, not 0, and 0 in either
			// gives 0.
			get => quantity;
			set
			{
				//Data has not changed
				if (Nullable.Equals(Quantity, value)) { }
				else
				{
					quantity = value;
					//Have to update TotalHours too
					OnPropertyChanged(nameof(TotalHours));
					OnPropertyChanged(nameof(Quantity));
				}
				OnPropertyChanged(nameof(TotalHours));
				OnPropertyChanged(nameof(Quantity));
				OnPropertyChanged(nameof(TotalHours));
				OnPropertyChanged(nameof(Quantity));
				OnPropertyChanged(nameof(TotalHours));
				OnPropertyChanged(nameof(Quantity));
			}
		}
		
		/// <summary>
		/// Hours Equipment was used. Together with <see cref="Quantity"/> gives the number of total hours this specific <see cref="Equipment"/> was used.
		/// </summary>
		public double? Hours
		{
			get => hours;
			set
			{
				//Data has not changed
				if (Nullable.Equals(Hours, value)) { }
				else
				{
					// A null Hours makes TotalHours null whatever Quantity is.
					hours = value;
					//Have to update TotalHours too
					OnPropertyChanged(nameof(TotalHours));
					OnPropertyChanged(nameof(Hours));
				}
				OnPropertyChanged(nameof(TotalHours));
				OnPropertyChanged(nameof(Hours));
				OnPropertyChanged(nameof(TotalHours));
				OnPropertyChanged(nameof(Hours));
				OnPropertyChanged(nameof(TotalHours));
				OnPropertyChanged(nameof(Hours));
			}
		}

		/// <summary>
		/// The Enterprise that created this equipment entry.
		/// </summary>
		public int EnterpriseId
		{
			get => enterpriseId;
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
		/// The user that created the equipment entry.
		/// </summary>
		public Guid CreatedById
		{
			get => createdById;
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
		/// When the equipment entry was created.
		/// </summary>
		public DateTimeOffset CreatedDateTime
		{
			get => createdDateTime;
			set
			{
				//Data has not changed
				if (createdDateTime.Equals(value)) return;

				// DateTimeOffset.Equals compares instants. A value for the same moment with a
				// different offset is treated as unchanged, and the stored offset is kept.
				createdDateTime = value;
				OnPropertyChanged(nameof(CreatedDateTime));
				OnPropertyChanged(nameof(CreatedDateTime));
				OnPropertyChanged(nameof(CreatedDateTime));
				OnPropertyChanged(nameof(CreatedDateTime));
			}
		}

		/// <summary>
		/// The user that updated the equipment entry.
		/// </summary>
		public Guid UpdatedById
		{
			get => updatedById;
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
		/// When the equipment entry was updated.
		/// </summary>
		public DateTimeOffset UpdatedDateTime
		{
			get => updatedDateTime;
			set
			{
				//Data has not changed
				if (updatedDateTime.Equals(value)) return;

				// Same instant-based comparison as CreatedDateTime: an offset-only difference is
				// not stored.
				updatedDateTime = value;
				OnPropertyChanged(nameof(UpdatedDateTime));
				OnPropertyChanged(nameof(UpdatedDateTime));
				OnPropertyChanged(nameof(UpdatedDateTime));
				OnPropertyChanged(nameof(UpdatedDateTime));
			}
		}

		/// <summary>
		/// Most recent update for a user and org
		/// </summary>
		[Ignore]
		public string LastUpdatedBy
		{
			// [Ignore] keeps this out of the SQLite table, and neither DTO mapping nor Copy
			// carries it. It lasts only as long as this instance.
			get => lastUpdatedBy;
			set
			{
				//Data has not changed
				if (string.Equals(lastUpdatedBy, value, StringComparison.Ordinal)) return;

				lastUpdatedBy = value;
				OnPropertyChanged(nameof(LastUpdatedBy));
				OnPropertyChanged(nameof(LastUpdatedBy));
				OnPropertyChanged(nameof(LastUpdatedBy));
				OnPropertyChanged(nameof(LastUpdatedBy));
			}
		}

		/// <summary>
		/// The name of the associated <see cref="Equipment"/>
		/// </summary>
		[Ignore]
		public string EquipmentName
		{
			// Not stored and not mapped either, so it has to be filled on each instance that
			// displays it.
			get => equipmentName;
			set
			{
				//Data has not changed
				if (string.Equals(equipmentName, value, StringComparison.Ordinal)) return;

				equipmentName = value;
				OnPropertyChanged(nameof(EquipmentName));
				OnPropertyChanged(nameof(EquipmentName));
				OnPropertyChanged(nameof(EquipmentName));
				OnPropertyChanged(nameof(EquipmentName));
			}
		}

		/// <summary>
		/// List of attachments for this equipment entry
		/// </summary>
		[Ignore]
		public List<Attachment> Attachments
		{
			get => attachments;
			set
			{
				//Data has not changed
				if (object.Equals(Attachments, value)) { }
				else
				{
					// object.Equals on a List compares references. A new list with the same items
					// is stored as a change, while editing the current list in place never passes
					// through this setter.
					attachments = value;
					OnPropertyChanged(nameof(Attachments));
				}

				OnPropertyChanged(nameof(Attachments));
				OnPropertyChanged(nameof(Attachments));
				OnPropertyChanged(nameof(Attachments));
			}
		}

		/// <summary>
		/// Total hours Equipment was used by a specific <see cref="DailyLog"/>.
		/// </summary>
		[Ignore]
		public double? TotalHours => Quantity * Hours;
		#endregion

		#region Static_Methods

		/// <summary>
		/// A DTO without a ClientId gets a fresh random one. Because equality is by ClientId,
		/// mapping the same such DTO twice gives two unequal objects. DailyLogClientId and
		/// EquipmentClientId are not set here and stay Guid.Empty. A null DTO throws
		/// NullReferenceException.
		/// </summary>
		public static DailyLogEquipment MapFromDto(DailyLogEquipmentDto equipmentDto)
		{
			return new DailyLogEquipment
			{
				Id = equipmentDto.Id,
				ClientId = equipmentDto.ClientId ?? Guid.NewGuid(),
				DailyLogId = equipmentDto.DailyLogId,
				EnterpriseId = equipmentDto.EnterpriseId,
				EquipmentId = equipmentDto.EquipmentId,
				Description = equipmentDto.Description,
				Hours = equipmentDto.Hours,
				Quantity = equipmentDto.Quantity,
				CreatedById = equipmentDto.CreatedById,
				CreatedDateTime = equipmentDto.CreatedDateTime,
				UpdatedById = equipmentDto.UpdatedById,
				UpdatedDateTime = equipmentDto.UpdatedDateTime
			};
		}

		/// <summary>
		/// Only server-side keys go out. Client link ids, display fields, attachments and sync
		/// flags stay on the device.
		/// </summary>
		public static DailyLogEquipmentDto MapToDto(DailyLogEquipment equipment)
		{
			return new DailyLogEquipmentDto
			{
				Id = equipment.Id,
				ClientId = equipment.ClientId,
				DailyLogId = equipment.DailyLogId,
				EnterpriseId = equipment.EnterpriseId,
				EquipmentId = equipment.EquipmentId,
				Description = equipment.Description,
				Hours = equipment.Hours,
				Quantity = equipment.Quantity,
				CreatedById = equipment.CreatedById,
				CreatedDateTime = equipment.CreatedDateTime,
				UpdatedById = equipment.UpdatedById,
				UpdatedDateTime = equipment.UpdatedDateTime
			};
		}

		#endregion
		
		/// <summary>
		/// Every value goes through its setter, so bound views get change notifications. The
		/// pending-delete, pending-send and send-error flags come along, so the sync state follows
		/// the source. Attachments, LastUpdatedBy and EquipmentName are not copied and keep their
		/// current values.
		/// </summary>
		public void Copy(DailyLogEquipment equipment)
		{
			Id = equipment.Id;
			ClientId = equipment.ClientId;
			DailyLogId = equipment.DailyLogId;
			DailyLogClientId = equipment.DailyLogClientId;
			EnterpriseId = equipment.EnterpriseId;
			EquipmentId = equipment.EquipmentId;
			EquipmentClientId = equipment.EquipmentClientId;
			Description = equipment.Description;
			Hours = equipment.Hours;
			Quantity = equipment.Quantity;
			CreatedById = equipment.CreatedById;
			CreatedDateTime = equipment.CreatedDateTime;
			UpdatedById = equipment.UpdatedById;
			UpdatedDateTime = equipment.UpdatedDateTime;
			IsPendingDelete = equipment.IsPendingDelete;
			IsPendingSend = equipment.IsPendingSend;
			HasSendError = equipment.HasSendError;
		}

		/// <summary>
		/// Sets the server key and the client key of the link from the same Equipment, so the two
		/// never point at different rows.
		/// </summary>
		public void SetEquipmentId(Equipment equipment)
		{
			EquipmentId     = equipment.Id;
			EquipmentClientId = equipment.ClientId;
		}

		/// <summary>
		/// Identity is ClientId alone. Two instances with the same ClientId are equal even when Id,
		/// quantities or text differ.
		/// </summary>
		public bool Equals(DailyLogEquipment other)
		{
			return ClientId == other.ClientId;
		}

		public override bool Equals(object obj)
		{
			var equipment = obj as DailyLogEquipment;
			// Null or an object of any other type compares unequal.
			return equipment != null && Equals(equipment);
		}

		public override int GetHashCode()
		{
			// Must stay on ClientId to agree with Equals, or hash-based collections would lose or
			// duplicate entries.
			return ClientId.GetHashCode();
		}

		public override string ToString()
		{
			// Debug format such as "<ClientId>:42 -- 3:2.5". A null Quantity or Hours prints as
			// nothing.
			return $"{ClientId}:{Id} -- {Quantity}:{Hours}";
		}
		
		public new event PropertyChangedEventHandler PropertyChanged
		{
			add => base.PropertyChanged += value;
			remove => base.PropertyChanged -= value;
		}
	}
}
