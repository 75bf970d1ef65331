/*
 * Builds API paths by appending slash-terminated segments to one buffer through chained methods
 * that each return the same instance. Resource methods pair a segment name with an optional id
 * through GetResourceStringWithId, and AddPart drops blank results, so leaving an id out yields
 * just the resource name. ProjectEndpoint and ProjectItemEndpoint chain the enterprise, business
 * unit and project segments, and the latter adds one item segment. Build trims the outer slashes,
 * and BuildVersionedEndpoint also adds the version prefix from ApiVersion, which TrySetApiVersion
 * changes only to a value that Versioning accepts. Segments appear in the order the methods are
 * called.
 */
using System;
using System.Text;
using Field.DTOs.Enums;

namespace Field.Mobile.Common.Sync
{
    /// <summary>
    /// Collects path segments across chained calls; each call to Build or BuildVersionedEndpoint
    /// returns the path and empties the builder for reuse.
    /// </summary>
    public class TeamUriBuilder
    {
        /// <summary>
        /// Holds the segments between calls. AddPart ends each segment with "/", so until Build
        /// trims it the buffer normally ends in a slash; the thumbnail file name is the one
        /// exception.
        /// </summary>
        private readonly StringBuilder _uriBuilder;

        /// <summary>
        /// Defaults to the highest supported version, 4.1.
        /// </summary>
        public double ApiVersion { get; private set; } = Versioning.GetLatestVersion();

        public TeamUriBuilder()
        {
            _uriBuilder = new StringBuilder();
        }

        /// <summary>
        /// Unsupported versions leave ApiVersion unchanged and return false.
        /// </summary>
        public bool TrySetApiVersion(double version)
        {
            if (Versioning.IsValidVersion(version)) {
                ApiVersion = version;
                return true;
            }

            return false;
        }

        public string BuildVersionedEndpoint()
        {
            // The invariant format keeps the decimal point, so 3.1 with "projects/5/" gives
            // "v3.1/projects/5".
            var builtString = FormattableString.Invariant($"v{ApiVersion}/{_uriBuilder.ToString().Trim('/')}");
            // Because the buffer is emptied here, a second call with nothing added in between
            // returns only the prefix, for example "v4.1/". Trimming an empty string leaves
            // nothing for the slash to join.
            _uriBuilder.Clear();
            return builtString;
        }

        public string Build()
        {
            // Trim removes every leading and trailing slash but keeps the inner ones, so
            // "enterprises/1/projects/" becomes "enterprises/1/projects".
            var builtString = _uriBuilder.ToString().Trim('/');
            _uriBuilder.Clear();
            return builtString;
        }

        private void AddPart(string part)
        {
            // Null or blank segments are skipped, so an optional segment never produces an empty
            // "//".
            if (string.IsNullOrWhiteSpace(part))
            {
                return;
            }

            // The separator is written after each segment rather than before it, so the path never
            // starts with a slash. The final slash is the one that Build and
            // BuildVersionedEndpoint remove.
            _uriBuilder.Append(part);
            _uriBuilder.Append("/");
        }

        private string GetResourceStringWithId(string resource, long? id)
        {
            // With no id the bare resource name comes back, so Projects() adds "projects/" and
            // Projects(9) adds "projects/9/".
            if (!id.HasValue)
            {
                return resource;
            }

            // A null resource is only reached when an id is present; a null resource with no id is
            // returned as null and AddPart skips it.
            if (resource == null)
            {
                return string.Empty;
            }
               
            // For example, "projects" with id 42 gives "projects/42".
            return $"{resource}/{id}";
        }

        public override string ToString()
        {
            // Returns the raw buffer with its trailing slash and does not clear it, unlike Build,
            // so it can be used to inspect the path without consuming it.
            return _uriBuilder.ToString();
        }

        #region Helpers

        public TeamUriBuilder ProjectEndpoint(ProjectIdentifier identifier)
        {
            // With enterprise 1, business unit 2 and project 3, the buffer gains
            // "enterprises/1/businessUnits/2/projects/3/".
            return Enterprises(identifier.EnterpriseId)
                .BusinessUnits(identifier.BusinessUnitId)
                .Projects(identifier.ProjectId);
        }

