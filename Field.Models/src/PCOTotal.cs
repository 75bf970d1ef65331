/*
 * Holds the money figures for one PCO (cost, markup, add-on, fee, adjustment, subtotal and total)
 * as a change-notifying model. Every setter stores a value and calls OnPropertyChanged with the
 * matching Properties name only when it differs from the stored one. Nothing here derives one
 * figure from another; each figure is set on its own. Equality and hashing use PCOId, so all
 * totals for the same PCO share one identity.
 */
using System.Diagnostics;
using System;
using Newtonsoft.Json;
using Field.Models.Interfaces;

namespace Field.Models
{
    public class PCOTotal : ModelBase, IEquatable<PCOTotal>
    {
        public const string TableName = "PCOTotal";
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal _addOnTotal;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal _adjustment;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal _contractChangeTotal;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal _costTotal;

		/// <summary>
		/// FeePercent is the only nullable figure, so it can hold "no percentage" as distinct from
		/// 0; the other figures start at 0 until they are set.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal? _feePercent;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal _feeTotal;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal _markupTotal;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid _pCOId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal _subtotal;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		decimal _total;


        public decimal AddOnTotal
        {
			get => _addOnTotal;
			set
			{
			    // Decimal equality compares numeric value, not scale, so assigning 100.00 over a
			    // stored 100 counts as no change and raises nothing.
			    if (_addOnTotal == value)
                    return;
				_addOnTotal = value;
				OnPropertyChanged(Properties.AddOnTotal);
			}
        }

        public decimal Adjustment
        {
			get => _adjustment;
			set
			{
			    if (_adjustment == value)
                    return;
				_adjustment = value;
				OnPropertyChanged(Properties.Adjustment);
			}
        }

        public decimal ContractChangeTotal
        {
			get => _contractChangeTotal;
			set
			{
			    if (_contractChangeTotal == value)
                    return;
				_contractChangeTotal = value;
				OnPropertyChanged(Properties.ContractChangeTotal);
			}
        }

        public decimal CostTotal
        {
			get => _costTotal;
			set
			{
			    if (_costTotal == value)
                    return;
				_costTotal = value;
				OnPropertyChanged(Properties.CostTotal);
			}
        }

        public decimal? FeePercent
        {
			get => _feePercent;
			set
			{
			    // Null against null is equal here, but null against 0 counts as a change and
			    // notifies.
			    if (_feePercent == value)
                    return;
				_feePercent = value;
				OnPropertyChanged(Properties.FeePercent);
			}
        }

        public decimal FeeTotal
        {
			get => _feeTotal;
			set
			{
			    if (_feeTotal == value)
                    return;
				_feeTotal = value;
				OnPropertyChanged(Properties.FeeTotal);
			}
        }

        public decimal MarkupTotal
        {
			get => _markupTotal;
			set
			{
			    if (_markupTotal == value)
                    return;
				_markupTotal = value;
				OnPropertyChanged(Properties.MarkupTotal);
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

        public decimal Subtotal
        {
			get => _subtotal;
			set
			{
			    if (_subtotal == value)
                    return;
				_subtotal = value;
				OnPropertyChanged(Properties.Subtotal);
			}
        }

        public decimal Total
        {
			get => _total;
			set
			{
			    if (_total == value)
                    return;
				_total = value;
				OnPropertyChanged(Properties.Total);
			}
        }

		public bool Equals(PCOTotal other)
        {
            // Matches on PCOId only, so two PCOTotal objects for the same PCO are equal even when
            // their amounts differ, and a HashSet keyed this way holds at most one total per PCO.
            return PCOId == other.PCOId;
        }

        public override bool Equals(object obj)
        {
            var other = obj as PCOTotal;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            return PCOId.GetHashCode();
        }
    }
}
