/*
 * Records one history entry for a PCO, holding the acting user, an action, a summary and a time,
 * as a bindable model. Its setters return early on unchanged values and otherwise call
 * OnPropertyChanged. Two entries are equal when they share PCOId and Time.
 */
using System;

namespace Field.Models
{
    public class PCOHistory : ModelBase, IEquatable<PCOHistory>
    {
        public const string TableName = "PCOHistory";

        private string action;
        private Guid pcoId;
        private Guid userId;
        private string userFullName;
        private string userOrganization;
        private string summary;
        private DateTime time;

        public string Action { get => action; set { if (String.Equals(action, value, StringComparison.Ordinal)) return; action = value; OnPropertyChanged(nameof(Action)); } }
        public Guid PCOId { get => pcoId; set { if (pcoId == value) return; pcoId = value; OnPropertyChanged(nameof(PCOId)); } }
        public Guid UserId { get => userId; set { if (userId == value) return; userId = value; OnPropertyChanged(nameof(UserId)); } }
        public string UserFullName { get => userFullName; set { if (String.Equals(userFullName, value, StringComparison.Ordinal)) return; userFullName = value; OnPropertyChanged(nameof(UserFullName)); } }
        public string UserOrganization { get => userOrganization; set { if (String.Equals(userOrganization, value, StringComparison.Ordinal)) return; userOrganization = value; OnPropertyChanged(nameof(UserOrganization)); } }
        public string Summary { get => summary; set { if (String.Equals(summary, value, StringComparison.Ordinal)) return; summary = value; OnPropertyChanged(nameof(Summary)); } }
        /// <summary>
        /// DateTime.Equals compares ticks only, so a value with the same ticks but a different Kind
        /// raises no notification.
        /// </summary>
        public DateTime Time { get => time; set { if (DateTime.Equals(time, value)) return; time = value; OnPropertyChanged(nameof(Time)); } }

        public bool Equals(PCOHistory other)
        {
            // Entries for the same PCO at the same instant count as equal even if their user,
            // action or summary differ. The argument must be non-null.
            return PCOId == other.PCOId && Time == other.Time;
        }

        public override bool Equals(object obj)
        {
            // Null or objects of other types give false.
            if (obj is PCOHistory other)
            {
                return Equals(other);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Hashing on Time alone stays consistent with Equals, since equal entries share Time.
            // Entries for different PCOs at the same time collide and are then separated by the
            // PCOId check.
            return Time.GetHashCode();
        }
    }
}
