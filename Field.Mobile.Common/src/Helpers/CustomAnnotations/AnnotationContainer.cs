/*
 * Pairs a custom annotation with a state and the list of unique ids read from that annotation when
 * the container is built.
 */
using System;
using System.Collections.Generic;

using Field.Models.Drawings;

using Field.Mobile.Common.Extensions;

namespace Field.Mobile.Common.Helpers.CustomAnnotations
{
    internal sealed class AnnotationContainer
    {
        public CustomAnnotation CustomAnnotation { get; set; }
        public List<string> AnnotationIds { get; set; }
        public AnnotationState State { get; set; }

        /// <summary>
        /// Throws on a null annotation before its ids are read; the id list is taken once here, so
        /// later assigning CustomAnnotation does not refresh AnnotationIds.
        /// </summary>
        public AnnotationContainer(CustomAnnotation customAnnotation, AnnotationState state)
        {
            CustomAnnotation = customAnnotation ?? throw new ArgumentNullException(nameof(customAnnotation));
            AnnotationIds = customAnnotation.GetUniqueIdList();
            State = state;
        }
    }
}
