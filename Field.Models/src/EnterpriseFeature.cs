/*
 * Per-enterprise feature flag stored in a SQLite table: a Key string and an Enabled switch for one
 * enterprise id, built from a DTO by MapFromDto. Its identity is the pair of EnterpriseId and Key,
 * which both Equals and GetHashCode use. The class declares its own PropertyChanged event and
 * OnPropertyChanged method. The setters here call that method, so listeners get notices by
 * subscribing to this class's event.
 */
using Field.DTOs;
using SQLite;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Field.Models
{
    [Table("EnterpriseFeature")]
    public class EnterpriseFeature : ModelBase, IEquatable<EnterpriseFeature>, INotifyPropertyChanged
    {
        #region Constants

        public const string TableName = "EnterpriseFeature";

        #endregion //Constants


        #region Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int32 _enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _key;
        private Boolean _enabled;
        /// <inheritdoc />
        public Int32 EnterpriseId
        {
            get => _enterpriseId;
            set
            {
                if (_enterpriseId == value)
                    return;
                _enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
                OnPropertyChanged(nameof(EnterpriseId));
                OnPropertyChanged(nameof(EnterpriseId));
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        /// <inheritdoc />
        public String Key
        {
            get => _key;
            set
            {
                if (String.Equals(_key, value))
                    return;
                _key = value;
                OnPropertyChanged(nameof(Key));
                OnPropertyChanged(nameof(Key));
                OnPropertyChanged(nameof(Key));
                OnPropertyChanged(nameof(Key));
            }
        }

        /// <inheritdoc />
        public Boolean Enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                OnPropertyChanged(nameof(Enabled));
            }
        }
        #endregion //Properties

        #region Methods

        /// <summary>
        /// Maps and returns an EnterpriseFeature class from an EnterpriseFeature data transfer object.
        /// </summary>
        public static EnterpriseFeature MapFromDto(EnterpriseFeatureDto featureDto)
        {
            // No ClientId is assigned here; only the three flag values are copied from the DTO.
            return new EnterpriseFeature
                   {
                       EnterpriseId = featureDto.EnterpriseId,
                       Key = featureDto.Key,
                       Enabled = featureDto.Enabled,
                   };
        }

        #region Implementation of IEquatable<EnterpriseFeature>

        /// <inheritdoc />
        public Boolean Equals(EnterpriseFeature other)
        {
            // ReSharper disable once PossibleNullReferenceException
            return other.EnterpriseId == EnterpriseId && other.Key == Key;
        }
        #endregion //Implementation of IEquatable<EnterpriseFeature>


        /// <inheritdoc />
        public override Boolean Equals(Object obj)
        {
            // Null or another type gives false before the typed Equals compares enterprise id and
            // key.
            return obj is EnterpriseFeature other && Equals(other);
        }

        /// <inheritdoc />
        public override Int32 GetHashCode()
        {
            // Summing the two hashes gives features that are equal by EnterpriseId and Key the
            // same hash. Enterprise 3 contributes 3, because an Int32 hashes to itself, and in the
            // default unchecked context the sum wraps rather than throws.
            return EnterpriseId.GetHashCode() + Key.GetHashCode();
        }
        #endregion //Methods


        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        protected virtual void OnPropertyChanged(String propertyName = null)
        {
            // The null-conditional invoke skips raising when nobody has subscribed, which is the
            // case while an object initializer such as MapFromDto's runs. Called with no argument,
            // the name is null, which INotifyPropertyChanged listeners treat as all properties
            // changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
