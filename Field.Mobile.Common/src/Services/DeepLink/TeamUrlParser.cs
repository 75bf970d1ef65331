/*
 * Builds a family of regular expressions for one entity's URL segment and uses them to extract
 * enterprise, business-unit, project and item ids from team web URLs. The constructor fills each
 * format constant once with the segment and, where the format has a second placeholder, a GUID
 * pattern. Each TryParse method matches its own pattern, case-insensitively except for the two
 * list parsers, and on success converts the named groups through GetProjectFromRegexGroups or
 * GetProjectItemFromRegexGroups. Each method sets its out value to Empty first, so a non-match or
 * blank input leaves Empty. Matching is unanchored, so scheme, host and trailing text around the
 * path are tolerated.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Sync;
using System;
using System.Text.RegularExpressions;

namespace Field.Mobile.Common.Services.DeepLink
{
    public class TeamUrlParser
    {
        /// <summary>
        /// Matches a hyphenated GUID in 8-4-4-4-12 hex form. Only uppercase hex letters are listed,
        /// so lowercase GUIDs match only because the callers pass RegexOptions.IgnoreCase. The \b
        /// anchors stop a match inside a longer run of word characters.
        /// </summary>
        private const string _guidPatternString = @"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-F0-9]{12}\b";

        /// <summary>
        /// {0} takes the entity segment and {1} the GUID pattern, so Id accepts either a numeric
        /// server id or a GUID. Any brace quantifier added to these format constants must be
        /// written as {{ }}, or String.Format throws a FormatException. Example with segment rfi:
        /// /vo/pc/12/rfi/34/567;buid=89 gives enterprise 12, project 34, item 567 and business unit
        /// 89.
        /// </summary>
        private const string _itemUrlPatternFormat = @"/vo/pc/(?<enterpriseId>\d+)/{0}/(?<projectId>\d+)/(?<Id>(\d+|{1}));buid=(?<businessUnitId>\d+)";
        /// <summary>
        /// The list form places the constructor's suffix ('register' unless overridden) after the
        /// business unit id.
        /// </summary>
        private const string _listUrlPatternFormat = @"/vo/pc/(?<enterpriseId>\d+)/{0}/(?<projectId>\d+);buid=(?<businessUnitId>\d+)/{1}";
        private const string _formUrlPatternFormat = @"/vo/pc/(?<enterpriseId>\d+)/{0}/(?<projectId>\d+);buid=(?<businessUnitId>\d+)/instance/(?<Id>{1})";
        /// <summary>
        /// Because matching is unanchored, every URL that the list or form pattern matches also
        /// matches this one. The more specific parsers therefore have to be tried first to tell
        /// those URLs apart.
        /// </summary>
        private const string _listWithoutSuffixUrlPatternFormat = @"/vo/pc/(?<enterpriseId>\d+)/{0}/(?<projectId>\d+);buid=(?<businessUnitId>\d+)";
        private const string _drawingUrlPatternFormat = @"/vo/{0}/(?<enterpriseId>\d+)/project/(?<projectId>\d+)/(?<Id>\d+)/(?<DrawingId>\d+);buid=(?<businessUnitId>\d+)";
        private const string _drawingLinkUrlPatternFormat = @"/vo/{0}/(?<enterpriseId>\d+)/project/(?<projectId>\d+);buid=(?<businessUnitId>\d+)/drawings";
        private const string _folderUrlPatternFormat = @"/vo/{0}/(?<enterpriseId>\d+)/project/(?<projectId>\d+);buid=(?<businessUnitId>\d+)/folders/(?<Id>\d+)";
        private const string _folderLinkUrlPatternFormat = @"/vo/{0}/(?<enterpriseId>\d+)/project/(?<projectId>\d+);buid=(?<businessUnitId>\d+)/folders";
        /// <summary>
        /// Document URLs put the project id directly after the enterprise id, with no project path
        /// segment between them.
        /// </summary>
        private const string _docUrlPatternFormat = @"/vo/{0}/(?<enterpriseId>\d+)/(?<projectId>\d+)/(?<otherId>\d+)/document/(?<Id>\d+)/(?<docVersionId>\d+);buid=(?<businessUnitId>\d+)";
        private const string _docLinkUrlPatternFormat = @"/vo/{0}/(?<enterpriseId>\d+)/(?<projectId>\d+)/(?<otherId>\d+)/document/(?<Id>\d+)/(?<docVersionId>\d+);buid=(?<businessUnitId>\d+)/documents";
        private const string _photoUrlPatternFormat = @"/vo/pc/(?<enterpriseId>\d+)/{0}/(?<projectId>\d+);buid=(?<businessUnitId>\d+)";
        private const string _albumUrlPatternFormat = @"/vo/{0}/(?<enterpriseId>\d+)/photos/(?<projectId>\d+);buid=(?<businessUnitId>\d+)";

        private readonly WorkItemEntityType _entityType;
        private readonly string _entityUrlSegment;
        private readonly string _itemUrlPattern;
        private readonly string _listUrlPattern;
        private readonly string _formUrlPattern;
        private readonly string _listWithoutSuffixUrlPattern;
        private readonly string _drawingUrlPattern;
        private readonly string _drawingLinkUrlPattern;
        private readonly string _folderUrlPattern;
        private readonly string _folderLinkUrlPattern;
        private readonly string _docUrlPattern;
        private readonly string _docLinkUrlPattern;
        private readonly string _photoUrlPattern;
        private readonly string _albumUrlPattern;

        /// <summary>
        /// listPatternSuffix affects only the list pattern. The segment is inserted without
        /// escaping, so characters such as . or + in it act as regex syntax.
        /// </summary>
        public TeamUrlParser(string entityUrlSegment, WorkItemEntityType entityType, string listPatternSuffix = "register")
        {
            _entityType = entityType;
            _entityUrlSegment = entityUrlSegment;
            // The patterns are formatted once and kept as strings, and each TryParse call passes
            // its string to the static Regex.Match.
            _itemUrlPattern = String.Format(_itemUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _listUrlPattern = String.Format(_listUrlPatternFormat, _entityUrlSegment, listPatternSuffix);
            _formUrlPattern = string.Format(_formUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _listWithoutSuffixUrlPattern = String.Format(_listWithoutSuffixUrlPatternFormat, _entityUrlSegment);
            _drawingUrlPattern = string.Format(_drawingUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _drawingLinkUrlPattern = string.Format(_drawingLinkUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _folderUrlPattern = string.Format(_folderUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _folderLinkUrlPattern = string.Format(_folderLinkUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _docUrlPattern = string.Format(_docUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _docLinkUrlPattern = string.Format(_docLinkUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _photoUrlPattern = string.Format(_photoUrlPatternFormat, _entityUrlSegment, _guidPatternString);
            _albumUrlPattern = string.Format(_albumUrlPatternFormat, _entityUrlSegment, _guidPatternString);
        }

        /// <summary>
        /// The resulting identifier's entity type always comes from the constructor, not from the
        /// URL.
        /// </summary>
        public bool TryParseItem(string url, out ProjectItemIdentifier itemId)
        {
            itemId = ProjectItemIdentifier.Empty;

            // Null, empty or whitespace input returns false before any regex work is done.
            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _itemUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                itemId = GetProjectItemFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        public bool TryParseFormInstance(string url, out ProjectItemIdentifier itemId)
        {
            itemId = ProjectItemIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _formUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                itemId = GetProjectItemFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        /// <summary>
        /// The drawing pattern's Id is digits only, so a successful parse fills serverId and leaves
        /// the guid empty.
        /// </summary>
        public bool TryParseDrawing(string url, out ProjectItemIdentifier itemId)
        {
            itemId = ProjectItemIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _drawingUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                itemId = GetProjectItemFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        /// <summary>
        /// Link variants end at the listing segment, here drawings, and yield only the project
        /// identifier.
        /// </summary>
        public bool TryParseDrawingLink(string url, out ProjectIdentifier projectIdentifier)
        {
            projectIdentifier = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _drawingLinkUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                projectIdentifier = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        public bool TryParseDocument(string url, out ProjectIdentifier projectIdentifier)
        {
            projectIdentifier = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _docUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                projectIdentifier = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        public bool TryParseDocumentLink(string url, out ProjectIdentifier projectIdentifier)
        {
            projectIdentifier = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _docLinkUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                projectIdentifier = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        public bool TryParseFolder(string url, out ProjectIdentifier projectIdentifier)
        {
            projectIdentifier = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _folderUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                projectIdentifier = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        public bool TryParseFolderLink(string url, out ProjectIdentifier projectIdentifier)
        {
            projectIdentifier = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _folderLinkUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                projectIdentifier = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        public bool TryParsePhoto(string url, out ProjectIdentifier projectIdentifier)
        {
            projectIdentifier = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _photoUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                projectIdentifier = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        public bool TryParseAlbum(string url, out ProjectIdentifier projectIdentifier)
        {
            projectIdentifier = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            Match m = Regex.Match(url, _albumUrlPattern, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                projectIdentifier = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }


        /// <summary>
        /// Combines the project groups with the Id group. A GUID-shaped Id fills guid and leaves
        /// serverId at 0. Any other Id is read as a 64-bit number and guid stays Guid.Empty.
        /// Example: Id 567 gives serverId 567 and Guid.Empty.
        /// </summary>
        private ProjectItemIdentifier GetProjectItemFromRegexGroups(GroupCollection itemUrlGroups)
        {
            ProjectIdentifier projectIdentifier = GetProjectFromRegexGroups(itemUrlGroups);
            // Converting to object returns the captured text unchanged, so the Guid.TryParse test
            // below sees exactly what the regex matched.
            object itemIdObj = ReadIdGroup<object>("Id", itemUrlGroups);
            Guid guid = Guid.Empty;
            long serverId = 0;

            if (itemIdObj != null)
            {
                bool isGuidId = Guid.TryParse(itemIdObj.ToString(), out Guid parsedGuid);
                if (isGuidId)
                {
                    guid = parsedGuid;
                }
                else
                {
                    // A digit run beyond Int64 range makes Convert.ToInt64 throw
                    // OverflowException. That exception propagates out of the TryParse call
                    // instead of producing false.
                    serverId = Convert.ToInt64(itemIdObj.ToString());
                }
            }

            ProjectItemIdentifier itemIdentifier = new ProjectItemIdentifier(serverId, guid, _entityType, projectIdentifier);

            return itemIdentifier;
        }

        /// <summary>
        /// Enterprise and project ids are read as int and the business unit id as long. A digit run
        /// too large for its type throws OverflowException.
        /// </summary>
        private ProjectIdentifier GetProjectFromRegexGroups(GroupCollection groups)
        {
            // Arguments are passed in the order enterprise, business unit, project, which differs
            // from the order in the URL.
            ProjectIdentifier projectIdentifier = new ProjectIdentifier(
                ReadIdGroup<int>("enterpriseId", groups),
                ReadIdGroup<long>("businessUnitId", groups),
                ReadIdGroup<int>("projectId", groups)
            );
            return projectIdentifier;
        }

        private T ReadIdGroup<T>(string groupName, GroupCollection groups)
        {
            // Convert.ChangeType uses the current culture. A group name that is not in the pattern
            // yields an empty Value, which throws FormatException for a numeric T.
            return (T)Convert.ChangeType(groups[groupName].Value, typeof(T));
        }

        public bool TryParseList(string url, out ProjectIdentifier projectId)
        {
            projectId = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            // Unlike most of the other parsers, this match is case-sensitive, so the segment and
            // suffix must appear in exactly the case given.
            Match m = Regex.Match(url, _listUrlPattern);
            if (m.Success)
            {
                projectId = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }

        public bool TryParseListWithoutSuffix(string url, out ProjectIdentifier projectId)
        {
            projectId = ProjectIdentifier.Empty;

            if (String.IsNullOrWhiteSpace(url)) return false;

            // This match is also case-sensitive.
            Match m = Regex.Match(url, _listWithoutSuffixUrlPattern);
            if (m.Success)
            {
                projectId = GetProjectFromRegexGroups(m.Groups);
            }
            return m.Success;
        }
    }
}
