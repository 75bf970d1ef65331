// Stands in for the field API's storage: keeps the records of every enterprise and project in
// memory, loaded at start from the JSON data file beside the program (DTO shapes of Field.DTOs),
// with the time each record last changed so that lastSync pulls return only what changed since.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Field.DTOs;
using Field.DTOs.ChangeManagement;
using Field.DTOs.ChangeManagement.Comments;
using Field.DTOs.ChangeManagement.History;
using Field.DTOs.ChangeManagement.Lookups;
using Field.DTOs.ChangeManagement.ProjectSettings;
using Field.DTOs.Drawings;
using Field.DTOs.Forms;
using Field.DTOs.PhotoManagement;
using Field.DTOs.BannerMessages;
using Newtonsoft.Json;

namespace FieldServer
{
    /// <summary>
    /// The data file: one list per kind of record.
    /// </summary>
    public class FieldData
    {
        public List<EnterpriseDto> Enterprises { get; set; }
        public List<CompanyDto> Companies { get; set; }
        public List<OrganizationDto> Organizations { get; set; }
        public List<ContactDto> Contacts { get; set; }
        public List<DocumentTypeDto> DocumentTypes { get; set; }
        public List<StatusCodeDto> StatusCodes { get; set; }
        public List<CustomResourceStringDto> CustomResourceStrings { get; set; }
        public List<EquipmentDto> Equipment { get; set; }
        public List<BannerMessageDto> BannerMessages { get; set; }
        public List<UserProfileDto> Profiles { get; set; }
        public List<ProjectDto> Projects { get; set; }
        public List<ProjectSettingsDto> ProjectSettings { get; set; }
        public List<ProjectContactDto> ProjectContacts { get; set; }
        public List<DistributionGroupDto> DistributionGroups { get; set; }
        public List<SpecSectionDto> SpecSections { get; set; }
        public List<TagDto> Tags { get; set; }
        public List<ParticipantDto> Participants { get; set; }
        public List<CommentDto> Comments { get; set; }
        public List<ActivityLogDto> ActivityLogs { get; set; }
        public List<AttachmentDto> Attachments { get; set; }
        public List<Field.DTOs.Relations.RelationshipDto> Relationships { get; set; }
        public List<RelationshipDto> EntityRelationships { get; set; }
        public List<DailyLogProjectSettingsDto> DailyLogSettings { get; set; }
        public List<DailyLogCapturedWeatherSettingsDto> WeatherObservationSettings { get; set; }
        public List<DailyLogDto> DailyLogs { get; set; }
        public List<DailyLogWorkDto> DailyLogWork { get; set; }
        public List<DailyLogActivityDto> DailyLogActivities { get; set; }
        public List<DailyLogEquipmentDto> DailyLogEquipment { get; set; }
        public List<DailyLogNoteDto> DailyLogNotes { get; set; }
        public List<DailyLogCallLogDto> DailyLogCallLogs { get; set; }
        public List<DailyLogWeatherDto> DailyLogWeather { get; set; }
        public List<DailyLogCapturedWeatherDto> DailyLogCapturedWeather { get; set; }
        public List<DailyLogCapturedWeatherSummaryDto> DailyLogCapturedWeatherSummaries { get; set; }
        public List<RfiDto> Rfis { get; set; }
        public List<ResponseDto> RfiResponses { get; set; }
        public List<IssueDto> Issues { get; set; }
        public List<SubmittalProjectSettingsDto> SubmittalSettings { get; set; }
        public List<PackageDto> Packages { get; set; }
        public List<SubmittalDto> Submittals { get; set; }
        public List<AlbumDto> Albums { get; set; }
        public List<ExpandedPhotoDto> Photos { get; set; }
        public List<ProjectDocumentsNavigationItemDto> Folders { get; set; }
        public List<DocumentDto> Documents { get; set; }
        public List<ExpandedDocumentVersionDto> DocumentVersions { get; set; }
        public List<DrawingProjectSettingsDto> DrawingProjectSettings { get; set; }
        public List<DrawingSetDto> DrawingSets { get; set; }
        public List<DrawingAreaDto> DrawingAreas { get; set; }
        public List<DrawingDisciplineDto> DrawingDisciplines { get; set; }
        public List<DrawingItemDto> Drawings { get; set; }
        public List<ExpandedDrawingVersionDto> DrawingVersions { get; set; }
        public List<DrawingRevisionDto> DrawingRevisions { get; set; }
        public List<TemplateDto> FormTemplates { get; set; }
        public List<FormEndpoints.ProjectForm> FormInstances { get; set; }
        public List<TemplateInstanceDetailDto> FormInstanceDetails { get; set; }
        public List<LookupListDto> FormLookupLists { get; set; }
        public List<FormElementInstanceAttachmentDto> FormAttachments { get; set; }
        public PcoProjectSettingsDto ChangeOrderSettings { get; set; }
        public List<PcoSummaryEntryDto> ChangeOrderSummaries { get; set; }
        public List<PcoDto> ChangeOrders { get; set; }
        public List<PcoCommentDto> ChangeOrderComments { get; set; }
        public List<PcoHistoryEntryDto> ChangeOrderHistory { get; set; }
        public List<PcoLookupContractDto> ChangeContracts { get; set; }
        public List<PcoLookupTypeDto> ChangeTypes { get; set; }
        public List<PcoLookupStatusDto> ChangeStatusCodes { get; set; }
        public List<PcoLookupUnitOfMeasureDto> ChangeUnitsOfMeasure { get; set; }
        public List<PcoLookupPhaseDto> ChangePhases { get; set; }
        public List<PcoLookupCostTypeDto> ChangeCostTypes { get; set; }
        public List<PcoLookupScheduleOfValueDto> ChangeScheduleOfValues { get; set; }
        public List<PcoLookupAddOnDto> ChangeAddOns { get; set; }
        public List<PcoLookupVendorDto> ChangeVendors { get; set; }
        public List<PcoLookupPurchaseOrderDto> ChangePurchaseOrders { get; set; }
        public List<PcoLookupPurchaseOrderItemDto> ChangePurchaseOrderItems { get; set; }
        public List<PcoLookupSubcontractDto> ChangeSubcontracts { get; set; }
        public List<PcoLookupSubcontractItemDto> ChangeSubcontractItems { get; set; }
        /// <summary>
        /// File contents by storage key, base64; records name them by StorageId or blob key.
        /// </summary>
        public Dictionary<string, string> Blobs { get; set; }
    }