        public TeamUriBuilder ProjectItemEndpoint(ProjectItemIdentifier itemIdentifier)
        {
            // Starts with the same three segments as ProjectEndpoint. The switch then appends one
            // item segment chosen by ItemEntityType, using ItemId as the segment id.
            var tempUriBuilder = Enterprises(itemIdentifier.EnterpriseId)
                                 .BusinessUnits(itemIdentifier.BusinessUnitId)
                                 .Projects(itemIdentifier.ProjectId);

            // Entity types not listed here leave the builder at the project path.
            switch (itemIdentifier.ItemEntityType)
            {
                case WorkItemEntityType.Rfi:
                    tempUriBuilder = tempUriBuilder.Rfis(itemIdentifier.ItemId);
                    break;
                case WorkItemEntityType.DailyLog:
                    tempUriBuilder = tempUriBuilder.DailyLogs(itemIdentifier.ItemId);
                    break;
                case WorkItemEntityType.Folder:
                    tempUriBuilder = tempUriBuilder.Folders(itemIdentifier.ItemId);
                    break;
                case WorkItemEntityType.Document:
                    tempUriBuilder = tempUriBuilder.Documents(itemIdentifier.ItemId);
                    break;
                case WorkItemEntityType.Submittal:
                    tempUriBuilder = tempUriBuilder.Submittals(itemIdentifier.ItemId);
                    break;
                case WorkItemEntityType.Issue:
                    tempUriBuilder = tempUriBuilder.Issues(itemIdentifier.ItemId);
                    break;
                case WorkItemEntityType.Drawing:
                    tempUriBuilder = tempUriBuilder.Drawings(itemIdentifier.ItemId);
                    break;
                case WorkItemEntityType.DrawingVersion:
                    // Sheets go through the drawing path with no version id, giving
                    // ".../drawingManagement/{id}/versions".
                    tempUriBuilder = tempUriBuilder.Drawings(itemIdentifier.ItemId).Versions();
                    break;
                case WorkItemEntityType.DrawingRevision:
                    // Works like the DrawingVersion case, giving
                    // ".../drawingManagement/{id}/revisions" with no revision id.
                    tempUriBuilder = tempUriBuilder.Drawings(itemIdentifier.ItemId).Revisions();
                    break;
                case WorkItemEntityType.Album:
                    tempUriBuilder = tempUriBuilder.Albums(itemIdentifier.ItemId);
                    break;
                case WorkItemEntityType.Photo:
                    tempUriBuilder = tempUriBuilder.Photos(itemIdentifier.ItemId);
                    break;
            }

            return tempUriBuilder;
        }

        #endregion

        #region Sections

