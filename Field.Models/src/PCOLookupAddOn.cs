/*
 * Holds one add-on lookup entry: an optional amount and percent, basis, basis cost type and
 * calculation method strings, and a whole-dollar rounding flag. It also carries the same code,
 * display, enterprise, project and Id values as a plain lookup. It only stores these values and
 * computes nothing from them. Setters skip unchanged values and otherwise notify through
 * ModelBase. Equality and hashing both rest on Id alone, with no type field involved.
 */
using System;
using System.Diagnostics;

namespace Field.Models
{
    public class PCOLookupAddOn : ModelBase, IEquatable<PCOLookupAddOn>
    {
        public const string TableName = "PcoLookupAddOn";

        #region Private Fields
        // ReSharper disable InconsistentNaming

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] decimal? addOnAmount;
        /// <summary>
        /// The amount and the percent are separate nullable decimals. Nothing here requires one of
        /// them to be set or keeps them in step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] decimal? addOnPercent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string basis;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string basisCostType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string calcMethod;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string code;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] string display;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] int enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Guid? id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] Int64 projectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] bool roundToWholeDollar;

        // ReSharper restore InconsistentNaming
        #endregion

        #region Properties

        public decimal? AddOnAmount
        {
            get => addOnAmount;
            set
            {
                // decimal equality ignores scale. Storing 1.00m while 1.0m is held counts as no
                // change, so the field keeps 1.0m, with its single decimal place, and no
                // notification fires.
                if (Equals(addOnAmount, value))
                {
                    return;
                }

                addOnAmount = value;
                OnPropertyChanged(nameof(AddOnAmount));
            }
        }

        public decimal? AddOnPercent
        {
            get => addOnPercent;
            set
            {
                // Uses the same scale-insensitive test as AddOnAmount, so 5m and 5.000m count as
                // equal and the stored form does not change.
                if (Equals(addOnPercent, value))
                {
                    return;
                }

                addOnPercent = value;
                OnPropertyChanged(nameof(AddOnPercent));
            }
        }

        public string Basis
        {
            get => basis;
            set
            {
                // The ordinal, case-sensitive test means a basis that differs only in letter case
                // counts as a change and is notified.
                if (string.Equals(basis, value, StringComparison.Ordinal))
                {
                    return;
                }

                basis = value;
                OnPropertyChanged(nameof(Basis));
            }
        }
        public string BasisCostType
        {
            get => basisCostType;
            set
            {
                if (string.Equals(basisCostType, value, StringComparison.Ordinal))
                {
                    return;
                }

                basisCostType = value;
                OnPropertyChanged(nameof(BasisCostType));
            }
        }
        public string CalcMethod
        {
            get => calcMethod;
            set
            {
                if (string.Equals(calcMethod, value, StringComparison.Ordinal))
                {
                    return;
                }

                calcMethod = value;
                OnPropertyChanged(nameof(CalcMethod));
            }
        }

        public string Code
        {
            get => code;
            set
            {
                if (string.Equals(code, value, StringComparison.Ordinal))
                {
                    return;
                }

                code = value;
                OnPropertyChanged(nameof(Code));
            }
        }
        public string Display
        {
            get => display;
            set
            {
                if (string.Equals(display, value, StringComparison.Ordinal))
                {
                    return;
                }

                display = value;
                OnPropertyChanged(nameof(Display));
            }
        }

        public int EnterpriseId
        {
            get => enterpriseId;
            set
            {
                if (enterpriseId == value)
                {
                    return;
                }

                enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        public Guid? Id
        {
            get => id;
            set
            {
                // A nullable Guid compared through object.Equals. Because Equals and the hash
                // below read only this property, changing it changes the identity of the entry.
                if (Equals(id, value))
                {
                    return;
                }

                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public Int64 ProjectId
        {
            get => projectId;
            set
            {
                if (projectId == value)
                {
                    return;
                }

                projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        /// <summary>
        /// The flag is only stored and reported. Nothing in this class rounds AddOnAmount when it
        /// is true.
        /// </summary>
        public bool RoundToWholeDollar
        {
            get => roundToWholeDollar;
            set
            {
                if (roundToWholeDollar == value)
                {
                    return;
                }

                roundToWholeDollar = value;
                OnPropertyChanged(nameof(RoundToWholeDollar));
            }
        }

        #endregion
        #region IEquatable

        /// <summary>
        /// Equality rests only on Id. Two add-ons with different amounts or codes but the same Id
        /// are equal, and two with a null Id are equal through lifted ==. It expects a non-null
        /// other.
        /// </summary>
        public bool Equals(PCOLookupAddOn other) => Id == other.Id;
        /// <summary>
        /// The pattern test returns false for null or any non-PCOLookupAddOn before the typed
        /// overload runs.
        /// </summary>
        public override bool Equals(object obj) => obj is PCOLookupAddOn other && Equals(other);
        /// <summary>
        /// Consistent with Equals because both read only Id. A null Id hashes to 0, so all add-ons
        /// without an Id share one bucket.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
        #endregion
    }
}