    /// <summary>
    /// One kind of record. A delete leaves a marked row behind, so that a lastSync pull can tell
    /// the app about it (with IsDeleted set, where the DTO has that flag).
    /// </summary>
    public sealed class Table<T> where T : class
    {
        sealed class Row
        {
            public T Item;
            public DateTimeOffset Changed;
            public bool Deleted;
        }

        static readonly System.Reflection.PropertyInfo IsDeletedProperty = typeof(T).GetProperty("IsDeleted", typeof(bool));
        readonly List<Row> _rows = new List<Row>();
        readonly Func<T, object> _key;
        readonly Store _store;

        public Table(Store store, Func<T, object> key, IEnumerable<T> items)
        {
            _store = store;
            _key = key;
            foreach (var item in items ?? Enumerable.Empty<T>())
                _rows.Add(new Row { Item = item, Changed = store.Started });
        }

        public IEnumerable<T> Live => _rows.Where(r => !r.Deleted).Select(r => r.Item);

        public IEnumerable<T> Where(Func<T, bool> filter) => Live.Where(filter);

        /// <summary>
        /// Without lastSync: the live records that pass the filter. With it: those changed since,
        /// and the ones deleted since when the DTO can say so.
        /// </summary>
        public List<T> Since(DateTimeOffset? since, Func<T, bool> filter) =>
            _rows.Where(r => filter(r.Item)
                             && (since == null ? !r.Deleted : r.Changed >= since.Value && (!r.Deleted || IsDeletedProperty != null)))
                 .Select(r => r.Item)
                 .ToList();

        public T Find(object key) => Live.FirstOrDefault(item => Same(_key(item), key));

        public T Save(T item)
        {
            var key = _key(item);
            var row = _rows.FirstOrDefault(r => Same(_key(r.Item), key));
            if (row == null)
                _rows.Add(row = new Row());
            row.Item = item;
            row.Deleted = false;
            row.Changed = _store.Now();
            return item;
        }

        public bool Delete(object key)
        {
            var row = _rows.FirstOrDefault(r => !r.Deleted && Same(_key(r.Item), key));
            if (row == null)
                return false;
            row.Deleted = true;
            row.Changed = _store.Now();
            IsDeletedProperty?.SetValue(row.Item, true);
            return true;
        }

        static bool Same(object a, object b) =>
            string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
    }

