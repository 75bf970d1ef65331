/*
 * Stores one name/value pair for a work item as a row in a SQLite table named after the class,
 * with WorkItemId holding the owning item's id. MapFromDto copies the three fields from a
 * WorkItemPropertiesDto and leaves ClientId at its default. Equality compares ClientId, while the
 * hash code comes from WorkItemId.
 */
using SQLite;

namespace Field.Models
{
    [Table(TableName)]
    public class WorkItemProperty : ModelBase
    {
        public const string TableName = nameof(WorkItemProperty);

        private long workItemId;
        private string name;
        private string value;

        public long WorkItemId
        {
            get => workItemId;
            set => SetProperty(ref workItemId, value);
        }

        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        public string Value
        {
            get => value;
            // The setter's implicit parameter is named value, the same as the field, so this.value
            // is needed to reach the field.
            set => SetProperty(ref this.value, value);
        }

        public static WorkItemProperty MapFromDto(Field.DTOs.WorkItemPropertiesDto dto)
        {
            var entityProperty = new Field.Models.WorkItemProperty
            {
                WorkItemId = dto.WorkItemId,
                Name = dto.Name,
                Value = dto.Value
            };

            return entityProperty;
        }

        public override bool Equals(object obj)
        {
            return obj is WorkItemProperty other && Equals(other);
        }

        public bool Equals(WorkItemProperty other)
        {
            return other.ClientId == ClientId;
        }

        /// <summary>
        /// All properties with the same WorkItemId get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return WorkItemId.GetHashCode();
        }
    }
}
