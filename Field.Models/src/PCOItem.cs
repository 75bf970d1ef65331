/*
 * Holds one PCO item as a change-notifying model built on OfflineModelBase. Every property setter
 * compares the incoming value with its backing field and returns early when they match. Otherwise
 * it stores the value and calls OnPropertyChanged with the property's name, so listeners hear only
 * real changes. The comparison depends on the type: non-nullable numbers, Guids and bools use ==,
 * nullable values go through object.Equals, and strings use ordinal comparison. Equality and
 * hashing rest on ClientId, inherited from the base type, plus PCOId, not on Id.
 */
using System;
using System.Diagnostics;

namespace Field.Models
{
    /// <summary>
    /// Implementing IEquatable lets hash sets, dictionaries and LINQ Contains or Distinct use the
    /// typed Equals below instead of reference identity.
    /// </summary>
    public class PCOItem : OfflineModelBase, IEquatable<PCOItem>
    {
        /// <summary>
        /// Because this is a const, its text is copied into calling assemblies at compile time, so
        /// a change here reaches those callers only after they are rebuilt.
        /// </summary>
        public const string TableName = "PCOItem";

        #region Private Fields
        // ReSharper disable InconsistentNaming
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] double addOnTotal;
        /// <summary>
        /// Like every field in this block, the attribute hides it from debugger variable windows,
        /// so each value shows once, under its public property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] DateTime? approvedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] double calculatedTotal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string contractBillingItem;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid? contractBillingItemId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] double costTotal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] double? fixedTotal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] double markupTotal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string notes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string notesHtml;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string number;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid pcoId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] int? scheduleImpact;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid? statusId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] double? quantity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string unitOfMeasure;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid? unitOfMeasureId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] double? unitPrice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] bool pendingAddOnReorderSync;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] bool pendingCostReorderSync;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] bool pendingMarkupReorderSync;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid? signalRMessageId;
        // ReSharper restore InconsistentNaming
        #endregion

        #region Properties

        public double AddOnTotal
        {
            get => addOnTotal;
            set
            {
                // Plain == on double: setting -0.0 over 0.0 is ignored because the two compare
                // equal, while NaN never equals itself, so assigning NaN again raises AddOnTotal
                // on every assignment.
                if (addOnTotal == value)
                {
                    return;
                }

                addOnTotal = value;
                OnPropertyChanged(nameof(AddOnTotal));
            }
        }

        public DateTime? ApprovedDate
        {
            get => approvedDate;
            set
            {
                // object.Equals boxes both sides, and two nulls match. Two DateTimes match when
                // their ticks agree even if their Kind differs, so a value that differs only in
                // Kind is dropped and the old Kind stays.
                if (Equals(approvedDate, value))
                {
                    return;
                }

                approvedDate = value;
                OnPropertyChanged(nameof(ApprovedDate));
            }
        }

        public double CalculatedTotal
        {
            get => calculatedTotal;
            set
            {
                if (calculatedTotal == value)
                {
                    return;
                }

                calculatedTotal = value;
                OnPropertyChanged(nameof(CalculatedTotal));
            }
        }

        public string ContractBillingItem
        {
            get => contractBillingItem;
            set
            {
                // Ordinal comparison is case-sensitive and ignores culture: "abc" to "ABC" counts
                // as a change, null to null does not, and null to an empty string does.
                if (string.Equals(contractBillingItem, value, StringComparison.Ordinal))
                {
                    return;
                }

                contractBillingItem = value;
                OnPropertyChanged(nameof(ContractBillingItem));
            }
        }

        public Guid? ContractBillingItemId
        {
            get => contractBillingItemId;
            set
            {
                if (Equals(contractBillingItemId, value))
                {
                    return;
                }

                contractBillingItemId = value;
                OnPropertyChanged(nameof(ContractBillingItemId));
            }
        }

        public double CostTotal
        {
            get => costTotal;
            set
            {
                if (costTotal == value)
                {
                    return;
                }

                costTotal = value;
                OnPropertyChanged(nameof(CostTotal));
            }
        }

