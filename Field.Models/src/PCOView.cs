/*
 * Holds one PCO row for a project listing as a change-notifying model that also implements
 * IProjectItemModel. The row includes ids, number, title, status, type, priority, contract and
 * amounts. Each setter stores a value and calls OnPropertyChanged with the matching Properties
 * name only when it differs from the current one. Several values come as a display string plus an
 * id (Status/StatusId, Type/TypeId, Contract/ContractId), and each setter touches only its own
 * field, so a pair stays consistent only when callers set both. SignalRMessageId marks a pending
 * message, which WaitingForSignalREvent reads. Equality and hashing use the inherited ClientId.
 */
using System.Diagnostics;
using System;
using Field.Models.Interfaces;

namespace Field.Models
{
    public class PCOView : OfflineModelBase, IEquatable<PCOView>, IProjectItemModel
    {
        /// <summary>
        /// A const, so its value is copied into callers when they are compiled, and changing it
        /// means rebuilding them.
        /// </summary>
        public const string TableName = "PCOView";
		
		/// <summary>
		/// The backing fields are hidden from debugger windows so that a debugger shows the
		/// properties instead; only the setters below assign them.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long _businessUnitId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal? _contractChangeAmount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _customer;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _description;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int _enterpriseId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _number;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		DateTime? _originationDate;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int _projectId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal? _rom;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _source;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _status;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _subject;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _type;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _contract;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid? _contractId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _priority;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid? _signalRMessageId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid? _statusId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid? _typeId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _title;


        public long BusinessUnitId
        {
			get => _businessUnitId;
			set
			{
			    if (_businessUnitId == value)
                    return;
				_businessUnitId = value;
				OnPropertyChanged(Properties.BusinessUnitId);
			}
        }

        public decimal? ContractChangeAmount
        {
			get => _contractChangeAmount;
			set
			{
			    if (_contractChangeAmount == value)
                    return;
				_contractChangeAmount = value;
				OnPropertyChanged(Properties.ContractChangeAmount);
			}
        }

        public string Customer
        {
			get => _customer;
			set
			{
			    // Ordinal comparison treats case as significant, so "Open" replacing "open" raises
			    // a change, while null replacing null does not; null and an empty string count as
			    // different.
			    if (string.Equals(_customer, value, StringComparison.Ordinal))
                    return;
				_customer = value;
				OnPropertyChanged(Properties.Customer);
			}
        }

        public string Description
        {
			get => _description;
			set
			{
			    if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
				_description = value;
				OnPropertyChanged(Properties.Description);
			}
        }

        public int EnterpriseId
        {
			get => _enterpriseId;
			set
			{
			    if (_enterpriseId == value)
                    return;
				_enterpriseId = value;
				OnPropertyChanged(Properties.EnterpriseId);
			}
        }

        public Guid Id
        {
			get => _id;
			set
			{
			    if (_id == value)
                    return;
				_id = value;
				OnPropertyChanged(Properties.Id);
			}
        }

        public string Number
        {
			get => _number;
			set
			{
			    if (string.Equals(_number, value, StringComparison.Ordinal))
                    return;
				_number = value;
				OnPropertyChanged(Properties.Number);
			}
        }

        public DateTime? OriginationDate
        {
			get => _originationDate;
			set
			{
			    // DateTime equality compares ticks and ignores Kind, so a UTC value with the same
			    // ticks as a stored local value counts as unchanged, and the stored Kind is kept.
			    if (_originationDate == value)
                    return;
				_originationDate = value;
				OnPropertyChanged(Properties.OriginationDate);
			}
        }

        public int ProjectId
        {
			get => _projectId;
			set
			{
			    if (_projectId == value)
                    return;
				_projectId = value;
				OnPropertyChanged(Properties.ProjectId);
			}
        }

        public decimal? Rom
        {
			get => _rom;
			set
			{
			    // Lifted decimal? comparison: null against 0 is a change, while 5.0 against 5.00
			    // is not, because decimal equality ignores scale.
			    if (_rom == value)
                    return;
				_rom = value;
				OnPropertyChanged(Properties.Rom);
			}
        }

        public string Source
        {
			get => _source;
			set
			{
			    if (string.Equals(_source, value, StringComparison.Ordinal))
                    return;
				_source = value;
				OnPropertyChanged(Properties.Source);
			}
        }

        public string Status
        {
			get => _status;
			set
			{
			    if (string.Equals(_status, value, StringComparison.Ordinal))
                    return;
				_status = value;
				OnPropertyChanged(Properties.Status);
			}
        }

        public string Subject
        {
			get => _subject;
			set
			{
			    if (string.Equals(_subject, value, StringComparison.Ordinal))
                    return;
				_subject = value;
				OnPropertyChanged(Properties.Subject);
			}
        }

        public string Type
        {
			get => _type;
			set
			{
			    if (string.Equals(_type, value, StringComparison.Ordinal))
                    return;
				_type = value;
				OnPropertyChanged(Properties.Type);
			}
        }

        public string Contract
        {
			get => _contract;
			set
			{
			    if (string.Equals(_contract, value, StringComparison.Ordinal))
                    return;
				_contract = value;
				OnPropertyChanged(Properties.Contract);
			}
        }

        public Guid? ContractId
        {
			get => _contractId;
			set
			{
			    if (_contractId == value)
                    return;
				_contractId = value;
				OnPropertyChanged(Properties.ContractId);
			}
        }

        public string Priority
        {
			get => _priority;
			set
			{
			    if (string.Equals(_priority, value, StringComparison.Ordinal))
                    return;
				_priority = value;
				OnPropertyChanged(Properties.Priority);
			}
        }

        public Guid? SignalRMessageId
        {
			get => _signalRMessageId;
			set
			{
			    // Setting this to null is what makes WaitingForSignalREvent turn false; assigning
			    // the same Guid again raises no notification.
			    if (_signalRMessageId == value)
                    return;
				_signalRMessageId = value;
				OnPropertyChanged(Properties.SignalRMessageId);
			}
        }

        public Guid? StatusId
        {
			get => _statusId;
			set
			{
			    if (_statusId == value)
                    return;
				_statusId = value;
				OnPropertyChanged(Properties.StatusId);
			}
        }

        public Guid? TypeId
        {
			get => _typeId;
			set
			{
			    if (_typeId == value)
                    return;
				_typeId = value;
				OnPropertyChanged(Properties.TypeId);
			}
        }

        public string Title
        {
			get => _title;
			set
			{
			    if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;
				_title = value;
				OnPropertyChanged(Properties.Title);
			}
        }
		
/// <summary>
/// True whenever SignalRMessageId holds a value and false only when it is null; it reads the
/// property, so it reflects the latest setter call.
/// </summary>
public bool WaitingForSignalREvent() => SignalRMessageId != null;

		public bool Equals(PCOView other)
        {
            // Returns false for a null argument before reading ClientId; otherwise only ClientId
            // matters, so views with a different Id, Number or Status still compare equal.
            return other != null && ClientId == other.ClientId;
        }

        public override bool Equals(object obj)
        {
            var other = obj as PCOView;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashes the same ClientId that Equals compares, so equal views always share a hash
            // code in dictionaries and sets.
            return ClientId.GetHashCode();
        }
    }
}
