using System;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Events
{
    /// <summary>
    /// Published when a push of a project item ends (IsPosting false) or is under way. HasError
    /// tells a failed send; ProjectItemIdentifier is empty when the failing item is not known.
    /// </summary>
    public class ProjectItemPostStateChanged
    {
        public ProjectItemPostStateChanged(bool stillPosting, bool hasError = false,
            ProjectItemIdentifier? projectItemIdentifier = null, bool shouldAutoNavigateTo = false)
        {
            IsPosting = stillPosting;
            HasError = hasError;
            ProjectItemIdentifier = projectItemIdentifier ?? default;
            ShouldAutoNavigateTo = shouldAutoNavigateTo;
        }

        public bool IsPosting { get; set; }
        public bool HasError { get; set; }
        public ProjectItemIdentifier ProjectItemIdentifier { get; set; }
        public bool ShouldAutoNavigateTo { get; set; }
    }

    /// <summary>
    /// Post state of a record known only by its client id, such as a document or a daily log
    /// child.
    /// </summary>
    public class ClientIdPostStateChanged
    {
        public ClientIdPostStateChanged(bool stillPosting, bool hasError, Guid clientId)
        {
            IsPosting = stillPosting;
            HasError = hasError;
            ClientId = clientId;
        }

        public bool IsPosting { get; set; }
        public bool HasError { get; set; }
        public Guid ClientId { get; set; }
    }

    /// <summary>
    /// Post state of a project; Identifier is null when the push failed before a project was
    /// known.
    /// </summary>
    public class ProjectPostStateChanged
    {
        public ProjectPostStateChanged(bool stillPosting, bool hasError, ProjectIdentifier? identifier)
        {
            IsPosting = stillPosting;
            HasError = hasError;
            Identifier = identifier;
        }

        public bool IsPosting { get; set; }
        public bool HasError { get; set; }
        public ProjectIdentifier? Identifier { get; set; }
    }

    /// <summary>
    /// Change of a change order (PCOId) or of one of its parts: ItemId is the order line and Id
    /// the cost, add-on, markup or comment, each null when the event is about the level above.
    /// </summary>
    public class ChangePostStateChanged
    {
        public ChangePostStateChanged(Guid pcoId, Guid? itemId, Guid? id, bool isPosting, bool hasError,
            ChangeEventType eventType)
        {
            PCOId = pcoId;
            ItemId = itemId;
            Id = id;
            IsPosting = isPosting;
            HasError = hasError;
            EventType = eventType;
        }

        public ChangePostStateChanged(Guid pcoId, Guid? itemId, bool isPosting, bool hasError,
            ChangeEventType eventType) : this(pcoId, itemId, null, isPosting, hasError, eventType)
        {
        }

        public ChangePostStateChanged(Guid pcoId, bool isPosting, bool hasError = false,
            ChangeEventType eventType = ChangeEventType.PCO) : this(pcoId, null, null, isPosting, hasError, eventType)
        {
        }

        public Guid PCOId { get; set; }
        public Guid? ItemId { get; set; }
        public Guid? Id { get; set; }
        public bool IsPosting { get; set; }
        public bool HasError { get; set; }
        public ChangeEventType EventType { get; set; }
    }

    /// <summary>
    /// A new revision replaced a project item; listeners swap the previous item for the new one.
    /// </summary>
    public class ProjectItemRevisionCreated
    {
        public ProjectItemRevisionCreated(ProjectItemIdentifier projectItemIdentifier,
            ProjectItemIdentifier previousProjectItemIdentifier, bool hasError)
        {
            ProjectItemIdentifier = projectItemIdentifier;
            PreviousProjectItemIdentifier = previousProjectItemIdentifier;
            HasError = hasError;
        }

        public ProjectItemIdentifier ProjectItemIdentifier { get; set; }
        public ProjectItemIdentifier PreviousProjectItemIdentifier { get; set; }
        public bool HasError { get; set; }
    }
}
