/*
 * Models one stored drawing blob as a change-notifying object: each setter returns early on an
 * equal value, otherwise stores it and raises a change notification, and MapFromDto builds an
 * instance from a BlobDto.
 */
using System;
using Field.DTOs.Drawings;

namespace Field.Models.Drawings
{
    public class DrawingBlob : ModelBase
    {
        public const string TableName = nameof(DrawingBlob);

        public long Id { get => id; set { if (this.id == value) return; this.id = value; RaisePropertyChanged(PropertyNames.Id); } }

        /// <summary>
        /// The case-insensitive check drops a change of letter case only, so setting "ABC" over
        /// "abc" keeps "abc" and raises nothing; SAS behaves the same.
        /// </summary>
        public string StorageId { get => storageId; set { if (String.Equals(this.storageId, value, StringComparison.OrdinalIgnoreCase)) return; this.storageId = value; RaisePropertyChanged(PropertyNames.StorageId); } }

        public long Size { get => size; set { if (this.size == value) return; this.size = value; RaisePropertyChanged(PropertyNames.Size); } }
        public string SAS { get => sas; set { if (String.Equals(this.sas, value, StringComparison.OrdinalIgnoreCase)) return; this.sas = value; RaisePropertyChanged(PropertyNames.SAS); } }

        /// <summary>
        /// DateTimeOffset equality compares instants, so the same moment with another offset keeps
        /// the stored offset and raises nothing.
        /// </summary>
        public DateTimeOffset QueuedDateTime { get => queuedDateTime; set { if (DateTimeOffset.Equals(this.queuedDateTime, value)) return; this.queuedDateTime = value; RaisePropertyChanged(PropertyNames.QueuedDateTime); } }

        public static DrawingBlob MapFromDto(BlobDto blobDto)
        {
            // QueuedDateTime is not copied and stays at its default.
            return new DrawingBlob
            {
                Id = blobDto.Id,
                ClientId = blobDto.ExternalId,
                StorageId = blobDto.StorageId,
                Size = blobDto.Size,
                SAS = blobDto.SAS,
            };
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long id;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string storageId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long size;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string sas;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTimeOffset queuedDateTime;
    }
}
