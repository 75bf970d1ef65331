/*
 * Enterprise record stored in a SQLite table, holding the header image reference, name, ERP type
 * and the app build that last synced it. Setters return early on unchanged values, so
 * PropertyChanged reports only real changes. The ERPType setter also announces ERPName, a computed
 * display name that is derived from ERPType and not stored. MapFromDto copies a DTO and stamps
 * LastSyncBuildNumber with the running app's version when a device platform is detected. Equality
 * and hashing use only Id.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Strings;
using SQLite;
using System;
using System.Diagnostics;
using Xamarin.Essentials;

namespace Field.Models
{
    [Table("Enterprise")]
    public class Enterprise : ModelBase, System.IEquatable<Enterprise>
    {
        #region Constants

        /// <summary>
        /// Same string as the Table attribute on the class, so change both together.
        /// </summary>
        public const string TableName = "Enterprise";

        #endregion //Constants


        #region Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int32 _id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Int64? _headerImageId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _headerImageUrl;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private ERPType _erpType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String _lastSyncBuildNumber;
        #endregion //Fields

        #region Properties

        /// <inheritdoc />
        public Int32 Id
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

        /// <inheritdoc />
        public Int64? HeaderImageId
        {
            get => _headerImageId;
            set
            {
                // Compares through the getter, which returns the backing field, so the check
                // matches a field compare; two nulls count as unchanged.
                if (HeaderImageId == value)
                    return;
                _headerImageId = value;
                OnPropertyChanged(nameof(HeaderImageId));
            }
        }

        /// <inheritdoc />
        public String HeaderImageUrl
        {
            get => _headerImageUrl;
            set
            {
                if (String.Equals(_headerImageUrl, value))
                    return;
                _headerImageUrl = value;
                OnPropertyChanged(nameof(HeaderImageUrl));
            }
        }

        /// <inheritdoc />
        public String Name
        {
            get => _name;
            set
            {
                if (String.Equals(_name, value))
                    return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <inheritdoc />
        public ERPType ERPType
        {
            get => _erpType;
            set
            {
                if (_erpType == value)
                    return;
                _erpType = value;
                // ERPName has no field or setter of its own, so bindings to it learn of a change
                // only from this extra notification, which is raised before the ERPType one.
                OnPropertyChanged(nameof(ERPName));
                OnPropertyChanged(nameof(ERPType));
            }
        }

        /// <inheritdoc />
        public String LastSyncBuildNumber
        {
            get => _lastSyncBuildNumber;
            set
            {
                if (String.Equals(_lastSyncBuildNumber, value))
                    return;
                _lastSyncBuildNumber = value;
                OnPropertyChanged(nameof(LastSyncBuildNumber));
            }
        }

        #region Non Persistent Properties
        /// <summary>
        /// Name of the ERP used by this enterprise.
        /// </summary>
        [Ignore]
        public String ERPName
        {
            get
            {
                // The Ignore attribute keeps this property out of the SQLite table. The switch
                // maps Vista and Spectrum to their localized names and sends any other ERPType
                // value to an empty string.
                switch (ERPType)
                {
                    case ERPType.Vista:
                        return FieldLocalization.Vista;
                    case ERPType.Spectrum:
                        return FieldLocalization.Spectrum;
                    default:
                        return String.Empty;
                }
            }
        }
        #endregion // Non Persistent Properties
        #endregion //Properties

        #region Methods

        /// <summary>
        /// Maps and returns an Enterprise class from an Enterprise data transfer object.
        /// </summary>
        public static Enterprise MapFromDto(EnterpriseDto enterpriseDto)
        {
            // The object initializer runs each setter in order, so mapping raises PropertyChanged
            // for every non-default value, and setting ERPType also raises ERPName; ClientId comes
            // from GetOrCreateClientId with the DTO's value.
            var enterprise = new Enterprise
                             {
                                 ClientId = GetOrCreateClientId(enterpriseDto.ClientId),
                                 Id = enterpriseDto.Id,
                                 HeaderImageId = enterpriseDto.HeaderImageId,
                                 HeaderImageUrl = enterpriseDto.HeaderImageUrl,
                                 Name = enterpriseDto.Name,
                                 ERPType = enterpriseDto.ERPType
                             };

            // Xamarin.Essentials reports Unknown when no supported device platform is running, as
            // in a plain .NET host. In that case the VersionTracking call is skipped and an empty
            // string is stored instead of a build number.
            if (DeviceInfo.Platform != DevicePlatform.Unknown)
                enterprise.LastSyncBuildNumber = VersionTracking.CurrentVersion;
            else
                enterprise.LastSyncBuildNumber = String.Empty;
            return enterprise;
        }


        #region Implementation of IEquatable<Enterprise>

        /// <inheritdoc />
        public Boolean Equals(Enterprise other)
        {
            // ReSharper disable once PossibleNullReferenceException
            return other.Id == Id;
        }

        #endregion //Implementation of IEquatable<Enterprise>


        /// <inheritdoc />
        public override Boolean Equals(Object obj)
        {
            // Null or a non-Enterprise object yields false without reaching the typed Equals.
            return obj is Enterprise other && Equals(other);
        }

        /// <inheritdoc />
        public override Int32 GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so an enterprise with Id 7 hashes to 7,
            // which matches the Id-only Equals.
            return Id.GetHashCode();
        }
        #endregion //Methods
    }
}