    public sealed class Store
    {
        public readonly object Gate = new object();
        public DateTimeOffset Started { get; } = DateTimeOffset.UtcNow;
        public long ItemActionAuthorization { get; private set; }
        DateTimeOffset _last;
        long _nextId = 100000;

        public Table<EnterpriseDto> Enterprises;
        public Table<CompanyDto> Companies;
        public Table<OrganizationDto> Organizations;
        public Table<ContactDto> Contacts;
        public Table<DocumentTypeDto> DocumentTypes;
        public Table<StatusCodeDto> StatusCodes;
        public Table<CustomResourceStringDto> CustomResourceStrings;
        public Table<EquipmentDto> Equipment;
        public Table<BannerMessageDto> BannerMessages;
        public Table<UserProfileDto> Profiles;
        public Table<ProjectDto> Projects;
        public Table<ProjectSettingsDto> ProjectSettings;
        public Table<ProjectContactDto> ProjectContacts;
        public Table<DistributionGroupDto> DistributionGroups;
        public Table<SpecSectionDto> SpecSections;
        public Table<TagDto> Tags;
        public Table<ParticipantDto> Participants;
        public Table<CommentDto> Comments;
        public Table<ActivityLogDto> ActivityLogs;
        public Table<AttachmentDto> Attachments;
        public Table<Field.DTOs.Relations.RelationshipDto> Relationships;
        public Table<RelationshipDto> EntityRelationships;
        public Table<DailyLogProjectSettingsDto> DailyLogSettings;
        public Table<DailyLogCapturedWeatherSettingsDto> WeatherObservationSettings;
        public Table<DailyLogDto> DailyLogs;
        public Table<DailyLogWorkDto> DailyLogWork;
        public Table<DailyLogActivityDto> DailyLogActivities;
        public Table<DailyLogEquipmentDto> DailyLogEquipment;
        public Table<DailyLogNoteDto> DailyLogNotes;
        public Table<DailyLogCallLogDto> DailyLogCallLogs;
        public Table<DailyLogWeatherDto> DailyLogWeather;
        public Table<DailyLogCapturedWeatherDto> DailyLogCapturedWeather;
        public Table<DailyLogCapturedWeatherSummaryDto> DailyLogCapturedWeatherSummaries;
        public Table<RfiDto> Rfis;
        public Table<ResponseDto> RfiResponses;
        public Table<IssueDto> Issues;
        public Table<SubmittalProjectSettingsDto> SubmittalSettings;
        public Table<PackageDto> Packages;
        public Table<SubmittalDto> Submittals;
        public Table<AlbumDto> Albums;
        public Table<ExpandedPhotoDto> Photos;
        public Table<ProjectDocumentsNavigationItemDto> Folders;
        public Table<DocumentDto> Documents;
        public Table<ExpandedDocumentVersionDto> DocumentVersions;
        public Table<DrawingProjectSettingsDto> DrawingProjectSettings;
        public Table<DrawingSetDto> DrawingSets;
        public Table<DrawingAreaDto> DrawingAreas;
        public Table<DrawingDisciplineDto> DrawingDisciplines;
        public Table<DrawingItemDto> Drawings;
        public Table<ExpandedDrawingVersionDto> DrawingVersions;
        public Table<DrawingRevisionDto> DrawingRevisions;
        public Table<TemplateDto> FormTemplates;
        public Table<FormEndpoints.ProjectForm> FormInstances;
        public Table<TemplateInstanceDetailDto> FormInstanceDetails;
        public Table<LookupListDto> FormLookupLists;
        public Table<FormElementInstanceAttachmentDto> FormAttachments;
        public PcoProjectSettingsDto ChangeOrderSettings;
        public Table<PcoSummaryEntryDto> ChangeOrderSummaries;
        public Table<PcoDto> ChangeOrders;
        public Table<PcoCommentDto> ChangeOrderComments;
        public Table<PcoHistoryEntryDto> ChangeOrderHistory;
        public FieldData Lookups;

        /// <summary>
        /// File contents by storage key.
        /// </summary>
        public readonly Dictionary<string, byte[]> Blobs = new Dictionary<string, byte[]>();