        public string Description
        {
            get => description;
            set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                {
                    return;
                }

                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public double? FixedTotal
        {
            get => fixedTotal;
            set
            {
                // Unlike the non-nullable totals, this goes through double.Equals, which treats
                // NaN as equal to NaN, so assigning NaN over NaN here raises no notification.
                if (Equals(fixedTotal, value))
                {
                    return;
                }

                fixedTotal = value;
                OnPropertyChanged(nameof(FixedTotal));
            }
        }

        /// <summary>
        /// Changing Id does not change how this item compares or hashes, because Equals and
        /// GetHashCode below never read it.
        /// </summary>
        public Guid Id
        {
            get => id;
            set
            {
                if (id == value)
                {
                    return;
                }

                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public double MarkupTotal
        {
            get => markupTotal;
            set
            {
                if (markupTotal == value)
                {
                    return;
                }

                markupTotal = value;
                OnPropertyChanged(nameof(MarkupTotal));
            }
        }

        public string Notes
        {
            get => notes;
            set
            {
                if (string.Equals(notes, value, StringComparison.Ordinal))
                {
                    return;
                }

                notes = value;
                OnPropertyChanged(nameof(Notes));
            }
        }

        public string NotesHtml
        {
            get => notesHtml;
            set
            {
                if (string.Equals(notesHtml, value, StringComparison.Ordinal))
                {
                    return;
                }

                notesHtml = value;
                OnPropertyChanged(nameof(NotesHtml));
            }
        }

        public string Number
        {
            get => number;
            set
            {
                if (string.Equals(number, value, StringComparison.Ordinal))
                {
                    return;
                }

                number = value;
                OnPropertyChanged(nameof(Number));
            }
        }

        /// <summary>
        /// PCOId takes part in Equals but not in GetHashCode. Changing it keeps the hash the same
        /// but can change which items this one equals.
        /// </summary>
        public Guid PCOId
        {
            get => pcoId;
            set
            {
                if (pcoId == value)
                {
                    return;
                }

                pcoId = value;
                OnPropertyChanged(nameof(PCOId));
            }
        }

        public int? ScheduleImpact
        {
            get => scheduleImpact;
            set
            {
                if (Equals(scheduleImpact, value))
                {
                    return;
                }

                scheduleImpact = value;
                OnPropertyChanged(nameof(ScheduleImpact));
            }
        }

        public string Status
        {
            get => status;
            set
            {
                if (string.Equals(status, value, StringComparison.Ordinal))
                {
                    return;
                }

                status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        public Guid? StatusId
        {
            get => statusId;
            set
            {
                if (Equals(statusId, value))
                {
                    return;
                }

                statusId = value;
                OnPropertyChanged(nameof(StatusId));
            }
        }

        public double? Quantity
        {
            get => quantity;
            set
            {
                if (Equals(quantity, value))
                {
                    return;
                }

                quantity = value;
                OnPropertyChanged(nameof(Quantity));
            }
        }

        public string UnitOfMeasure
        {
            get => unitOfMeasure;
            set
            {
                if (string.Equals(unitOfMeasure, value, StringComparison.Ordinal))
                {
                    return;
                }

                unitOfMeasure = value;
                OnPropertyChanged(nameof(UnitOfMeasure));
            }
        }

        public Guid? UnitOfMeasureId
        {
            get => unitOfMeasureId;
            set
            {
                if (Equals(unitOfMeasureId, value))
                {
                    return;
                }

                unitOfMeasureId = value;
                OnPropertyChanged(nameof(UnitOfMeasureId));
            }
        }

        public double? UnitPrice
        {
            get => unitPrice;
            set
            {
                if (Equals(unitPrice, value))
                {
                    return;
                }

                unitPrice = value;
                OnPropertyChanged(nameof(UnitPrice));
            }
        }

        /// <summary>
        /// This flag and the two after it are plain stored bools. Because of the early return,
        /// setting true twice in a row notifies only once.
        /// </summary>
        public bool PendingAddOnReorderSync
        {
            get => pendingAddOnReorderSync;
            set
            {
                if (pendingAddOnReorderSync == value)
                {
                    return;
                }

                pendingAddOnReorderSync = value;
                OnPropertyChanged(nameof(PendingAddOnReorderSync));
            }
        }

        public bool PendingCostReorderSync
        {
            get => pendingCostReorderSync;
            set
            {
                if (pendingCostReorderSync == value)
                {
                    return;
                }

                pendingCostReorderSync = value;
                OnPropertyChanged(nameof(PendingCostReorderSync));
            }
        }

        public bool PendingMarkupReorderSync
        {
            get => pendingMarkupReorderSync;
            set
            {
                if (pendingMarkupReorderSync == value)
                {
                    return;
                }

                pendingMarkupReorderSync = value;
                OnPropertyChanged(nameof(PendingMarkupReorderSync));
            }
        }

        /// <summary>
        /// A nullable Guid compared with object.Equals, so null to null is a no-op. Any non-null
        /// value makes WaitingForSignalREvent below return true until it is set back to null.
        /// </summary>
        public Guid? SignalRMessageId
        {
            get => signalRMessageId;
            set
            {
                if (Equals(signalRMessageId, value))
                {
                    return;
                }

                signalRMessageId = value;
                OnPropertyChanged(nameof(SignalRMessageId));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Computed from SignalRMessageId on each call rather than stored, so it raises no
        /// notification of its own. Anything watching it has to react to the SignalRMessageId
        /// change instead.
        /// </summary>
        public bool WaitingForSignalREvent() => SignalRMessageId != null;

        #endregion

        #region IEquatable

        /// <summary>
        /// Two items are equal when both ClientId and PCOId match, and Id and all other fields are
        /// ignored. It expects a non-null other.
        /// </summary>
        public bool Equals(PCOItem other) => ClientId    == other.ClientId
                                          && PCOId       == other.PCOId;
        /// <summary>
        /// The pattern test returns false for null or any non-PCOItem before the typed overload
        /// runs.
        /// </summary>
        public override bool Equals(object obj) => obj is PCOItem other && Equals(other);
        /// <summary>
        /// Hashes ClientId alone, which stays consistent with Equals because equal items always
        /// share a ClientId. Two items with the same ClientId but different PCOId land in one
        /// bucket and are told apart by Equals.
        /// </summary>
        public override int GetHashCode() => ClientId.GetHashCode();
        #endregion
    }
}
