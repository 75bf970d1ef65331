/*
 * Holds one drawing area of a project, with its authorization value, enterprise, business unit and
 * project ids, name and sort order, mapped to the table named by TableName. Each property setter
 * raises a change notification only when its value changes. MapFromDto builds an instance from a
 * DrawingAreaDto, and equality compares ProjectId and ClientId.
 */
using Field.DTOs.Drawings;
using Field.Models.Interfaces;
using Field.Strings;
using SQLite;
using System;
using System.Collections.Generic;

namespace Field.Models.Drawings
{
    /// <summary>
    /// The sqlite-net Table attribute maps this class to the table named by the TableName constant.
    /// </summary>
    [Table(TableName)]
    public class DrawingArea : ModelBase, IProjectItemModel
    {
        public const string TableName = "DrawingArea";

        #region Fields

        private long _Id;
        private int _ActionAuthorization;
        /// <summary>
        /// EnterpriseId and ProjectId are int here, while BusinessUnitId and Id are long;
        /// MapFromDto narrows the DTO values with an int cast.
        /// </summary>
        private int _EnterpriseId;
        private long _BusinessUnitId;
        private int _ProjectId;
        private string _Name;
        private int _SortOrder;

        #endregion //Fields

        #region Properties

        public long Id
        {
            get => _Id;
            // Same early-return pattern as elsewhere: an unchanged value raises no
            // OnPropertyChanged.
            set {
                if (_Id == value) return;
                _Id = value;
                OnPropertyChanged(PropertyNameData.Id);
            }
        }

        public int ActionAuthorization
        {
            get => _ActionAuthorization;
            set {
                if (_ActionAuthorization == value) return;
                _ActionAuthorization = value;
                OnPropertyChanged(PropertyNameData.ActionAuthorization);
            }
        }

        public int EnterpriseId
        {
            get => _EnterpriseId;
            set {
                if (_EnterpriseId == value) return;
                _EnterpriseId = value;
                OnPropertyChanged(PropertyNameData.EnterpriseId);
            }
        }

        public long BusinessUnitId
        {
            get => _BusinessUnitId;
            set {
                if (_BusinessUnitId == value) return;
                _BusinessUnitId = value;
                OnPropertyChanged(PropertyNameData.BusinessUnitId);
            }
        }

        public int ProjectId
        {
            get => _ProjectId;
            set {
                if (_ProjectId == value) return;
                _ProjectId = value;
                OnPropertyChanged(PropertyNameData.ProjectId);
            }
        }

        public string Name
        {
            get => _Name;
            set {
                if (string.Equals(_Name, value)) return;
                _Name = value;
                OnPropertyChanged(PropertyNameData.Name);
            }
        }

        public int SortOrder
        {
            get => _SortOrder;
            set {
                if (_SortOrder == value) return;
                _SortOrder = value;
                OnPropertyChanged(PropertyNameData.SortOrder);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The DTO must carry EnterpriseId and ProjectId, since .Value on an empty nullable throws;
        /// a missing BusinessUnitId becomes 0 through GetValueOrDefault. ClientId comes from the
        /// DTO's ExternalId through GetOrCreateClientId.
        /// </summary>
        public static DrawingArea MapFromDto(DrawingAreaDto dto) =>
            new DrawingArea {
                Id = dto.Id,
                ActionAuthorization = dto.ActionAuthorization,
                EnterpriseId = (int)dto.EnterpriseId.Value,
                BusinessUnitId = dto.BusinessUnitId.GetValueOrDefault(),
                ProjectId = (int)dto.ProjectId.Value,
                SortOrder = dto.SortOrder,
                Name = dto.Name,
                ClientId = GetOrCreateClientId(dto.ExternalId)
            };

        /// <summary>
        /// Equality ignores Id and compares ProjectId with ClientId: areas with ProjectId 3 and the
        /// same ClientId are equal whatever their names; a non-DrawingArea or null argument gives
        /// false.
        /// </summary>
        public override bool Equals(object obj) => obj is DrawingArea item ? ProjectId == item.ProjectId && ClientId == item.ClientId : false;

        public override int GetHashCode() => base.GetHashCode();

        #endregion //Methods
    }
}