        public static Store Load(string dataFile, long itemActionAuthorization)
        {
            var data = JsonConvert.DeserializeObject<FieldData>(File.ReadAllText(dataFile));
            var store = new Store { ItemActionAuthorization = itemActionAuthorization, _last = DateTimeOffset.UtcNow };
            store.Enterprises = new Table<EnterpriseDto>(store, x => x.Id, data.Enterprises);
            store.Companies = new Table<CompanyDto>(store, x => x.Id, data.Companies);
            store.Organizations = new Table<OrganizationDto>(store, x => x.Id, data.Organizations);
            store.Contacts = new Table<ContactDto>(store, x => x.GlobalId, data.Contacts);
            store.DocumentTypes = new Table<DocumentTypeDto>(store, x => x.Id, data.DocumentTypes);
            store.StatusCodes = new Table<StatusCodeDto>(store, x => x.Id, data.StatusCodes);
            store.CustomResourceStrings = new Table<CustomResourceStringDto>(store, x => x.EnterpriseId + "/" + x.ResourceKey + "/" + x.PropertyName + "/" + x.Locale, data.CustomResourceStrings);
            store.Equipment = new Table<EquipmentDto>(store, x => x.Id, data.Equipment);
            store.BannerMessages = new Table<BannerMessageDto>(store, x => x.Id, data.BannerMessages);
            store.Profiles = new Table<UserProfileDto>(store, x => x.GlobalUserId, data.Profiles);
            store.Projects = new Table<ProjectDto>(store, x => x.Id, data.Projects);
            store.ProjectSettings = new Table<ProjectSettingsDto>(store, x => x.Id, data.ProjectSettings);
            store.ProjectContacts = new Table<ProjectContactDto>(store, x => x.ProjectId + "/" + x.GlobalId, data.ProjectContacts);
            store.DistributionGroups = new Table<DistributionGroupDto>(store, x => x.DistributionGroupId, data.DistributionGroups);
            store.SpecSections = new Table<SpecSectionDto>(store, x => x.Id, data.SpecSections);
            store.Tags = new Table<TagDto>(store, x => x.Id, data.Tags);
            store.Participants = new Table<ParticipantDto>(store, x => x.Id, data.Participants);
            store.Comments = new Table<CommentDto>(store, x => x.Id, data.Comments);
            store.ActivityLogs = new Table<ActivityLogDto>(store, x => x.Id, data.ActivityLogs);
            store.Attachments = new Table<AttachmentDto>(store, x => x.Id, data.Attachments);
            store.Relationships = new Table<Field.DTOs.Relations.RelationshipDto>(store, RelationshipKey, data.Relationships);
            store.EntityRelationships = new Table<RelationshipDto>(store, x => x.Id, data.EntityRelationships);
            store.DailyLogSettings = new Table<DailyLogProjectSettingsDto>(store, x => x.Id, data.DailyLogSettings);
            store.WeatherObservationSettings = new Table<DailyLogCapturedWeatherSettingsDto>(store, x => x.Id, data.WeatherObservationSettings);
            store.DailyLogs = new Table<DailyLogDto>(store, x => x.Id, data.DailyLogs);
            store.DailyLogWork = new Table<DailyLogWorkDto>(store, x => x.Id, data.DailyLogWork);
            store.DailyLogActivities = new Table<DailyLogActivityDto>(store, x => x.Id, data.DailyLogActivities);
            store.DailyLogEquipment = new Table<DailyLogEquipmentDto>(store, x => x.Id, data.DailyLogEquipment);
            store.DailyLogNotes = new Table<DailyLogNoteDto>(store, x => x.Id, data.DailyLogNotes);
            store.DailyLogCallLogs = new Table<DailyLogCallLogDto>(store, x => x.Id, data.DailyLogCallLogs);
            store.DailyLogWeather = new Table<DailyLogWeatherDto>(store, x => x.Id, data.DailyLogWeather);
            store.DailyLogCapturedWeather = new Table<DailyLogCapturedWeatherDto>(store, x => x.WeatherId, data.DailyLogCapturedWeather);
            store.DailyLogCapturedWeatherSummaries = new Table<DailyLogCapturedWeatherSummaryDto>(store, x => x.WeatherSummaryId, data.DailyLogCapturedWeatherSummaries);
            store.Rfis = new Table<RfiDto>(store, x => x.Id, data.Rfis);
            store.RfiResponses = new Table<ResponseDto>(store, x => x.Id, data.RfiResponses);
            store.Issues = new Table<IssueDto>(store, x => x.Id, data.Issues);
            store.SubmittalSettings = new Table<SubmittalProjectSettingsDto>(store, x => x.Id, data.SubmittalSettings);
            store.Packages = new Table<PackageDto>(store, x => x.Id, data.Packages);
            store.Submittals = new Table<SubmittalDto>(store, x => x.Id, data.Submittals);
            store.Albums = new Table<AlbumDto>(store, x => x.Id, data.Albums);
            store.Photos = new Table<ExpandedPhotoDto>(store, x => x.Id, data.Photos);
            store.Folders = new Table<ProjectDocumentsNavigationItemDto>(store, x => x.Id, data.Folders);
            store.Documents = new Table<DocumentDto>(store, x => x.Id, data.Documents);
            store.DocumentVersions = new Table<ExpandedDocumentVersionDto>(store, x => x.Id, data.DocumentVersions);
            store.DrawingProjectSettings = new Table<DrawingProjectSettingsDto>(store, x => x.Id, data.DrawingProjectSettings);
            store.DrawingSets = new Table<DrawingSetDto>(store, x => x.Id, data.DrawingSets);
            store.DrawingAreas = new Table<DrawingAreaDto>(store, x => x.Id, data.DrawingAreas);
            store.DrawingDisciplines = new Table<DrawingDisciplineDto>(store, x => x.Id, data.DrawingDisciplines);
            store.Drawings = new Table<DrawingItemDto>(store, x => x.Id, data.Drawings);
            store.DrawingVersions = new Table<ExpandedDrawingVersionDto>(store, x => x.Id, data.DrawingVersions);
            store.DrawingRevisions = new Table<DrawingRevisionDto>(store, x => x.Id, data.DrawingRevisions);
            store.FormTemplates = new Table<TemplateDto>(store, x => x.Id, data.FormTemplates);
            store.FormInstances = new Table<FormEndpoints.ProjectForm>(store, x => x.Id, data.FormInstances);
            store.FormInstanceDetails = new Table<TemplateInstanceDetailDto>(store, x => x.Id, data.FormInstanceDetails);
            store.FormLookupLists = new Table<LookupListDto>(store, x => x.Id, data.FormLookupLists);
            store.FormAttachments = new Table<FormElementInstanceAttachmentDto>(store, x => x.ClientId, data.FormAttachments);
            store.ChangeOrderSettings = data.ChangeOrderSettings ?? new PcoProjectSettingsDto();
            store.ChangeOrderSummaries = new Table<PcoSummaryEntryDto>(store, x => x.Id, data.ChangeOrderSummaries);
            store.ChangeOrders = new Table<PcoDto>(store, x => x.Id, data.ChangeOrders);
            store.ChangeOrderComments = new Table<PcoCommentDto>(store, x => x.Id, data.ChangeOrderComments);
            store.ChangeOrderHistory = new Table<PcoHistoryEntryDto>(store, x => x.Id, data.ChangeOrderHistory);
            store.Lookups = data;
            // The app pulls only the daily logs of a window of days before today, so the data
            // file's logs move forward by whole days: the newest one falls on the day of the start.
            var days = (DateTime.Today - (data.DailyLogs ?? new List<DailyLogDto>()).Select(x => x.AssignedDate.Date).DefaultIfEmpty(DateTime.Today).Max()).Days;
            foreach (var log in data.DailyLogs ?? new List<DailyLogDto>())
            {
                log.AssignedDate = log.AssignedDate.AddDays(days);
                log.OpenedDate = log.OpenedDate?.AddDays(days);
                log.CreatedDateTime = log.CreatedDateTime?.AddDays(days);
                log.UpdatedDateTime = log.UpdatedDateTime.AddDays(days);
            }
            foreach (var blob in data.Blobs ?? new Dictionary<string, string>())
                store.Blobs[blob.Key] = Convert.FromBase64String(blob.Value);
            return store;
        }

        /// <summary>
        /// The time of a change or of a read; never the same twice, so a change made after a read
        /// always counts as changed since that read's ResponseDate.
        /// </summary>
        public DateTimeOffset Now()
        {
            var now = DateTimeOffset.UtcNow;
            _last = now > _last ? now : _last.AddTicks(1);
            return _last;
        }

        public long NextId() => ++_nextId;

        public static string RelationshipKey(Field.DTOs.Relations.RelationshipDto x) =>
            $"{x.SourceEntityTypeId}:{x.SourceId}>{x.TargetEntityTypeId}:{x.TargetId}".ToUpperInvariant();

        public string Describe() =>
            $"{Enterprises.Live.Count()} enterprise(s), {Projects.Live.Count()} project(s), {Contacts.Live.Count()} contact(s), {Blobs.Count} blob(s)";
    }
}
