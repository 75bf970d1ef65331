/*
 * Holds one weather note for a daily log as a SQLite row that also carries the offline sync state
 * from its base class. It converts to and from the transfer DTO, can overwrite itself from another
 * instance, and uses the client GUID as its identity for equality and hashing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Field.DTOs;
using SQLite;

namespace Field.Models
{
    [Table(TableName)]
    public class DailyLogWeather : OfflineModelBase, IEquatable<DailyLogWeather>, INotifyPropertyChanged
    {
        /// <summary>
        /// The Table attribute reads this constant, so the mapped table name is kept in one place.
        /// </summary>
        public const string TableName = "DailyLogWeather";

        /// <summary>
        /// PropertyChanged.Fody weaves the raising of this event into the property setters; the
        /// base class raises it, so handlers are kept on the base event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => base.PropertyChanged += value;
            remove => base.PropertyChanged -= value;
        }

        public long Id { get; set; }

        public long DailyLogId { get; set; }

        public Guid DailyLogClientId { get; set; }

        public int EnterpriseId { get; set; }

        public string Note { get; set; }

        public string NoteHtml { get; set; }

        public bool IsDelay { get; set; }

        public Guid CreatedById { get; set; }

        public DateTimeOffset CreatedDateTime { get; set; }

        public Guid UpdatedById { get; set; }

        public DateTimeOffset UpdatedDateTime { get; set; }

        /// <summary>
        /// Ignore keeps these two properties out of the SQLite table, so they are not saved or
        /// loaded with the row.
        /// </summary>
        [Ignore]
        public string LastUpdatedBy { get; set; }

        [Ignore]
        public IEnumerable<Attachment> Attachments { get; set; }

        public static DailyLogWeather MapFromDto(DailyLogWeatherDto dto)
        {
            // When the DTO has no ClientId, a fresh GUID is made so the record still has an
            // identity for Equals and GetHashCode. DailyLogClientId and the two ignored properties
            // keep their default values.
            var weather = new DailyLogWeather
            {
                Id = dto.Id,
                ClientId = dto.ClientId ?? Guid.NewGuid(),
                DailyLogId = dto.DailyLogId,
                EnterpriseId = dto.EnterpriseId,
                CreatedById = dto.CreatedById,
                CreatedDateTime = dto.CreatedDateTime,
                UpdatedById = dto.UpdatedById,
                UpdatedDateTime = dto.UpdatedDateTime,
                Note = dto.Note,
                IsDelay = dto.IsDelay,
                NoteHtml = dto.NoteHTML
            };
            return weather;
        }

        public static DailyLogWeatherDto MapToDto(DailyLogWeather weather)
        {
            // Only the fields the DTO declares are carried over; DailyLogClientId, LastUpdatedBy
            // and the sync flags stay on the local model.
            return new DailyLogWeatherDto
            {
                Id = weather.Id,
                ClientId = weather.ClientId,
                DailyLogId = weather.DailyLogId,
                EnterpriseId = weather.EnterpriseId,
                CreatedById = weather.CreatedById,
                CreatedDateTime = weather.CreatedDateTime,
                UpdatedById = weather.UpdatedById,
                UpdatedDateTime = weather.UpdatedDateTime,
                Note = weather.Note,
                IsDelay = weather.IsDelay,
                NoteHTML = weather.NoteHtml
            };
        }

        /// <summary>
        /// Overwrites this object in place rather than replacing it, so existing references to it
        /// see the new values; Attachments is left as it was.
        /// </summary>
        public void Copy(DailyLogWeather other)
        {
            Id = other.Id;
            ClientId = other.ClientId;
            DailyLogId = other.DailyLogId;
            DailyLogClientId = other.DailyLogClientId;
            EnterpriseId = other.EnterpriseId;
            Note = other.Note;
            NoteHtml = other.NoteHtml;
            IsDelay = other.IsDelay;
            CreatedById = other.CreatedById;
            CreatedDateTime = other.CreatedDateTime;
            UpdatedById = other.UpdatedById;
            UpdatedDateTime = other.UpdatedDateTime;
            LastUpdatedBy = other.LastUpdatedBy;

            // The sync flags from the base class are copied too, so the target shows the same
            // pending-send, pending-delete and error state as the source.
            IsPendingDelete = other.IsPendingDelete;
            IsPendingSend = other.IsPendingSend;
            HasSendError = other.HasSendError;
            SendErrorText = other.SendErrorText;
            NoteHtml = other.NoteHtml;
        }

        /// <summary>
        /// Equality ignores Id and content: a local copy with Id 0 and a server copy with Id 42 are
        /// equal when their ClientIds match.
        /// </summary>
        public bool Equals(DailyLogWeather other)
        {
            return ClientId == other.ClientId;
        }

        public override bool Equals(object obj)
        {
            var weather = obj as DailyLogWeather;
            return weather != null && Equals(weather);
        }

        public override int GetHashCode()
        {
            // Hashing on ClientId alone keeps it in step with Equals.
            return ClientId.GetHashCode();
        }

        public override string ToString()
        {
            return $"{ClientId}:{Id} -- {Note}";
        }
    }
}