        public TeamUriBuilder Enterprises(long? enterpriseId = null)
        {
            // Called with no id, this adds only "enterprises/", which is the form used for the
            // collection rather than for one enterprise.
            var section = GetResourceStringWithId("enterprises", enterpriseId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder BusinessUnits(long? businessUnitId = null)
        {
            var section = GetResourceStringWithId("businessUnits", businessUnitId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder Projects(long? projectId = null)
        {
            var section = GetResourceStringWithId("projects", projectId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder AddSection(string section)
        {
            // The text is appended as given, apart from the blank check, so a section such as
            // "a/b" adds "a/b/" with its inner slash kept.
            AddPart(section);
            return this;
        }

        #endregion

        #region Drawings

        public TeamUriBuilder Drawings(long? drawingId = null)
        {
            var section = GetResourceStringWithId("drawingManagement", drawingId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder Versions(long? versionId = null)
        {
            var section = GetResourceStringWithId("versions", versionId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder Revisions(long? revisionId = null)
        {
            var section = GetResourceStringWithId("revisions", revisionId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder DrawingDisciplines(long? disciplineId = null)
        {
            var section = GetResourceStringWithId("drawingDisciplines", disciplineId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder DrawingAreas(long? areaId = null)
        {
            var section = GetResourceStringWithId("drawingAreas", areaId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder Blob()
        {
            // Fixed segments like this one take no id and always add their name.
            AddPart("blob");
            return this;
        }

        public TeamUriBuilder DrawingSets()
        {
            AddPart("drawingSets");
            return this;
        }

        public TeamUriBuilder Markups()
        {
            AddPart("markups");
            return this;
        }

        public TeamUriBuilder Relationships()
        {
            AddPart("relationships");
            return this;
        }

        public TeamUriBuilder Markups(long? markupId)
        {
            // Unlike the parameterless Markups, this overload adds the "drawingManagement" prefix
            // itself.
            var section = GetResourceStringWithId("drawingManagement/markups", markupId);
            // Markups(null) binds to this overload rather than to the parameterless one and adds
            // "drawingManagement/markups/". Markups(7) adds "drawingManagement/markups/7/".
            AddPart(section);
            return this;
        }

        #endregion

        #region Project Items

        public TeamUriBuilder Issues(long? issueId = null)
        {
            var section = GetResourceStringWithId("issues", issueId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder Submittals(long? submittalId = null)
        {
            var section = GetResourceStringWithId("submittals", submittalId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder DailyLogs(long? dailyLogId = null)
        {
            var section = GetResourceStringWithId("dailylogs", dailyLogId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder Rfis(long? rfiId = null)
        {
            var section = GetResourceStringWithId("rfis", rfiId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder Documents(long? documentId = null)
        {
            var section = GetResourceStringWithId("documents", documentId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder DocumentVersions(long? versionId = null)
        {
            // Follows the same name-and-id pattern as the other resources in one expression, so
            // DocumentVersions(3) adds "documentversions/3/".
            AddPart(GetResourceStringWithId("documentversions", versionId));
            return this;
        }

        public TeamUriBuilder SetActive()
        {
            // Adds an action segment with no id, so its place in the path depends on where it is
            // called in the chain.
            AddPart("setActive");
            return this;
        }

        public TeamUriBuilder Folders(long? folderId = null)
        {
            var section = GetResourceStringWithId("folders", folderId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder BulkDelete()
        {
            AddPart("bulkdelete");
            return this;
        }

        #endregion

        #region Albums and Photos

        public TeamUriBuilder Albums(long? albumId = null)
        {
            // These segments are capitalised, unlike the other resource names.
            var section = GetResourceStringWithId("Albums", albumId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder Photos(long? photoId = null)
        {
            var section = GetResourceStringWithId("Photos", photoId);
            AddPart(section);
            return this;
        }

        public TeamUriBuilder RootAlbum()
        {
            AddPart("root");
            return this;
        }

        #endregion

        #region Query Params

        public TeamUriBuilder Skip(int? skip = null)
        {
            // A null value gives an empty string, so the segment is left out; for example, 20 adds
            // "20/" as a path segment, not as a query parameter.
            AddPart(skip.ToString());
            return this;
        }

        public TeamUriBuilder Limit(int? limit = null)
        {
            // Works like Skip, and the call order decides the segment order: Skip(20) then
            // Limit(50) adds "20/50/".
            AddPart(limit.ToString());
            return this;
        }

        #endregion


        #region Thumbnails

        public TeamUriBuilder ThumbnailEndpoint(
            ProjectIdentifier identifier,
            string domain,
            string thumbnailId,
            string thumbnailSize,
            string thumbnailImageType)
        {
            // The scheme is written directly, and Build trims only slashes, so the result is an
            // absolute URL; BuildVersionedEndpoint would still put "v{version}/" before it.
            _uriBuilder.Append("https://");
            AddPart(domain);
            AddPart("thumbs");
            // The enterprise id is turned into text here instead of going through
            // GetResourceStringWithId, so it follows "thumbs/" with no resource name before it.
            AddPart(identifier.EnterpriseId.ToString());

            AddThumbnailProperties(thumbnailId, thumbnailSize, thumbnailImageType);

            return this;
        }

        private void AddThumbnailProperties(string thumbnailId, string thumbnailSize, string thumbnailImageType)
        {
            // The id, size and type are joined with no separator between size and image type, for
            // example "abc", "_s" and ".png" give "abc__s.png".
            if(string.IsNullOrWhiteSpace(thumbnailId) && 
               string.IsNullOrWhiteSpace(thumbnailSize) && 
               string.IsNullOrWhiteSpace(thumbnailImageType))
            {
                // The method returns early only when all three values are blank. If any one is
                // present the underscore is still written, so an id alone gives "abc_".
                return;
            }

            // These parts get no trailing slash, so the file name ends the path and Build has no
            // slash to trim after it.
            _uriBuilder.Append(thumbnailId);
            _uriBuilder.Append("_");
            _uriBuilder.Append(thumbnailSize);
            _uriBuilder.Append(thumbnailImageType);
        }

        #endregion
    }
}
