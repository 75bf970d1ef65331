using System;
using Field.Models.Constants;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// Represents a PCO pcoAddOn.
    /// </summary>
    public class PCOAddOn : OfflineModelBase, IEquatable<PCOAddOn>
    {
        #region "Constants"

        public const string TableName = "PCOAddOn";

        #endregion

        #region Fields

        private decimal? _addOnAmount;
        private string _addOnCode;
        private Guid? _addOnCodeId;
        private decimal? _addOnPercent;
        private string _basis;
        private string _basisCostType;
        private string _calcMethod;
        private string _costType;
        private Guid? _costTypeId;
        private Guid _id;
        private decimal? _netAmount;
        private Guid _pcOItemClientId;
        private Guid _pcOId;
        private Guid _pcOItemId;
        private string _phase;
        private string _phaseId;
        private bool _roundToWholeDollar;
        private int _position;

        #endregion

        #region Calculated Fields

        /// <summary>
        /// [Ignore] keeps these derived flags out of the SQLite table. Only the code before the
        /// first dash counts, and case is ignored, so "FX - Fixed amount" and "fx" both compare as
        /// "FX". A null or blank CalcMethod parses to null, which string.Compare ranks below any
        /// non-null string.
        /// </summary>
        [Ignore]
        public bool IsCalcFixed => string.Compare(ParseCode(CalcMethod), ChangeMgmtConstants.CalculationMethod.Fixed, true) == 0;

        /// <summary>
        /// Parsed the same way as IsCalcFixed. Its change notification is raised by the CalcMethod
        /// setter, since the flag has no setter of its own.
        /// </summary>
        [Ignore]
        public bool IsCalcPercentage => string.Compare(ParseCode(CalcMethod), ChangeMgmtConstants.CalculationMethod.Percentage, true) == 0;

        /// <summary>
        /// The three basis flags read Basis through ParseCode with a case-insensitive match. The
        /// Basis setter announces changes to all three.
        /// </summary>
        [Ignore]
        public bool IsBasisCost => string.Compare(ParseCode(Basis), ChangeMgmtConstants.BasisType.Cost, true) == 0;

        [Ignore]
        public bool IsBasisCostPlusMarkup =>
            string.Compare(ParseCode(Basis), ChangeMgmtConstants.BasisType.CostPlusMarkup, true) == 0;

        [Ignore]
        public bool IsBasisCostType => string.Compare(ParseCode(Basis), ChangeMgmtConstants.BasisType.BasisCostTypeOnly, true) == 0;

        #endregion

        #region Properties

        /// <summary>
        /// The amount of the pcoAddOn.
        /// </summary>
        public decimal? AddOnAmount
        {
            get => _addOnAmount;
            set
            {
                // Nullable.Equals treats two nulls as equal and null versus 0 as different.
                // Clearing an amount is therefore tracked, but assigning the value already held is
                // not.
                if (!Nullable.Equals(_addOnAmount, value)) // If a change has been made
                {
                    _addOnAmount = value;
                    UpdateChangeTrackerProperties(nameof(AddOnAmount));
                }
            }
        }

        /// <summary>
        /// The code of the pcoAddOn in the Add-On Code list.
        /// </summary>
        public string AddOnCode
        {
            get => _addOnCode;
            set
            {
                // The ordinal comparison means a change of case alone counts as an edit here, even
                // though the Is* flags ignore case.
                if (!string.Equals(_addOnCode, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _addOnCode = value;
                    UpdateChangeTrackerProperties(nameof(AddOnCode));
                }
            }
        }

        /// <summary>
        /// The ID of the pcoAddOn in the Add-On Code list.
        /// </summary>
        public Guid? AddOnCodeId
        {
            get => _addOnCodeId;
            set
            {
                if (!Nullable.Equals(_addOnCodeId, value)) // If a change has been made
                {
                    _addOnCodeId = value;
                    UpdateChangeTrackerProperties(nameof(AddOnCodeId));
                }
            }
        }

        /// <summary>
        /// The percentage of the pcoAddOn if calc method is percent.
        /// </summary>
        public decimal? AddOnPercent
        {
            get => _addOnPercent;
            set
            {
                if (!Nullable.Equals(_addOnPercent, value)) // If a change has been made
                {
                    _addOnPercent = value;
                    UpdateChangeTrackerProperties(nameof(AddOnPercent));
                }
            }
        }

        /// <summary>
        /// The basis of the pcoAddOn.
        /// </summary>
        public string Basis
        {
            get => _basis;
            set
            {
                if (!string.Equals(_basis, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _basis = value;
                    // The flags are computed from Basis and have no setters, so they must be
                    // announced here. Otherwise anything bound to them keeps showing the old
                    // result.
                    UpdateChangeTrackerProperties(nameof(IsBasisCost));
                    UpdateChangeTrackerProperties(nameof(IsBasisCostPlusMarkup));
                    UpdateChangeTrackerProperties(nameof(IsBasisCostType));
                    UpdateChangeTrackerProperties(nameof(Basis));
                }
            }
        }

        /// <summary>
        /// The basis cost type of the pcoAddOn.
        /// </summary>
        public string BasisCostType
        {
            get => _basisCostType;
            set
            {
                if (!string.Equals(_basisCostType, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _basisCostType = value;
                    UpdateChangeTrackerProperties(nameof(BasisCostType));
                }
            }
        }

        /// <summary>
        /// The calc method of the pcoAddOn.
        /// </summary>
        public string CalcMethod
        {
            get => _calcMethod;
            set
            {
                if (!string.Equals(_calcMethod, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _calcMethod = value;
                    // IsCalcFixed and IsCalcPercentage derive from CalcMethod, so they are
                    // announced alongside it for the same reason.
                    UpdateChangeTrackerProperties(nameof(IsCalcFixed));
                    UpdateChangeTrackerProperties(nameof(IsCalcPercentage));
                    UpdateChangeTrackerProperties(nameof(CalcMethod));
                }
            }
        }

        /// <summary>
        /// The cost type of the pcoAddOn.
        /// </summary>
        public string CostType
        {
            get => _costType;
            set
            {
                if (!string.Equals(_costType, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _costType = value;
                    UpdateChangeTrackerProperties(nameof(CostType));
                }
            }
        }

        /// <summary>
        /// The cost type ID of the pcoAddOn.
        /// </summary>
        public Guid? CostTypeId
        {
            get => _costTypeId;
            set
            {
                if (!Nullable.Equals(_costTypeId, value)) // If a change has been made
                {
                    _costTypeId = value;
                    UpdateChangeTrackerProperties(nameof(CostTypeId));
                }
            }
        }

        /// <summary>
        /// Defines a pcoAddOn.
        /// </summary>
        public Guid Id
        {
            get => _id;
            set
            {
                // Changing Id leaves equality and hashing untouched, because both rely on
                // ClientId.
                if (_id != value) // If a change has been made
                {
                    _id = value;
                    UpdateChangeTrackerProperties(nameof(Id));
                }
            }
        }

        /// <summary>
        /// The net amount of the pcoAddOn.
        /// </summary>
        public decimal? NetAmount
        {
            get => _netAmount;
            set
            {
                if (!Nullable.Equals(_netAmount, value)) // If a change has been made
                {
                    _netAmount = value;
                    UpdateChangeTrackerProperties(nameof(NetAmount));
                }
            }
        }

        /// <summary>
        /// The item to which the pcoAddOn belongs.
        /// </summary>
        public Guid PCOItemClientId
        {
            get => _pcOItemClientId;
            set
            {
                if (_pcOItemClientId != value) // If a change has been made
                {
                    _pcOItemClientId = value;
                    UpdateChangeTrackerProperties(nameof(PCOItemClientId));
                }
            }
        }

        /// <summary>
        /// The change order to which the pcoAddOn belongs.
        /// </summary>
        public Guid PCOId
        {
            get => _pcOId;
            set
            {
                if (_pcOId != value) // If a change has been made
                {
                    _pcOId = value;
                    UpdateChangeTrackerProperties(nameof(PCOId));
                }
            }
        }

        /// <summary>
        /// The item to which the pcoAddOn belongs.
        /// </summary>
        public Guid PCOItemId
        {
            get => _pcOItemId;
            set
            {
                if (_pcOItemId != value) // If a change has been made
                {
                    _pcOItemId = value;
                    UpdateChangeTrackerProperties(nameof(PCOItemId));
                }
            }
        }

        /// <summary>
        /// The phase of the pcoAddOn.
        /// </summary>
        public string Phase
        {
            get => _phase;
            set
            {
                if (!string.Equals(_phase, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _phase = value;
                    UpdateChangeTrackerProperties(nameof(Phase));
                }
            }
        }

        /// <summary>
        /// The phase ID of the pcoAddOn.
        /// </summary>
        public string PhaseId
        {
            get => _phaseId;
            set
            {
                if (!string.Equals(_phaseId, value, StringComparison.Ordinal)) // If a change has been made
                {
                    _phaseId = value;
                    UpdateChangeTrackerProperties(nameof(PhaseId));
                }
            }
        }

        /// <summary>
        /// Identifies whether or not the pcoAddOn rounds to the nearest dollar.
        /// </summary>
        public bool RoundToWholeDollar
        {
            get => _roundToWholeDollar;
            set
            {
                if (_roundToWholeDollar != value) // If a change has been made
                {
                    _roundToWholeDollar = value;
                    UpdateChangeTrackerProperties(nameof(RoundToWholeDollar));
                }
            }
        }

        /// <summary>
        /// Identifies the ordinal of the pcoAddOn on an item.
        /// </summary>
        public int Position
        {
            get => _position;
            set
            {
                if (_position != value) // If a change has been made
                {
                    _position = value;
                    UpdateChangeTrackerProperties(nameof(Position));
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Defines what it means for two PCOAddOn objects to be equal.
        /// </summary>
        /// <param name="other">The other PCOAddOn object that we are comparing to.</param>
        /// <returns>A flag indicating whether or not the two objects are equal.</returns>
        public bool Equals(PCOAddOn other)
        {
            // Both the owning item's client id and ClientId must match, and other must not be
            // null. The same ClientId under a different item is a different add-on.
            if ((PCOItemClientId == other.PCOItemClientId) && (ClientId == other.ClientId))
                return true;
            return false;
        }

        /// <summary>
        /// Override of Equals () method to define what it means for two PCOAddOn objects to be equal.
        /// </summary>
        /// <param name="obj">The object that we are comparing to.</param>
        /// <returns>A flag indicating whether or not the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj is PCOAddOn &&
                Equals((PCOAddOn)obj))
                return true;
            return false;
        }

        /// <summary>
        /// GetHashCode override. 
        /// </summary>
        /// <returns>The Hash Code for this add-on.</returns>
        public override int GetHashCode()
        {
            // ClientId alone stays consistent with Equals, because equal add-ons always share it.
            // Hashing on a field that Equals doesn't require to match would put equal add-ons in
            // different buckets.
            return ClientId.GetHashCode();
        }

        /// <summary>
        /// Extracts the code portion (the text before the first dash) of a display string.
        /// </summary>
        /// <param name="displayString">A display string value.</param>
        /// <returns>The trimmed code, or null if the display string is empty.</returns>
        public static string ParseCode(string displayString)
        {
            // Null, empty or whitespace input returns null. Otherwise the result is the trimmed
            // text before the first dash: "OH - Overhead" gives "OH", "OH" gives "OH", and "A-1 -
            // X" gives only "A".
            if (!string.IsNullOrWhiteSpace(displayString))
            {
                var parts = displayString.Split('-');

                if (parts.Length > 0)
                {
                    return parts[0].Trim();
                }
            }

            return null;
        }

        #endregion

    }
}
