using Field.DTOs.Enums;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.Interfaces;
using Field.Models.PhotoManagement;
using System;

namespace Field.Mobile.Common.Sync
{
    /// <summary>
    /// Struct used to identify a ProjectItem
    /// </summary>
    public struct ProjectItemIdentifier
    {
        /// <summary>
        /// Gets the empty ProjectItemIdentifier
        /// </summary>
        /// <value>
        /// The empty.
        /// </value>
        public static ProjectItemIdentifier Empty => new ProjectItemIdentifier();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="projectIdentifier">The project identifier.</param>
        public ProjectItemIdentifier(long id, Guid clientId, WorkItemEntityType entityType = default, ProjectIdentifier projectIdentifier = default)
        {
            ItemId = id;
            ItemClientId = clientId;
            ProjectIdentifier = projectIdentifier;
            ItemEntityType = entityType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <param name="projectIdentifier">The project identifier.</param>
        public ProjectItemIdentifier(string id, Guid clientId, WorkItemEntityType entityType, ProjectIdentifier projectIdentifier)
        {
            // A numeric id is taken as the server id and keeps the given client id; a Guid string
            // is taken as the client id with no server id; anything else leaves only the given
            // client id.
            if (long.TryParse(id, out long longId))
            {
                ItemId = longId;
                ItemClientId = clientId;
            }
            else if (Guid.TryParse(id, out Guid newClientId))
            {
                ItemId = 0;
                ItemClientId = newClientId;
            }
            else
            {
                ItemId = 0;
                ItemClientId = clientId;
            }

            ProjectIdentifier = projectIdentifier;
            ItemEntityType = entityType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public ProjectItemIdentifier(WorkItem workItem)
        {
            if (workItem == null)
            {
                throw new ArgumentNullException(nameof(workItem), "WorkItem cannot be null when construction ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(workItem);
            // Same parsing as the string constructor, but the client id falls back to Guid.Empty
            // because a WorkItem supplies no separate one.
            if (long.TryParse(workItem.EntityId, out long longId))
            {
                ItemId = longId;
                ItemClientId = Guid.Empty;
            }
            else if (Guid.TryParse(workItem.EntityId, out Guid newClientId))
            {
                ItemId = 0;
                ItemClientId = newClientId;
            }
            else
            {
                ItemId = 0;
                ItemClientId = Guid.Empty;
            }

            // The numeric type id is cast straight to the enum, so an unknown value becomes an
            // unnamed enum value rather than an error.
            ItemEntityType = (WorkItemEntityType)workItem.EntityTypeId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="form">The form.</param>
        public ProjectItemIdentifier(Form form)
        {
            if (form == null)
            {
                throw new ArgumentNullException(nameof(form), "Form cannot be null when construction ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(form.EnterpriseId, form.BusinessUnitId, form.ProjectId);
            // Forms are keyed only by client id; the web service path also uses the client id for
            // forms.
            ItemId = 0;
            ItemClientId = form.ClientId;
            ItemEntityType = WorkItemEntityType.ProjectForm;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="rfi">The rfi.</param>
        public ProjectItemIdentifier(Rfi rfi)
        {
            if (rfi == null)
            {
                throw new ArgumentNullException(nameof(rfi), "Rfi cannot be null when construction ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(rfi);
            ItemId = rfi.Id;
            ItemClientId = rfi.ClientId;
            ItemEntityType = WorkItemEntityType.Rfi;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="dailyLog">The daily log.</param>
        public ProjectItemIdentifier(DailyLog dailyLog)
        {
            if (dailyLog == null)
            {
                throw new ArgumentNullException(nameof(dailyLog), "DailyLog cannot be null when construction ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(dailyLog);
            ItemId = dailyLog.Id;
            ItemClientId = dailyLog.ClientId;
            ItemEntityType = WorkItemEntityType.DailyLog;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="issue">The issue.</param>
        public ProjectItemIdentifier(Issue issue)
        {
            if(issue == null)
                throw new ArgumentNullException(nameof(issue), "Issue cannot be null when constructing ProjectItemIdentifier");

            // Built from the issue's own fields rather than the IProjectItemModel constructor.
            ProjectIdentifier = new ProjectIdentifier
            {
                BusinessUnitId = issue.BusinessUnitId,
                EnterpriseId = issue.EnterpriseId,
                ProjectId = issue.ProjectId
            };
            ItemId = issue.Id;
            ItemClientId = issue.ClientId;
            ItemEntityType = WorkItemEntityType.Issue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="recentRecord">The recent record.</param>
        /// <exception cref="System.ArgumentNullException">recentRecord;RecentRecord cannot be null when construction ProjectItemIdentifier</exception>
        public ProjectItemIdentifier(RecentRecord recentRecord)
        {
            if (recentRecord == null)
            {
                throw new ArgumentNullException(nameof(recentRecord), "RecentRecord cannot be null when construction ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(recentRecord);
            ItemId = recentRecord.Id;
            ItemClientId = recentRecord.ItemGuid;
            ItemEntityType = (WorkItemEntityType)recentRecord.EntityType;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier" /> class.
        /// </summary>
        /// <param name="relatedRecord">The related record.</param>
        /// <exception cref="System.ArgumentNullException">relatedRecord;RelatedRecord cannot be null when construction ProjectItemIdentifier</exception>
        public ProjectItemIdentifier(RelatedRecord relatedRecord)
        {
            if (relatedRecord == null)
            {
                throw new ArgumentNullException(nameof(relatedRecord), "RelatedRecord cannot be null when construction ProjectItemIdentifier");
            }

            // A related record carries no project, so the identifier starts with the empty project
            // and IsEmpty still depends on the item ids.
            ProjectIdentifier = ProjectIdentifier.Empty;
            // A non-numeric entity id leaves ItemId zero, so matching then relies on the client id
            // alone.
            if (long.TryParse(relatedRecord.EntityId, out long longId))
            {
                ItemId = longId;
            }
            else
            {
                ItemId = 0;
            }
            
            ItemClientId = relatedRecord.EntityClientId;
            ItemEntityType = (WorkItemEntityType)relatedRecord.EntityTypeId;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="drawing">The drawing.</param>
        public ProjectItemIdentifier(DrawingItem drawing)
        {
            if (drawing == null)
                throw new ArgumentNullException(nameof(drawing), "Drawing cannot be null when constructing ProjectItemIdentifier");

            ProjectIdentifier = new ProjectIdentifier
            {
                BusinessUnitId = drawing.BusinessUnitId,
                EnterpriseId = drawing.EnterpriseId,
                ProjectId = drawing.ProjectId
            };
            ItemId = drawing.Id;
            ItemClientId = drawing.ClientId;
            ItemEntityType = WorkItemEntityType.Drawing;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="document">The document.</param>
        public ProjectItemIdentifier(Document document)
        {
            if(document == null)
            {
                throw new ArgumentNullException(nameof(Document), "document cannot be null when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(document);
            ItemId = document.Id;
            ItemEntityType = WorkItemEntityType.Document;
            ItemClientId = document.ClientId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct with parent id
        /// </summary>
        /// <param name="document">The document.</param>
        public ProjectItemIdentifier(Document document, long parentId)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(Document), "document cannot be null when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(document);
            // With parentId zero the item id becomes the project id, which doubles as the root
            // folder id; otherwise the document's ParentId is used and the parentId value itself
            // is ignored.
            ItemId = parentId == 0 ? document.ProjectId : document.ParentId;
            ItemEntityType = WorkItemEntityType.Folder;
            ItemClientId = document.ClientId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier" /> struct.
        /// </summary>
        /// <param name="photo">The photo.</param>
        public ProjectItemIdentifier(Photo photo)
        {
            if (photo == null)
            {
                throw new ArgumentNullException(nameof(Photo), "photo cannot be null when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(photo);
            ItemId = photo.Id;
            ItemEntityType = WorkItemEntityType.Photo;
            ItemClientId = photo.ClientId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier" /> struct with parent id.
        /// </summary>
        /// <param name="photo">The photo.</param>
        public ProjectItemIdentifier(Photo photo, long parentId)
        {
            if (photo == null)
            {
                throw new ArgumentNullException(nameof(Photo), "photo cannot be null when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(photo);
            // Same root rule as for documents, with the album (the photo folder) entity type.
            ItemId = parentId == 0 ? photo.ProjectId : photo.ParentId;
            ItemEntityType = WorkItemEntityType.Album;
            ItemClientId = photo.ClientId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier" /> struct.
        /// </summary>
        /// <param name="album">The album.</param>
        public ProjectItemIdentifier(Album album)
        {
            if (album == null)
            {
                throw new ArgumentNullException(nameof(Album), "album cannot be null when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(album);
            ItemId = album.Id;
            ItemEntityType = WorkItemEntityType.Album;
            ItemClientId = album.ClientId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier" /> struct.
        /// </summary>
        /// <param name="albumContent">The albumContent.</param>
        public ProjectItemIdentifier(AlbumContent albumContent)
        {
            if (albumContent == null)
            {
                throw new ArgumentNullException(nameof(AlbumContent), "albumContent cannot be null when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(albumContent);
            ItemId = albumContent.Id;
            ItemEntityType = WorkItemEntityType.Album;
            ItemClientId = albumContent.ClientId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier" /> struct.
        /// </summary>
        /// <param name="album">The album.</param>
        /// <param name="parentId">The Id of Album Root</param>
        public ProjectItemIdentifier(Album album, long parentId)
        {
            if (album == null)
            {
                throw new ArgumentNullException(nameof(Album), "album cannot be null when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(album);
            // A zero parentId points at the project root folder, otherwise at the album's parent.
            ItemId = parentId == 0 ? album.ProjectId : album.ParentId;
            ItemEntityType = WorkItemEntityType.Album;
            ItemClientId = album.ClientId;
        }

        /// <summary>
        /// For Project Documents File Manager, the Project is the parent
        /// </summary>
        /// <param name="pd"></param>
        public ProjectItemIdentifier(FolderMetaData pd, FolderContentItem content = null)
        {
            if (pd == null)
            {
                throw new ArgumentNullException(nameof(FolderMetaData), "Project Documents info cannot be null when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = new ProjectIdentifier(pd);
            
            // When content is given it decides the id and type; a folder id wins over a document
            // id, and a missing document id yields zero.
            if(content != null)
            {
                if (content.FolderId.HasValue)
                {
                    ItemId = content.FolderId.GetValueOrDefault();
                    ItemEntityType = WorkItemEntityType.Folder;
                }
                else
                {
                    ItemId = content.DocumentId.GetValueOrDefault();
                    ItemEntityType = WorkItemEntityType.Document;
                }
            }
            else
            {
                ItemId = pd.Id;
                ItemEntityType = WorkItemEntityType.Folder;
            }

            // The client id comes from the content when given, otherwise from the folder metadata.
            ItemClientId = content != null ? content.ClientId : pd.ClientId;
        }

        /// <summary>
        /// For Project Documents File Manager, the Project is the parent
        /// </summary>
        /// <param name="projectIdentifier"></param>
        /// <param name="gridItem"></param>
        public ProjectItemIdentifier(ProjectIdentifier projectIdentifier, FolderContentItem gridItem)
        {
            // Both an empty project and a missing grid item are rejected with the same exception.
            if (projectIdentifier.Equals(ProjectIdentifier.Empty) || gridItem == null)
            {
                throw new ArgumentNullException(nameof(ProjectIdentifier), "Project info cannot be missing when constructing ProjectItemIdentifier");
            }

            ProjectIdentifier = projectIdentifier;

            if (gridItem.FolderId.HasValue)
            {
                ItemId = gridItem.FolderId.GetValueOrDefault();
                ItemEntityType = WorkItemEntityType.Folder;
            }
            else
            {
                ItemId = gridItem.DocumentId.GetValueOrDefault();
                ItemEntityType = WorkItemEntityType.Document;
            }

            ItemClientId = gridItem.ClientId;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier" /> struct.
        /// </summary>
        /// <param name="submittal">The submittal Item.</param>
        public ProjectItemIdentifier(Submittal submittal)
        {
            if (submittal == null)
                throw new ArgumentNullException(nameof(submittal), "Submittal cannot be null when constructing ProjectItemIdentifier");

            ProjectIdentifier = new ProjectIdentifier(submittal);
            ItemId = submittal.Id;
            ItemClientId = submittal.ClientId;
            ItemEntityType = WorkItemEntityType.Submittal;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItemIdentifier"/> struct.
        /// </summary>
        /// <param name="projectItemIdentifier">The project identifier.</param>
        /// <param name="itemId">The document.</param>
        public ProjectItemIdentifier(ProjectItemIdentifier projectItemIdentifier, long itemId)
        {
            // Copies everything but the item id, for example to give a new server id to an item
            // first saved with only a client id.
            ProjectIdentifier = projectItemIdentifier.ProjectIdentifier;
            ItemId = itemId;
            ItemClientId = projectItemIdentifier.ItemClientId;
            ItemEntityType = projectItemIdentifier.ItemEntityType;
        }
        
        #region Accessors
        /// <summary>
        /// Gets the project identifier.
        /// </summary>
        /// <value>
        /// The project identifier.
        /// </value>
        public ProjectIdentifier ProjectIdentifier { get; set; }

        /// <summary>
        /// Gets the enterprise identifier.
        /// </summary>
        /// <value>
        /// The enterprise identifier.
        /// </value>
        public int EnterpriseId => ProjectIdentifier.EnterpriseId;
        /// <summary>
        /// Gets the business unit identifier.
        /// </summary>
        /// <value>
        /// The business unit identifier.
        /// </value>
        public long BusinessUnitId => ProjectIdentifier.BusinessUnitId;
        /// <summary>
        /// Gets the project identifier.
        /// </summary>
        /// <value>
        /// The project identifier.
        /// </value>
        public int ProjectId => ProjectIdentifier.ProjectId;

        /// <summary>
        /// Gets the item identifier.
        /// </summary>
        /// <value>
        /// The item identifier.
        /// </value>
        public long ItemId { get; set; }

        /// <summary>
        /// Gets the client identifier.
        /// </summary>
        /// <value>
        /// The client identifier.
        /// </value>
        public Guid ItemClientId { get; set; }
        /// <summary>
        /// Gets or sets the type of the entity.
        /// </summary>
        /// <value>
        /// The type of the entity.
        /// </value>
        public WorkItemEntityType ItemEntityType { get; set; }
        #endregion

        /// <summary>
        /// Determines if Empty
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // All five values must be zero; the entity type is not checked, so an identifier with
            // only a type set is still empty.
            return ItemId == 0 && ItemClientId == Guid.Empty &&
                   EnterpriseId == 0 && BusinessUnitId == 0 && ProjectId == 0;
        }

        /// <summary>
        /// Equalses the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The cast throws for other types and the catch returns false; a null argument throws
            // a different exception that is not caught here.
            ProjectItemIdentifier other;
            try
            {
                other = (ProjectItemIdentifier)obj;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            // Exact equality needs every part, so an item known first only by client id and later
            // by server id is not equal to its own later form; use MatchesIdentifier for that.
            return other.ProjectIdentifier.Equals(this.ProjectIdentifier) && other.ItemId == ItemId && other.ItemClientId == ItemClientId &&
                   other.ItemEntityType == ItemEntityType;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The entity type is left out of the hash; that keeps equal values with equal
                // hashes, only costing more collisions.
                int result = ProjectIdentifier.GetHashCode();
                result = (result * 397) ^ ItemId.GetHashCode();
                result = (result * 397) ^ ItemClientId.GetHashCode();

                return result;
            }
        }

        /// <summary>
        /// Some items are synced and the ItemId was initially zero
        /// Some items have no client id set
        /// This will check to see if the items are the same if either item has 0 value for Id
        /// or both item clients are 0 when comparing the id, using the clientId to determine equals.
        /// </summary>
        /// <param name="otherIdentifier">The other identifier.</param>
        /// <returns></returns>
        public bool MatchesIdentifier(ProjectItemIdentifier otherIdentifier)
        {
            // Server ids count only when both are non-zero; otherwise equal client ids decide.
            // Project and type are not compared, and Guid.Empty client ids never match by client id.
            if ((ItemId != 0 && otherIdentifier.ItemId != 0 && ItemId == otherIdentifier.ItemId) ||
                (ItemClientId != Guid.Empty && ItemClientId == otherIdentifier.ItemClientId))
            {
                return true;
            }

            return false;
        }

        #region CustomToString

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return $"Project:{ProjectIdentifier}, ItemId:{ItemId}, ItemClientId:{ItemClientId}, ItemEntityType:{ItemEntityType}";
        }

        #endregion
    }
}
