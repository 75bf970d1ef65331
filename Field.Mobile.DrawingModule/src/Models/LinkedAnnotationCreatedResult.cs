/*
 * Payload published through LinkedAnnotationCreatedEvent. CreationSucceeded is true only when
 * AnnotationXFDF is not blank, and AnnotationIds starts as an empty set.
 */
using System;
using System.Collections.Generic;

namespace Field.Mobile.DrawingModule.Models
{
    public class LinkedAnnotationCreatedResult
    {
        public string AnnotationXFDF { get; set; }

        public HashSet<Guid> AnnotationIds { get; private set; }

        public bool CreationSucceeded => !string.IsNullOrWhiteSpace(AnnotationXFDF);

        public LinkedAnnotationCreatedResult()
        {
            AnnotationIds = new HashSet<Guid>();
        }
    }
}
