/*
 * Holds one markup row of a PCO item as a change-notifying model. Each property wraps a private
 * backing field, and its setter stores the new value and calls OnPropertyChanged with the matching
 * Properties name only when that value differs from the current one. Cost type is held three ways
 * (name, id and code), and no setter updates the others, so callers must set each one. Equality
 * and hashing use the inherited ClientId, not Id.
 */
using System.Diagnostics;
using System;
using Newtonsoft.Json;
using Field.Models.Interfaces;

namespace Field.Models
{
    public class PCOMarkup : OfflineModelBase, IEquatable<PCOMarkup>
    {
        /// <summary>
        /// A const, so its value is compiled into every caller, and changing it means rebuilding
        /// those callers too.
        /// </summary>
        public const string TableName = "PCOMarkup";
		
		/// <summary>
		/// The backing fields are hidden from debugger variable windows so that only the public
		/// properties show there; the setters below are the only code that writes them.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _costType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid? _costTypeId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _costTypeCode;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid _id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal? _markupAmount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal? _markupPercent;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal? _netAmount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid _pCOItemClientId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid _pCOId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid _pCOItemId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool _roundToWholeDollar;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int _position;


        public string CostType
        {
			get => _costType;
			set
			{
			    // Ordinal comparison: null equals null, but null and an empty string differ, and
			    // so do values that differ only in case, such as "ea" and "EA", so each of those
			    // raises a change.
			    if (string.Equals(_costType, value, StringComparison.Ordinal))
                    return;
				_costType = value;
				OnPropertyChanged(Properties.CostType);
			}
        }

        public Guid? CostTypeId
        {
			get => _costTypeId;
			set
			{
			    if (_costTypeId == value)
                    return;
				_costTypeId = value;
				OnPropertyChanged(Properties.CostTypeId);
			}
        }

        public string CostTypeCode
        {
			get => _costTypeCode;
			set
			{
			    if (string.Equals(_costTypeCode, value, StringComparison.Ordinal))
                    return;
				_costTypeCode = value;
				OnPropertyChanged(Properties.CostTypeCode);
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

        public decimal? MarkupAmount
        {
			get => _markupAmount;
			set
			{
			    // Lifted nullable comparison: null against null is equal and skips the
			    // notification, while null against 0 counts as a change. Decimal equality ignores
			    // scale, so setting 1.00 over a stored 1.0 returns here and the field keeps 1.0.
			    if (_markupAmount == value)
                    return;
				_markupAmount = value;
				OnPropertyChanged(Properties.MarkupAmount);
			}
        }

        public decimal? MarkupPercent
        {
			get => _markupPercent;
			set
			{
			    if (_markupPercent == value)
                    return;
				_markupPercent = value;
				OnPropertyChanged(Properties.MarkupPercent);
			}
        }

        public decimal? NetAmount
        {
			get => _netAmount;
			set
			{
			    if (_netAmount == value)
                    return;
				_netAmount = value;
				OnPropertyChanged(Properties.NetAmount);
			}
        }

        public Guid PCOItemClientId
        {
			get => _pCOItemClientId;
			set
			{
			    if (_pCOItemClientId == value)
                    return;
				_pCOItemClientId = value;
				OnPropertyChanged(Properties.PCOItemClientId);
			}
        }

        public Guid PCOId
        {
			get => _pCOId;
			set
			{
			    if (_pCOId == value)
                    return;
				_pCOId = value;
				OnPropertyChanged(Properties.PCOId);
			}
        }

        public Guid PCOItemId
        {
			get => _pCOItemId;
			set
			{
			    if (_pCOItemId == value)
                    return;
				_pCOItemId = value;
				OnPropertyChanged(Properties.PCOItemId);
			}
        }

        public bool RoundToWholeDollar
        {
			get => _roundToWholeDollar;
			set
			{
			    if (_roundToWholeDollar == value)
                    return;
				_roundToWholeDollar = value;
				OnPropertyChanged(Properties.RoundToWholeDollar);
			}
        }

        public int Position
        {
			get => _position;
			set
			{
			    if (_position == value)
                    return;
				_position = value;
				OnPropertyChanged(Properties.Position);
			}
        }

		public bool Equals(PCOMarkup other)
        {
            // Only ClientId decides equality, so markups with a different Id, different amounts or
            // a different Position still match when their ClientId is the same.
            return ClientId == other.ClientId;
        }

        public override bool Equals(object obj)
        {
            var other = obj as PCOMarkup;
            // The as-cast yields null for a null argument or any other type, so those return false
            // without reaching the typed overload.
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            return ClientId.GetHashCode();
        }
    }
}
