/*
 * Bundles an annotation string, a list of custom annotations and a string-keyed dictionary of
 * fillable field values into one object whose properties are fixed at construction. The list and
 * dictionary are stored as passed, so later changes the caller makes to them stay visible.
 */
using System.Collections.Generic;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Helpers.CustomAnnotations
{
    public class PdfAnnotations
    {
        public string Annotations { get; }
        public List<CustomAnnotation> NewOrUpdatedCustomAnnotations { get; }
        public Dictionary<string, object> FillableFields { get; }

        public PdfAnnotations(string annotations, List<CustomAnnotation> customAnnotations, Dictionary<string, object> fillableFields)
        {
            Annotations = annotations;
            NewOrUpdatedCustomAnnotations = customAnnotations;
            FillableFields = fillableFields;
        }
    }
}
