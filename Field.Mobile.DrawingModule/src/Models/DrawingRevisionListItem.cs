/*
 * List row for a DrawingRevision that precomputes a "Revision <reference>" label and a formatted
 * issue date when constructed. Equality compares the revision number and then the revision objects
 * themselves.
 */
using System;
using Field.Models.Drawings;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.DrawingModule.Models
{
    public class DrawingRevisionListItem : IEquatable<DrawingRevisionListItem>
    {
        public string DisplayString { get; }
        public string DateIssued { get; set; }
        public long RevisionId { get; set; }
        public long VersionId { get; set; }

        public DrawingRevision Revision { get; private set; }

        public DrawingRevisionListItem(DrawingRevision revision)
        {
            // A null revision throws at once, so Revision is always set when Equals reads it.
            Revision = revision ?? throw new ArgumentNullException(nameof(revision));

            DisplayString = $"Revision {revision.Reference}";
            var iDate = revision.IssuedDateTime;
            // The issue date is turned into a string and parsed back before its date part is
            // formatted.
            iDate = DateTimeOffset.Parse(iDate.ToString());

            DateIssued = FileHelper.FormatIssuedDate(iDate.Date);
            RevisionId = revision.Id;
        }

        public bool Equals(DrawingRevisionListItem other)
        {
            // Expects other to be non-null. Both the revision numbers and DrawingRevision.Equals
            // must agree for a match.
            return Revision.RevisionNumber == other.Revision.RevisionNumber &&
                   Revision.Equals(other.Revision);
        }
    }
}
