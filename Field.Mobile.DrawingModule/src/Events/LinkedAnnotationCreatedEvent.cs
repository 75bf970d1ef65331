/*
 * Prism pub/sub event that delivers a LinkedAnnotationCreatedResult to subscribers through the
 * event aggregator.
 */
using Prism.Events;
using Field.Mobile.DrawingModule.Models;

namespace Field.Mobile.DrawingModule.Events
{
    public class LinkedAnnotationCreatedEvent : PubSubEvent<LinkedAnnotationCreatedResult>
    {
        public LinkedAnnotationCreatedEvent()
        {
        }
    }
}
