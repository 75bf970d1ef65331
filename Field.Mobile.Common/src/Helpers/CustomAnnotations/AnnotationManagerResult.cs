/*
 * Enumerates result codes for annotation operations, covering initialisation and per-record
 * outcomes.
 */
namespace Field.Mobile.Common.Helpers.CustomAnnotations
{
    public enum AnnotationManagerResult
    {
        /// <summary>
        /// Implicit value zero, so an unassigned result defaults to Failed.
        /// </summary>
        Failed,
        Success,
        AlreadyInitialised,
        RequiresInitialisation,
        InitialisationSuccess,
        InvalidAnnotation,
        RecordAlreadyExists,
        RecordDoesNotExist,
        AddedRecord,
        UpdatedRecord,
        MarkedRecordAsDeleted,
        MarkedRecordAsUnlinked,
    }
}
