/*
 * Groups a drawing with one version, one revision and optional custom annotations, all set only by
 * the constructor since every setter is private; CustomAnnotations stays null when none are
 * passed.
 */
using System;
using System.Collections.Generic;

namespace Field.Models.Drawings
{
    public class DrawingContainer
    {
        public DrawingItem Drawing { get; private set; }
        public DrawingVersion Version { get; private set; }
        public DrawingRevision Revision { get; private set; }
        public IEnumerable<CustomAnnotation> CustomAnnotations { get; private set; }

        public DrawingContainer(DrawingItem drawing, DrawingVersion version, DrawingRevision revision, IEnumerable<CustomAnnotation> customAnnotations = null)
        {
            this.Drawing = drawing;
            this.Version = version;
            this.Revision = revision;
            this.CustomAnnotations = customAnnotations;
        }
    }
}
