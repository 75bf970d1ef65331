namespace Field.Models
{
	using System;
	using SQLite;
	using Field.DTOs;
	using Field.Models.Enums;
	using Field.Models.Interfaces;

	/// <summary>
	/// Reviewer row stored in the AdditionalReviewer table. Identity is the server Id alone, so
	/// Equals and GetHashCode agree, and two unsaved reviewers that both have Id 0 count as the
	/// same item.
	/// </summary>
	[SQLite.Table(TableName)]
	public class AdditionalReviewer : ModelBase, IEquatable<AdditionalReviewer>, IAssignmentWithEntity
	{
		public const string TableName = "AdditionalReviewer";

		long _id;
		/// <summary>Gets or sets the id of the additional reviewer.</summary>
		public long Id
		{
			get => _id;
			set
			{
				// Each setter raises a change notice only when the value actually changes, so
				// reassigning the same value leaves bound UI untouched.
				if(_id != value)
				{
					_id = value;
					OnPropertyChanged();
				}
			}
		}



		long _entityId;
		/// <summary>Gets or sets the EntityId.</summary>
		public long EntityId
		{
			get => _entityId;
			set
			{
				if (_entityId != value)
				{
					_entityId = value;

					OnPropertyChanged();
				}
			}
		}

		Guid _entityClientId;
		/// <summary>
		/// Gets or sets the EntityClientId.
		/// </summary>
		public Guid EntityClientId
		{
			get => _entityClientId;
			set
			{
				if (_entityClientId != value)
				{
					_entityClientId = value;

					OnPropertyChanged();
				}
			}
		}

		Guid _assignmentId;
		/// <summary>Gets or sets the AssignmentId.</summary>
		public Guid AssignmentId
		{
			get => _assignmentId;
			set
			{
				if (_assignmentId != value)
				{
					_assignmentId = value;

					OnPropertyChanged();
				}
			}
		}

		AssignmentType _assignmentType;
		/// <summary>Gets or sets the type of entity.</summary>
		public AssignmentType AssignmentType
		{
			get => _assignmentType;
			set
			{
				if (_assignmentType != value)
				{
					_assignmentType = value;

					OnPropertyChanged();
				}
			}
		}

		bool? _decision;
		/// <summary>Gets or sets a decision value, if submitted.</summary>
		public bool? Decision
		{
			get => _decision;
			set
			{
				if (_decision != value)
				{
					_decision = value;

					OnPropertyChanged();
				}
			}
		}

		int _enterpriseId;
		/// <summary>Gets or sets the EnterpriseId.</summary>
		public int EnterpriseId
		{
			get => _enterpriseId;
			set
			{
				if (_enterpriseId != value)
				{
					_enterpriseId = value;

					OnPropertyChanged();
				}
			}
		}

		int? _globalEnterpriseId;
		/// <summary>Gets or sets the global enterprise ID.</summary>
		public int? GlobalEnterpriseId
		{

			get => _globalEnterpriseId;
			set
			{
				if (_globalEnterpriseId != value)
				{
					_globalEnterpriseId = value;

					OnPropertyChanged();
				}
			}

		}

		/// <summary>
		/// Name and Organization are not stored in the table and neither DTO mapping carries them;
		/// they stay null after MapFromDto until something else sets them.
		/// </summary>
		string _name;
		/// <summary>Gets or sets the user name.</summary>
		[Ignore]
		public string Name
		{
			get => _name;
			set
			{
				if (!string.Equals(_name, value, StringComparison.Ordinal))
				{
					_name = value;

					OnPropertyChanged();
				}
			}
		}

		string _organization;
		/// <summary>Gets or sets the organization.</summary>
		[Ignore]
		public string Organization
		{
			get => _organization;
			set
			{
				if (!string.Equals(_organization, value, StringComparison.Ordinal))
				{
					_organization = value;

					OnPropertyChanged();
				}
			}
		}

		public static AdditionalReviewer MapFromDto(AdditionalReviewerDto dto)
		{
			// The enum cast does not check the number, so a value the enum does not define passes
			// through unchanged. EntityClientId, Name and Organization keep their defaults here.
			return new AdditionalReviewer
			{
				Id = dto.Id,
				AssignmentId = dto.AssignmentId,
				AssignmentType = (AssignmentType)dto.AssignmentType,
				EntityId = dto.EntityId,
				Decision = dto.Decision,
				EnterpriseId = dto.EnterpriseId,
				GlobalEnterpriseId = dto.GlobalEnterpriseId
			};
		}

		public static AdditionalReviewerDto MapToDto(AdditionalReviewer reviewer)
		{
			// Only the stored server fields are sent; EntityClientId, Name and Organization stay
			// on the device.
			return new AdditionalReviewerDto
			{
				Id = reviewer.Id,
				AssignmentId = reviewer.AssignmentId,
				AssignmentType = (short)reviewer.AssignmentType,
				EntityId = reviewer.EntityId,
				Decision = reviewer.Decision,
				EnterpriseId = reviewer.EnterpriseId,
				GlobalEnterpriseId = reviewer.GlobalEnterpriseId
			};
		}

		/// <summary>
		/// Copies through the setters, so only fields that differ raise change notices. The
		/// display-only Name and Organization are copied too.
		/// </summary>
		public void Copy(AdditionalReviewer source)
		{
			EnterpriseId = source.EnterpriseId;
			EntityId = source.EntityId;
			GlobalEnterpriseId = source.GlobalEnterpriseId;
			AssignmentType = source.AssignmentType;
			AssignmentId = source.AssignmentId;
			Decision = source.Decision;
			Id = source.Id;
			Name = source.Name;
			Organization = source.Organization;
		}

		/// <summary>Gets a value indicating if the sent object is equal to this object.</summary>
		/// <param name="other">The other instance to compare to.</param>
		/// <returns>True if this object is equal to the sent object, false otherwise.</returns>
		public bool Equals(AdditionalReviewer other) => Id.Equals(other.Id);

		/// <summary>Gets a value indicating if the sent object is equal to this object.</summary>
		/// <param name="obj">The other instance to compare to.</param>
		/// <returns>True if this object is equal to the sent object, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			// Null or any object that is not an AdditionalReviewer is never equal.
			var item = obj as AdditionalReviewer;
			return item != null ? Equals(item) : false;
		}

		/// <summary>Gets the hash code value for this object.</summary>
		/// <returns>The int hash code value of this object.</returns>
		public override int GetHashCode() => Id.GetHashCode();
	}

}
