/*
 * Collects the fixed names the app shares across its modules: telemetry event and property names,
 * path segments and header names for requests to the mobile backend, keys for app settings and
 * saved page state, folder and image file names, environment labels, and a table of notification
 * ids for each weekday. Everything is reached through nested classes under Constants. There are no
 * methods and no control flow, so nothing here depends on the order of calls. Most members are
 * const strings. A minority are public static fields (strings, an int, a bool, a dictionary and
 * one EnterpriseModuleNames object), which act as shared process-wide state that any caller can
 * reassign.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Essentials;
using Field.Mobile.Common.Models;
using System;

namespace Field.Mobile.Common
{
    /// <summary>
    /// Constants declares no instance members; everything is reached through its const members and
    /// nested classes. Const values are copied into each calling assembly at compile time, so after
    /// a const changes, every project that uses it must be rebuilt. The static non-const fields
    /// further down are read from this class at run time instead, so a reassignment is seen by all
    /// later readers.
    /// </summary>
    public class Constants
    {
        // The scheme used for certain URI schemes in Field, like https://developer.apple.com/documentation/uikit/core_app/allowing_apps_and_websites_to_link_to_your_content/defining_a_custom_url_scheme_for_your_app
        public const string Scheme = "vp-field";
        /// <summary>
        /// Composite format string for string.Format with a single placeholder, {0}, which receives
        /// the bulletin body and wraps it in a div with a sans-serif font. The doubled quotes are
        /// verbatim-string escapes that produce ordinary quote characters. string.Format inserts
        /// the body as is, without any HTML encoding. Any literal brace added to this markup must
        /// be doubled ({{ or }}), or string.Format throws a FormatException.
        /// </summary>
        public const string ProjectBulletinFormat = @"<div style=""font-family:sans-serif"">{0}</div>";
        public const string FeedbackLink = @"https://team.ideas.aha.io/";

        /// <summary>
        /// The const names here are single folder segments without separators, so they need a root
        /// directory joined in front. The two static fields at the end are full ms-appdata URIs
        /// instead, and because they are not const they can be reassigned at run time.
        /// </summary>
        public static class TemporaryFolderConstants
        {
            public const string DocumentCache = "DocumentCache";
            public const string RecentlyUsed = "RecentlyUsed";
            public const string TemporaryFolderName = "AttachmentImages";
            public const string TemporaryStateRestorationFolderName = "StateRestoration";
            public static string WindowsTempPath = "ms-appdata:///temp/AttachmentImages";
            /// <summary>
            /// Points into the app's local folder. It spells out DocumentCache and then
            /// RecentlyUsed as nested folders, so it repeats the two constants above as literal
            /// text, and both places must be edited together if either name changes.
            /// </summary>
            public static string WindowsDocumentsTempPath = @"ms-appdata:///local/DocumentCache/RecentlyUsed";
        }

        /// <summary>
        /// Status labels for submittal actions, mostly in pairs of an in-progress and a finished
        /// form, for example Approving and Approved. These are static fields rather than const, so
        /// any code can overwrite one for the whole process. Many values are the same text as in
        /// IssueConstants (Editing, Created, Filtering and others), so the text alone does not show
        /// which module produced a label.
        /// </summary>
        public static class SubmittalConstants
        {
            public static string ViewHistory = "View History";
            public static string EditingSubmittal = "Editing";
            public static string EditedSubmittal = "Edited";
            public static string CreatingSubmittal = "Creating";
            public static string CreatedSubmittal = "Created";
            public static string DeletingSubmittal = "Deleting";
            public static string DeletedSubmittal = "Deleted";
            public static string SendingSubmittal = "Sending";
            public static string SentSubmittal = "Sent";
            public static string FilteringSubmittalList = "Filtering";
            public static string FilteredSubmittalList = "Filtered";
            public static string ApprovingSubmittal = "Approving";
            public static string ApprovedSubmittal = "Approved";
            public static string ClosingSubmittal = "Closing";
            public static string ClosedSubmittal = "Closed";
            public static string RevisingSubmittal = "Revising";
            public static string RevisedSubmittal = "Revised";
            public static string ForwardingSubmittal = "Forwarding";
            public static string ForwardedSubmittal = "Forwarded";
            public static string GeneratingPDFSubmittal = "Generating PDF";
            public static string GeneratedPDFSubmittal = "Generated PDF";
            public static string IssuingSubmittal = "Issuing";
            public static string IssuedSubmittal = "Issued";
            public static string RejectingSubmittal = "Rejecting";
            public static string RejectedSubmittal = "Rejected";
            /// <summary>
            /// Multi-word labels keep their spaces and capitals, as in "Rejecting And Revising".
            /// Ordinary string equality in C# is case-sensitive, so text compared with these must
            /// match letter for letter, spaces included.
            /// </summary>
            public static string RejectingAndRevisingSubmittal = "Rejecting And Revising";
            public static string RejectedAndRevisedSubmittal = "Rejected And Revised";
            public static string ReleasingSubmittal = "Releasing";
            public static string ReleasedSubmittal = "Released";
            public static string RespondingSubmittal = "Responding";
            public static string RespondedSubmittal = "Responded";
            public static string ReviewingSubmittal = "Reviewing";
            public static string ReviewedSubmittal = "Reviewed";
            public static string SubmitingSubmittal = "Submiting";
            public static string SubmitedSubmittal = "Submited";
        }

        /// <summary>
        /// Issue versions of the submittal labels, with the same text for each shared action,
        /// including the identical View History entry. Like the submittal set, these are static
        /// fields rather than const and can be reassigned at run time.
        /// </summary>
        public static class IssueConstants
        {
            public static string ViewHistory = "View History";
            public static string EditingIssue = "Editing";
            public static string EditedIssue = "Edited";
            public static string CreatingIssue = "Creating";
            public static string CreatedIssue = "Created";
            public static string DeletingIssue = "Deleting";
            public static string DeletedIssue = "Deleted";
            public static string SendingIssue = "Sending";
            public static string SentIssue = "Sent";
            public static string FilteringIssueList = "Filtering";
            public static string FilteredIssueList = "Filtered";
        }

        /// <summary>
        /// Labels for the PCO list and detail screens. ERP and Team carry the same text as their
        /// names.
        /// </summary>
        public static class PCOConstants
        {
            public static string FilteringPCOList = "Filtering";
            public static string FilteredPCOList = "Filtered";
            public static string ViewCostItem = "View PCO Cost";
            public static string ViewMakupItem = "View PCO Markup";
            public static string ViewAddOnItem = "View PCO AddOn";
            public static string ERP = "ERP";
            public static string Team = "Team";
            /// <summary>
            /// Holds 2 until some code assigns a new value. As a static int rather than a const, it
            /// is read at run time, so every reader after an assignment sees the new count and not
            /// a compiled-in copy.
            /// </summary>
            public static int DecimalPlaces = 2;
        }

        /// <summary>
        /// Property names attached to telemetry events. Each value matches its identifier except
        /// CompressImagesKey, ItemDetailKey and ItemListKey, whose values drop the Key suffix:
        /// "CompressImages", "ItemDetail" and "ItemList".
        /// </summary>
        public static class TelemetryKeys
        {
            public const string DeviceType = "DeviceType";
            public const string DataCenter = "DataCenter";
            public const string ResumedState = "ResumedState";
            public const string ClientId = "ClientId";
            public const string Enterprise = "Enterprise";
            public const string BusinessUnitId = "BusinessUnitId";
            public const string ProjectId = "ProjectId";
            public const string DateDue = "DateDue";
            public const string ItemClientId = "ItemClientId";
            public const string AttachmentCount = "AttachmentCount";
            public const string TotalAttachmentSizeInBytes = "TotalAttachmentSizeInBytes";
            public const string PreviousDatabaseVersion = "PreviousDatabaseVersion";
            public const string NewDatabaseVersion = "NewDatabaseVersion";
            public const string UnSyncedBeforeMigration = "UnSyncedBeforeMigration";
            public const string HamburgerMenu = "HamburgerMenu";
            public const string NavigationFooter = "NavigationFooter";
            public const string Opened = "Opened";
            public const string Closed = "Closed";
            public const string ResponsibleParty = "ResponsibleParty";
            public const string AssignedTo = "AssignedTo";
            public const string Title = "Title";
            public const string Description = "Description";
            public const string PushError = "PushError";
            public const string DailyLogId = "DailyLogId";
            public const string RequestUri = "RequestUri";
            public const string RequestMethod = "RequestMethod";
            public const string ResponseStatusCode = "ResponseStatusCode";
            public const string ResponseReasonPhrase = "ResponseReasonPhrase";
            public const string Impersonator = "Impersonator";
            public const string ImpersonateTarget = "ImpersonateTarget";
            public const string IsImpersonating = "IsImpersonating";
            public const string PrismNavigationPath = "PrismNavigationPath";
            public const string TeamNavigationPath = "TeamNavigationPath";
            public const string NavigationParameters = "NavigationParameters";
            public const string AttemptedNavigationUri = "AttemptedNavigationUri";
            public const string DailyLogNotifications = "DailyLogNotifications";
            public const string Sync = "Sync";
            public const string Merge = "Merge";
            public const string UnsyncedAttachments = "UnsyncedAttachments";
            public const string AttachmentPushError = "AttachmentPushError";
            public const string FormElementId = "FormElementId";
            /// <summary>
            /// Not the same text as AppSettingKeys.CompressImagesKey, which is
            /// "compress_images_key". The identifiers match but the values do not, so one cannot be
            /// used where the other is expected.
            /// </summary>
            public const string CompressImagesKey = "CompressImages";
            public const string ItemDetailKey = "ItemDetail";
            public const string ActionButton = "ActionButton";
            public const string ItemListKey = "ItemList";
            public const string AppSettings = "AppSettings";

            /// <summary>
            /// Module tags for telemetry. Unlike its sibling classes this one is not static, so it
            /// could be instantiated, although it holds only consts. Every value except Common and
            /// Navigation ends in Module.
            /// </summary>
            public class Modules
            {
                public const string Common = "Common";
                public const string DrawingModule = "DrawingModule";
                public const string RfiModule = "RfiModule";
                public const string SubmittalsModule = "SubmittalsModule";
                public const string DatabaseModule = "DatabaseModule";
                public const string DeveloperModule = "DeveloperModule";
                public const string DailyLogModule = "DailyLogModule";
                public const string DocControlModule = "DocControlModule";
                public const string Navigation = "Navigation";
                public const string IssueModule = "IssueModule";
                public const string PhotoModule = "PhotoModule";
                public const string FormModule = "FormModule";
                public const string PCOModule = "PCOModule";
            }
        }

        public static class CustomResources
        {
            // WorkItemState Resource keys
            public const string WorkItemCustomState = "WorkItemCustomState";

            /// <summary>
            /// A single EnterpriseModuleNames object, created when CustomResources is first
            /// initialised and then shared by every caller for the life of the process. It is a
            /// public static field, so the whole object can also be replaced, and any change to its
            /// contents is visible to all readers.
            /// </summary>
            public static EnterpriseModuleNames Modules = new EnterpriseModuleNames();

            /// <summary>
            /// Two parallel sets: ModuleNames holds the identifiers and DefaultValues holds the
            /// fallback text for the same modules. The two agree for every module except daily
            /// logs, where the identifier is "DailyLogs" and the default is "Daily Logs" with a
            /// space. Rfis is "RFIs" in both sets.
            /// </summary>
            public static class ModuleNames
            {
                public const string Submittals = "Submittals";
                public const string Rfis = "RFIs";
                public const string Issues = "Issues";
                public const string DailyLogs = "DailyLogs";
                public const string Documents = "Documents";
                public const string Drawings = "Drawings";
                public const string Photos = "Photos";
                public const string Forms = "Forms";
                public const string PCOs = "PCOs";

                public static class DefaultValues
                {
                    public const string Submittals = "Submittals";
                    public const string Rfis = "RFIs";
                    public const string Issues = "Issues";
                    /// <summary>
                    /// The only default that differs from its ModuleNames value, so code that
                    /// matches a default against an identifier by equality would succeed for eight
                    /// modules and miss this one.
                    /// </summary>
                    public const string DailyLogs = "Daily Logs";
                    public const string Documents = "Documents";
                    public const string Drawings = "Drawings";
                    public const string Photos = "Photos";
                    public const string Forms = "Forms";
                    public const string PCOs = "PCOs";
                }
            }

            /// <summary>
            /// Lower-case keys. "submittals" differs only in case from ModuleNames.Submittals
            /// ("Submittals"), and an ordinal comparison treats the two as different strings.
            /// </summary>
            public static class ResourceKeys
            {
                public const string Submittals = "submittals";
                public const string ToolNames = "toolnames";
            }

            public static class ResourceTypes
            {
                public const string Action = "action";
                public const string State = "state";
                public const string Field = "field";
                public const string Label = "label";
            }
        }
        public static class NotificationIds
        {
            /// <summary>
            /// Maps each weekday to its own id, and all seven DayOfWeek values are present, so
            /// indexing with any real day succeeds. An integer cast to DayOfWeek outside 0 to 6
            /// would throw KeyNotFoundException. The ids rise by 2 from 100 for Monday to 112 for
            /// Sunday, so no two days share an id. Sunday is 0 in the DayOfWeek enum, but the
            /// lookup uses the enum value as the key, so DailyLogIds[DayOfWeek.Sunday] is still
            /// 112. Being a static field holding a mutable Dictionary, its entries can be changed
            /// at run time.
            /// </summary>
            public static Dictionary<DayOfWeek, int> DailyLogIds = new Dictionary<DayOfWeek, int>
            {
                { DayOfWeek.Monday, 100 },
                { DayOfWeek.Tuesday, 102 },
                { DayOfWeek.Wednesday, 104 },
                { DayOfWeek.Thursday, 106},
                { DayOfWeek.Friday, 108 },
                { DayOfWeek.Saturday, 110 },
                { DayOfWeek.Sunday, 112 },
            };
        }

        // The activity logs IDs
        public static class ActivityLogs
        {
            /// <summary>
            /// Names of activity-log entries and fields. Each value equals its identifier except
            /// the three dotted ones further down.
            /// </summary>
            public const string Modified = "Modified";
            public const string Created = "Created";
            public const string Viewed = "Viewed";
            public const string AttachmentUploaded = "AttachmentUploaded";
            public const string Comment = "Comment";
            public const string DocumentVersionUploaded = "DocumentVersionUploaded";
            public const string DocumentVersionRestored = "DocumentVersionRestored";
            public const string Shared = "Shared";
            public const string Subscribed = "Subscribed";
            public const string State = "State";
            public const string StateChanged = "StateChanged";
            public const string FileName = "FileName";
            public const string AssignedToGlobalUserId = "AssignedToGlobalUserId";
            public const string AssignedFromGlobalUserId = "AssignedFromGlobalUserId";
            public const string RespondedDate = "RespondedDate";
            public const string ForwardedDate = "ForwardedDate";
            public const string Moved = "Moved";
            public const string Number = "Number";
            public const string IsScheduleImpact = "IsScheduleImpact";
            public const string ScheduleImpactNumeric = "ScheduleImpactNumeric";
            public const string ScheduleImpact = "ScheduleImpact";
            public const string IsCostImpact = "IsCostImpact";
            public const string CostImpactNumeric = "CostImpactNumeric";
            public const string CostImpact = "CostImpact";
            public const string IsDrawingImpact = "IsDrawingImpact";
            public const string DueByDate = "DueByDate";
            /// <summary>
            /// The dotted values, such as "SpecSection.SpecSectionName", keep a prefix that the
            /// identifier does not have. A text search for the value must use the full dotted form,
            /// and code that splits on '.' sees two parts.
            /// </summary>
            public const string SpecSectionName = "SpecSection.SpecSectionName";
            public const string DrawingDescription = "Drawing.DrawingDescription";
            public const string StatusCodeDescription = "StatusCode.StatusCodeDescription";
            public const string AnswerMarkedDate = "AnswerMarkedDate";
            public const string Restored = "Restored";
            public const string Updated = "Updated";
            public const string Versioned = "Versioned";
        }

        /// <summary>
        /// Names of app-setting groups. DailyLogNotifications is the same text as
        /// TelemetryKeys.DailyLogNotifications, and Profile differs only in case from
        /// MobileBackend.Profile ("profile").
        /// </summary>
        public static class AppSettingConstants
        {
            public const string NavigationFavorites = "NavigationFavorites";
            public const string HomePage = "HomePage";
            public const string DrawingPreferences = "DrawingPreferences";
            public const string PhotoPreferences = "PhotoPreferences";
            public const string DailyLogNotifications = "DailyLogNotifications";
            public const string Profile = "Profile";
        }

        // Key used to identify setting in roaming app settings
        public static class AppSettingKeys
        {
            /// <summary>
            /// Stored-setting keys in snake_case. Each value is the name under which a setting is
            /// saved, so if a value changes, settings written under the old name are no longer
            /// found under the new one.
            /// </summary>
            public const string ShouldRestoreStateKey = "should_restore_state_key";
            public const string DailyLogRollingWindowDaysKey = "daily_log_rolling_window_days_key";
            public const string RecentRecordLimit = "recent_record_limit";
            /// <summary>
            /// The value includes an extra word, "is_impersonating_user_key", so it cannot be
            /// derived from the identifier by converting the case.
            /// </summary>
            public const string IsImpersonatingKey = "is_impersonating_user_key";
            public const string CurrentImpersonatorKey = "current_impersonator_key";
            public const string CompressImagesKey = "compress_images_key";
        }

        // The links used to open the Field apps to their respective Store's App ID
        public static class AppStoreLinks
        {
            public const string UWP = "https://www.microsoft.com/store/apps/STORE_APP_ID";
            public const string iOS = "http://www.appstore.com/telverix";
            public const string Android = "http://play.google.com/store/apps/details?id=ANDROID_PACKAGE_ID";
        }

        // Types of way to add an attachment to a RFI
        public static class AttachmentTypes
        {
            /// <summary>
            /// The values are whole phrases rather than codes. Editing the wording changes what any
            /// comparison against these constants sees.
            /// </summary>
            public const string Camera = "Take a Photo";
            public const string Gallery = "Choose Photo from Gallery";
            public const string File = "Select a File";
        }

        // The supported Authentication Scheme Methods
        public static class Authentication
        {
            /// <summary>
            /// The HTTP Authorization scheme name for bearer tokens. A header that uses it reads
            /// "Bearer", one space, and then the token.
            /// </summary>
            public const string Bearer = "Bearer";
        }

        /// <summary>
        /// One folder name with no separators; a root directory has to be joined in front of it.
        /// </summary>
        public static class BackgroundDownloadDirectoryConstants
        {
            public const string OfflineFiles = "OfflineFiles";
        }

        /// <summary>
        /// Also a single segment. It names a folder different from
        /// OfficeToPdfDirectoryConstants.ConvertedPdfs.
        /// </summary>
        public static class ConvertedPdfDirectoryConstants
        {
            public const string ComparedPdfs = "ComparedPdfs";
        }

        // Constants used to describe the different actions for Daily Logs related activities
        public static class DailyLogConstants
        {
            /// <summary>
            /// Daily-log telemetry names. Activity, call, equipment, note, work and weather entries
            /// each have Creating, Created, Editing, Edited, Deleting and Deleted names. The daily
            /// log itself has only the create pair, and two extra names cover saving several work
            /// or equipment entries at once.
            /// </summary>
            public const string CreatingActivity = "CreatingActivity";
            public const string CreatedActivity = "CreatedActivity";
            public const string EditingActivity = "EditingActivity";
            public const string EditedActivity = "EditedActivity";
            public const string DeletingActivity = "DeletingActivity";
            public const string DeletedActivity = "DeletedActivity";
            public const string CreatingCall = "CreatingCall";
            public const string CreatedCall = "CreatedCall";
            public const string EditingCall = "EditingCall";
            public const string EditedCall = "EditedCall";
            public const string DeletingCall = "DeletingCall";
            public const string DeletedCall = "DeletedCall";
            public const string CreatingEquipment = "CreatingEquipment";
            public const string CreatedEquipment = "CreatedEquipment";
            public const string EditingEquipment = "EditingEquipment";
            public const string EditedEquipment = "EditedEquipment";
            public const string DeletingEquipment = "DeletingEquipment";
            public const string DeletedEquipment = "DeletedEquipment";
            public const string SaveMultiplEquipmentLogEntries = "SaveMultiplEquipmentLogEntries";
            public const string CreatingNote = "CreatingNote";
            public const string CreatedNote = "CreatedNote";
            public const string EditingNote = "EditingNote";
            public const string EditedNote = "EditedNote";
            public const string DeletingNote = "DeletingNote";
            public const string DeletedNote = "DeletedNote";
            public const string CreatingWork = "CreatingWork";
            public const string CreatedWork = "CreatedWork";
            public const string EditingWork = "EditingWork";
            public const string EditedWork = "EditedWork";
            public const string DeletingWork = "DeletingWork";
            public const string DeletedWork = "DeletedWork";
            public const string SaveMultipleWorkLogEntries = "SaveMultipleWorkLogEntries";
            public const string CreatingDailyLog = "CreatingDailyLog";
            public const string CreatedDailyLog = "CreatedDailyLog";
            public const string CreatingWeather = "CreatingWeather";
            public const string CreatedWeather = "CreatedWeather";
            public const string EditingWeather = "EditingWeather";
            public const string EditedWeather = "EditedWeather";
            public const string DeletingWeather = "DeletingWeather";
            public const string DeletedWeather = "DeletedWeather";
        }

        // Document Category Codes
        public static class DocumentCategories
        {
            /// <summary>
            /// Short category codes rather than display names. Submittal is "SBMTL", which is not
            /// its identifier's text, while Rfi and Issue are simply upper-cased.
            /// </summary>
            public const string Rfi = "RFI";
            public const string Submittal = "SBMTL";
            public const string Issue = "ISSUE";
        }

        // Constants used to describe the different actions for Document related activities
        public static class DocumentConstants
        {
            /// <summary>
            /// Document activity names. The folder and content-item actions come in in-progress and
            /// finished pairs, as does the options menu. Viewing the detail page, properties,
            /// history, comments, a preview or an unsupported file has only a past-tense name.
            /// </summary>
            public const string CreatingFolder = "CreatingFolder";
            public const string CreatedFolder = "CreatedFolder";
            public const string EditingFolder = "EditingFolder";
            public const string EditedFolder = "EditedFolder";
            public const string CreatingContentItem = "CreatingContentItem";
            public const string CreatedContentItem = "CreatedContentItem";
            public const string ViewingContentItemOptionsMenu = "ViewingContentItemOptionsMenu";
            public const string ViewedContentItemOptionsMenu = "ViewedContentItemOptionsMenu";
            public const string ViewedDocDetail = "ViewedDocDetail";
            public const string ShowedProperties = "ShowedProperties";
            public const string ShowedHistory = "ShowedHistory";
            public const string ShowedComments = "ShowedComments";
            public const string ViewedPreview = "ViewedPreview";
            public const string ViewedUnsupported = "ViewedUnsupported";
            public const string DeletingContentItem = "DeletingContentItem";
            public const string DeletedContentItem = "DeletedContentItem";
        }

        // Constants used to describe the different actions for Drawings related activities
        public static class DrawingsConstants
        {
            /// <summary>
            /// Drawing activity names, mostly in in-progress and finished pairs.
            /// RelatedJustCreatedRecordToDrawing is a separate finished name for linking a newly
            /// created record.
            /// </summary>
            public const string ComparingDrawings = "ComparingDrawings";
            public const string ComparedDrawings = "ComparedDrawings";
            public const string RelatingRecordToDrawing = "RelatingRecordToDrawing";
            public const string RelatedRecordToDrawing = "RelatedRecordToDrawing";
            public const string RelatedJustCreatedRecordToDrawing = "RelatedJustCreatedRecordToDrawing";
            public const string SavingAnnotations = "SavingAnnotations";
            public const string SavedAnnotations = "SavedAnnotations";
            public const string DiscardedAnnotations = "DiscardedAnnotations";
            /// <summary>
            /// Opening a linked document has one starting name and three outcome names: already on
            /// the device, downloading from the network, and unable to open.
            /// </summary>
            public const string OpeningLinkedDocument = "OpeningLinkedDocument";
            public const string OpenedLinkedDocumentAlreadyDownloadedLocally = "OpenedLinkedDocumentAlreadyDownloadedLocally";
            public const string OpeningLinkedDocumentDownloadingFromNetwork = "OpeningLinkedDocumentDownloadingFromNetwork";
            public const string UnableToOpenLinkedDocument = "UnableToOpenLinkedDocument";
            public const string OpeningOptionsMenu = "OpeningOptionsMenu";
            public const string EditingDrawing = "EditingDrawing";
            public const string EditedDrawing = "EditedDrawing";
            public const string MeasuringDrawing = "MeasuringDrawing";
            public const string MeasuredDrawing = "MeasuredDrawing";
            public const string DrawingToolUsed = "DrawingToolUsed";
            public const string DrawingListViewLayoutToggled = "DrawingListViewLayoutToggled";
        }

        /// <summary>
        /// Human-readable labels that contain spaces, commas and parentheses. They suit display and
        /// exact matching, but inside a URL they would need escaping.
        /// </summary>
        public static class Environments
        {
            // Backend Environments
            public const string NorthAmerica = "North America";
            public const string EMEA = "Europe, Middle East, and Africa (EMEA)";
            public const string Development = "Development";
            public const string QA = "Quality Assurance";
            public const string Automation = "Automation";
            public const string Staging = "Staging";
            public const string RQA = "Release QA";
            public const string Performance = "Performance (UC)";
            public const string Australia = "Australia";
            public const string APIM = "Azure API Management Dev";
            public const string Local = "Mobile localhost/Team develop";

            // Data Centers
            public const string US = "US";
            /// <summary>
            /// Data-centre codes, each two upper-case letters, with US declared just above.
            /// </summary>
            public const string CA = "CA";
            public const string GB = "GB";
            public const string IE = "IE";
            public const string ZA = "ZA";
            public const string ZW = "ZW";
            public const string AU = "AU";
        }

        public static class ErrorMessages
        {
            /// <summary>
            /// Holds the HTTP status code 426 and its reason phrase as one string. Text compared
            /// with it must contain both, in exactly this form. A bare "426" or "Upgrade Required"
            /// is a different string.
            /// </summary>
            public const string UpgradeRequired = "426 (Upgrade Required)";
            public const string NotFound = "Not Found";
        }

        // Constants used to describe the different actions for Form Submissions related activities
        public static class FormsConstants
        {
            /// <summary>
            /// Form telemetry names, mostly in in-progress and finished pairs. Four values differ
            /// from their identifiers, as noted below.
            /// </summary>
            public const string CreatingForm = "CreatingForm";
            public const string CreatedForm = "CreatedForm";
            public const string SelectingTemplate = "SelectingTemplate";
            public const string SelectedTemplate = "SelectedTemplate";
            public const string SelectingCategory = "SelectingCategory";
            public const string SelectedCategory = "SelectedCategory";
            public const string ViewingForm = "ViewingForm";
            public const string ViewedForm = "ViewedForm";
            /// <summary>
            /// These three identifiers start with ViewedForm, but their values start with
            /// FormNotViewed. For example, ViewedFormNotFound produces "FormNotViewedNotFound".
            /// </summary>
            public const string ViewedFormUnauthorized = "FormNotViewedUnauthorized";
            public const string ViewedFormNotFound = "FormNotViewedNotFound";
            public const string ViewedFormError = "FormNotViewedError";
            public const string SavingForm = "SavingForm";
            /// <summary>
            /// The value is "SavedFormForReadyToSend", not the identifier text, so searches of
            /// recorded events must use the value.
            /// </summary>
            public const string SavedFormForSending = "SavedFormForReadyToSend";
            public const string SavedFormAsDraft = "SavedFormAsDraft";
            public const string DeletingForm = "DeletingForm";
            public const string DeletedForm = "DeletedForm";
            public const string FormMissingRequiredFields = "FormMissingRequiredFields";
            public const string FormValidationFailed = "FormValidationFailed";
            /// <summary>
            /// The filter names follow one pattern. Templates, categories and state each have
            /// Selecting, Selected and Cleared names, and the filter as a whole has Applying and
            /// Applied.
            /// </summary>
            public const string ApplyingFormsFilter = "ApplyingFormsFilter";
            public const string AppliedFormsFilter = "AppliedFormsFilter";
            public const string SelectingTemplateFormsFilter = "SelectingTemplateFormsFilter";
            public const string SelectedTemplateFormsFilter = "SelectedTemplateFormsFilter";
            public const string ClearedTemplateFormsFilter = "ClearedTemplateFormsFilter";
            public const string SelectingCategoriesFormsFilter = "SelectingCategoriesFormsFilter";
            public const string SelectedCategoriesFormsFilter = "SelectedCategoriesFormsFilter";
            public const string ClearedCategoriesFormsFilter = "ClearedCategoriesFormsFilter";
            public const string SelectingStateFormsFilter = "SelectingStateFormsFilter";
            public const string SelectedStateFormsFilter = "SelectedStateFormsFilter";
            public const string ClearedStateFormsFilter = "ClearedStateFormsFilter";
        }

        /// <summary>
        /// Image file names, each including the .png extension, so no extension has to be added
        /// when they are used.
        /// </summary>
        public static class Images
        {
            public const string Account = "account.png";
            public const string Back = "back.png";
            public const string Doc = "doc.png";
            public const string Icon = "icon.png";
            public const string Img = "img.png";
            public const string Logo = "logo.png";
            public const string Menu = "menu.png";
            public const string Notifications = "notifications.png";
            public const string Pdf = "pdf.png";
            public const string Reminders = "reminders.png";
            public const string Todolist = "todolist.png";
            public const string Txt = "txt.png";
            public const string Vplogo = "vplogo.png";
            public const string Xls = "xls.png";
            public const string PrivateFolder = "privateFolder.png";
            public const string InactivePrivateFolder = "inactivePrivateFolder.png";
            public const string PublicFolder = "publicFolder.png";
            public const string InactivePublicFolder = "inactivePublicFolder.png";
            /// <summary>
            /// Region images. AU's file is australia.png, so here the identifier does not name the
            /// file stem.
            /// </summary>
            public const string NA = "na.png";
            public const string EMEA = "emea.png";
            public const string AU = "australia.png";
            /// <summary>
            /// Drawing maps to floorplan.png and MoreOptions to more_dots.png. Renaming an image
            /// file means editing the value; the identifier can stay as it is.
            /// </summary>
            public const string Drawing = "floorplan.png";
            public const string MoreOptions = "more_dots.png";
            public const string UnsupportedDocument = "unsupported_doc.png";
        }

        // Constants used when making requests to the Mobile Backend (MoBE)
        public static class MobileBackend
        {
            // URL structure
            public const string Api = "api";
            /// <summary>
            /// Values in MobileBackend are path segments, query parameter names or header names,
            /// not full URLs. Casing varies (workitems, businessUnits, Tags, Change/ChangeOrders),
            /// so each must be used exactly as written. Some values already contain slashes and
            /// stand for several segments at once.
            /// </summary>
            public const string Blob = "blob";

            // Request header parameter names
            public const string ClientVersion = "ClientVersion";
            /// <summary>
            /// ClientVersion and ClientAppVersion are two separate header names with different
            /// text.
            /// </summary>
            public const string ClientAppVersion = "ClientAppVersion";
            public const string ClientPlatform = "ClientPlatform";
            public const string Forms = "Forms";

            // WorkItem endpoints
            public const string WorkItems = "workitems";

            // RFI endpoints
            public const string Rfis = "rfis";

            // Enterprise endpoints
            public const string Enterprises = "enterprises";
            public const string AllEnterprises = "allenterprises";
            public const string Projects = "projects";
            public const string ProjectSettings = "projectsettings";
            /// <summary>
            /// Contains its own slashes and the lower-case prefix change/changeorders. PCOCreate
            /// and ChangeOrders below write Change/ChangeOrders with capitals.
            /// </summary>
            public const string PCOProjectSettings = "change/changeorders/projectsettings";
            public const string BusinessUnits = "businessUnits";
            public const string Companies = "companies";
            public const string Contacts = "contacts";
            /// <summary>
            /// Capitalised Create. DocumentsBackend.Create is lower-case "create" and
            /// PhotosBackend.Create is "Create" again, so take the constant from the class that
            /// matches the endpoint rather than reusing one because the meaning is the same.
            /// </summary>
            public const string Create = "Create";

            // Attachment Endpoints
            public const string Responses = "responses";
            public const string Attachment = "attachment";
            public const string Attachments = "attachments";
            public const string Comments = "comments";
            public const string Packages = "packages";
            public const string RfiSettings = "rfisettings";
            public const string DocTypes = "documentTypes";
            public const string SpecSections = "specSections";
            public const string StatusCodes = "statusCodes";
            public const string DetailedEnterprises = "detailedEnterprises";
            /// <summary>
            /// RFI action segments. RfiSend is the same text, "send", as IssuesBackend.IssueSend.
            /// </summary>
            public const string RfiMarkAsAnswered = "markAsAnswered";
            public const string RfiForward = "forward";
            public const string RfiSend = "send";
            public const string Version = "version";
            public const string ActivityLogs = "activityLogs";
            public const string DailyLogs = "dailylogs";
            public const string Organizations = "organizations";
            public const string Equipment = "equipment";
            public const string CustomResourceStrings = "customresourcestrings";
            public const string HighlightActivityLogs = "highlightActivityLogs";
            /// <summary>
            /// Same text as DrawingsBackend.DrawingManagement, and also the first segment of
            /// DrawingsBackend.BlobsForVersions.
            /// </summary>
            public const string DrawingManagement = "drawingManagement";
            public const string Metrics = "metrics";
            /// <summary>
            /// Versions has the same text as DocumentsBackend.Versions and
            /// DrawingsBackend.DrawingVersions, and Revisions the same as
            /// DrawingsBackend.DrawingRevisions.
            /// </summary>
            public const string Versions = "versions";
            public const string Revisions = "revisions";
            /// <summary>
            /// Relationships and Relations are distinct segments even though they are close in
            /// meaning.
            /// </summary>
            public const string Relationships = "relationships";
            public const string Relations = "relations";
            public const string Markups = "markups";
            public const string DistributionGroups = "distributiongroups";
            public const string CanImpersonate = "canimpersonate";
            public const string Impersonate = "impersonate";
            public const string CustomAnnotations = "customannotations";
            public const string Profile = "profile";
            public const string BannerMessages = "bannerMessages";
            public const string NotificationSettings = "notificationsettings";
            public const string ChangeMgmtNotificationSettings = "changemgmtnotificationsettings";
            public const string GeneratePdf = "generatepdf";
            public const string Bot = "bot";
            public const string Templates = "templates";
            public const string LookupLists = "lookupLists";
            public const string BulkDelete = "bulkdelete";
            public const string Delete = "delete";
            /// <summary>
            /// Tags, Tag and Remove are capitalised, unlike most segments in this class.
            /// </summary>
            public const string Tags = "Tags";
            public const string Tag = "Tag";
            public const string Remove = "Remove";
            public const string ViewModels = "ViewModels";
            public const string ProjectSearch = "ProjectSearch";
            /// <summary>
            /// Three segments in one value: the ChangeOrders path below with /Create added.
            /// </summary>
            public const string PCOCreate = "Change/ChangeOrders/Create";
            public const string Update = "Update";
            /// <summary>
            /// Its last segment is AddSignalRId, which is also declared on its own on the next
            /// line. This value carries the Change/ChangeOrders prefix.
            /// </summary>
            public const string PCOSetConnectionId = "Change/ChangeOrders/AddSignalRId";
            public const string AddSignalRId = "AddSignalRId";

            // PCO endpoints
            public const string ChangeOrders = "Change/ChangeOrders";
            /// <summary>
            /// The PCO child paths are two segments, a resource and then an action, for example
            /// Costs/Create. ChangeItemCreate is the same text as PCOBackend.PCOItemCreate. Costs
            /// and add-ons each have Create, Update, Delete and Order values, and markups have
            /// Create, Update and Order.
            /// </summary>
            public const string ChangeItemCreate = "ChangeOrderItems/Create";
            public const string ChangeCostCreate = "Costs/Create";
            public const string ChangeCostUpdate = "Costs/Update";
            public const string ChangeCostDelete = "Costs/Delete";
            public const string ChangeCostOrder = "Costs/Order";
            public const string ChangeAddOnCreate = "AddOns/Create";
            public const string ChangeAddOnDelete = "AddOns/Delete";
            public const string ChangeAddOnUpdate = "AddOns/Update";
            public const string ChangeAddOnOrder = "AddOns/Order";
            public const string ChangeMarkupCreate = "Markups/Create";
            public const string ChangeMarkupUpdate = "Markups/Update";
            public const string ChangeMarkupOrder = "Markups/Order";
            /// <summary>
            /// "ChangeOrderItems", the same text as the first segment of ChangeItemCreate.
            /// </summary>
            public const string ChangeItems = "ChangeOrderItems";
            public const string ChangeOrderTransferToERP = "TransferToERP";

            /// <summary>
            /// Daily-log segments in lower case. Every value except weatherobservationsettings and
            /// the query parameter starts with dailylog.
            /// </summary>
            public static class DailyLogBackend
            {
                public const string DailyLogSettings = "dailylogsettings";
                public const string DailyLogCapturedWeatherSettings = "weatherobservationsettings";
                /// <summary>
                /// A query-string parameter name, not a path segment, and camel-cased unlike the
                /// rest of this class.
                /// </summary>
                public const string DailyLogAssignedDateMinQueryParam = "assignedDateMin";
                public const string DailyLogWork = "dailylogwork";
                public const string DailyLogActivities = "dailylogactivities";
                public const string DailyLogEquipment = "dailylogequipment";
                public const string DailyLogNotes = "dailylognotes";
                public const string DailyLogCallLogs = "dailylogcalllogs";
                public const string DailyLogWeather = "dailylogweather";
                public const string DailyLogCapturedWeather = "dailylogcapturedweather";
                public const string DailyLogCapturedWeatherSummary = "dailylogcapturedweathersummary";
            }

            public static class DocumentsBackend
            {
                // Top-level endpoints
                public const string Documents = "documents";
                public const string Document = "document";

                // Secondary endpoint identifiers
                public const string Root = "root";
                public const string Tree = "tree";
                public const string Folders = "folders";
                public const string Children = "children";
                /// <summary>
                /// DocumentVersions ("documentversions") and Versions ("versions") are separate
                /// constants with different text.
                /// </summary>
                public const string DocumentVersions = "documentversions";
                public const string Versions = "versions";
                public const string SetActive = "setActive";
                public const string Content = "content";
                public const string Create = "create";
                public const string Update = "update";
                /// <summary>
                /// The value is "addAuthorizations", without the word Folder that the identifier
                /// has.
                /// </summary>
                public const string AddFolderAuthorizations = "addAuthorizations";
                /// <summary>
                /// Lower-case "bulkdelete", the same as MobileBackend.BulkDelete.
                /// PhotosBackend.BulkDelete is capitalised "BulkDelete".
                /// </summary>
                public const string BulkDelete = "bulkdelete";
            }

            public static class DrawingsBackend
            {
                /// <summary>
                /// Drawings is capitalised here, while the other drawing segments are camel-case or
                /// lower-case.
                /// </summary>
                public const string Drawings = "Drawings";
                public const string DrawingVersions = "versions";
                public const string DrawingManagement = "drawingManagement";
                /// <summary>
                /// A two-segment value that begins with DrawingManagement's text, so it already
                /// includes that prefix.
                /// </summary>
                public const string BlobsForVersions = "drawingManagement/blobsForVersions";
                public const string DrawingDisciplines = "drawingDisciplines";
                public const string DrawingSets = "drawingSets";
                public const string DrawingRevisions = "revisions";
                public const string DrawingProjectSettings = "drawingProjectSettings";
                public const string DrawingAreas = "drawingAreas";
                public const string Latest = "latest";
            }

            public static class FileType
            {
                /// <summary>
                /// Extensions with the leading dot, so appending one to a bare name such as "photo"
                /// gives "photo.jpg" without adding another dot.
                /// </summary>
                public const string JPG = ".jpg";
                public const string PNG = ".png";
            }

            public static class IssuesBackend
            {
                /// <summary>
                /// Issue segments in lower case. IssueSend shares the text "send" with
                /// MobileBackend.RfiSend.
                /// </summary>
                public const string Issues = "issues";
                public const string IssueSettings = "issuesettings";
                public const string IssueSend = "send";
                public const string IssueWorkflowAction = "workflowaction";
            }

            public static class PCOBackend
            {
                // Top-level endpoints
                public const string PCOViews = "change/ChangeOrders";
                /// <summary>
                /// The lookup paths all start with change/Lookup/ and end with the lookup name.
                /// PCOViews, just above, is "change/ChangeOrders", which differs only in the case
                /// of its first letter from MobileBackend.ChangeOrders.
                /// </summary>
                public const string LookupTypes = "change/Lookup/Types";
                public const string LookupContracts = "change/Lookup/Contracts";
                public const string LookupPhases = "change/Lookup/Phases";
                public const string LookupUnitOfMeasures = "change/Lookup/UnitOfMeasures";
                public const string LookupStatus = "change/Lookup/StatusCodes";
                public const string LookupScheduleOfValues = "change/Lookup/ScheduleOfValues";
                public const string LookupAddOns = "change/Lookup/AddOns";
                public const string LookupVendors = "change/Lookup/Vendors";
                public const string LookupPurchaseOrders = "change/Lookup/PurchaseOrders";
                public const string LookupSubcontracts = "change/Lookup/Subcontracts";
                /// <summary>
                /// Single segments without the change/ prefix that the lookup paths carry.
                /// </summary>
                public const string CostTypes = "CostTypes";
                public const string PurchaseOrders = "PurchaseOrders";
                public const string PurchaseOrderItems = "PurchaseOrderItems";
                public const string Subcontracts = "Subcontracts";
                public const string SubcontractItems = "SubcontractItems";

                // Child endpoint identifiers
                public const string PCOItemCreate = "ChangeOrderItems/Create";
                /// <summary>
                /// "ChangeOrders" on its own, without the Change/ prefix that
                /// MobileBackend.ChangeOrders has.
                /// </summary>
                public const string ChangeOrders = "ChangeOrders";
                public const string Source = "Source";
                public const string Comments = "Comments";
                public const string History = "History";
            }

            public static class PhotosBackend
            {
                // Top-level endpoints
                public const string Photos = "Photos";
                /// <summary>
                /// Photo and Photos are separate segments, singular and plural.
                /// </summary>
                public const string Photo = "Photo";
                public const string Albums = "Albums";

                // Secondary endpoints
                public const string Create = "Create";
                public const string Contents = "Contents";
                public const string MostRecent = "MostRecent";
                public const string BulkDelete = "BulkDelete";
                public const string Upload = "Upload";

                // URL parameters.
                public const string Root = "root";
                public const string Tree = "tree";
                public const string Thumbs = "thumbs";
                /// <summary>
                /// The paging names skip and limit are lower-case, while Count, Children and
                /// Timeline are capitalised.
                /// </summary>
                public const string Skip = "skip";
                public const string Limit = "limit";
                public const string Count = "Count";
                public const string Children = "Children";
                public const string Timeline = "Timeline";
            }

            public static class SubmittalsBackend
            {
                // Top-level endpoints
                public const string SubmittalSettings = "submittalsettings";
                public const string Submittals = "submittals";

                // Secondary endpoints (detail-level endpoints)
                public const string Issue = "Issue";
                /// <summary>
                /// Submittal action segments, capitalised. Issue here is a submittal action and is
                /// unrelated to IssuesBackend.
                /// </summary>
                public const string Submit = "Submit";
                public const string Forward = "Forward";
                public const string Respond = "Respond";
                public const string ReadyForReview = "ReadyForReview";
                public const string Reject = "Reject";
                public const string Approve = "Approve";
                public const string Close = "Close";
                public const string CreateRevision = "CreateRevision";
            }

            public static class WorkItemsBackend
            {
                /// <summary>
                /// Lower-case query parameter name, "fromdate".
                /// </summary>
                public const string WorkItemFromDateQueryParam = "fromdate";
            }
        }

        /// <summary>
        /// One folder segment. It names a folder different from
        /// ConvertedPdfDirectoryConstants.ComparedPdfs.
        /// </summary>
        public static class OfficeToPdfDirectoryConstants
        {
            public const string ConvertedPdfs = "ConvertedPdfs";
        }

        public static class PDFTron
        {
            /// <summary>
            /// XML namespace for XFDF annotation documents. Elements in such documents are
            /// namespace-qualified, so a lookup by local name alone does not match them.
            /// </summary>
            public const string xfdfNamespace = "http://ns.adobe.com/xfdf/";
            /// <summary>
            /// Camel-case name, so matching it is case-sensitive.
            /// </summary>
            public const string linkEntity = "linkEntity";
        }

        public static class PhoneModel
        {
            /// <summary>
            /// Static mutable flag that is false until some code sets it. Anything that reads it
            /// before then sees false.
            /// </summary>
            public static bool IsSmallFormFactor;
        }

        public static class PhotosConstants
        {
            /// <summary>
            /// Photo telemetry names. Most form in-progress and finished pairs, with a few single
            /// outcomes such as ClearedFilters and DeletedItems.
            /// </summary>
            public const string LoadingLastVisitedAlbum = "LoadingLastVisitedAlbum";
            public const string LoadedLastVisitedAlbum = "LoadedLastVisitedAlbum";
            public const string NavigatingToItem = "NavigatingToItem";
            public const string NavigatedToAlbum = "NavigatedToAlbum";
            public const string NavigatedToPhoto = "NavigatedToPhoto";
            public const string ShowingUploadOptions = "ShowingUploadOptions";
            public const string SelectedTakePhotoOption = "SelectedTakePhotoOption";
            public const string SelectedAddFromLibraryOption = "SelectedAddFromLibraryOption";
            public const string ShowingMoreItemsOptions = "ShowingMoreItemsOptions";
            public const string SelectedDeleteItemsOption = "SelectedDeleteItemsOption";
            public const string DeletedItems = "DeletedItems";
            public const string NavigatingToTagPage = "NavigatingToTagPage";
            public const string NavigatedToTagPageForSelectedContentItems = "NavigatedToTagPageForSelectedContentItems";
            public const string NavigatedToTagPageForNewPhotos = "NavigatedToTagPageForNewPhotos";
            public const string ApplyingFilters = "ApplyingFilters";
            public const string AppliedFilters = "AppliedFilters";
            public const string ClearedFilters = "ClearedFilters";
            public const string SelectedDateTypeFilter = "SelectedDateTypeFilter";
            public const string SelectedTakenByFilter = "SelectedTakenByFilter";
            public const string SelectedPhotoFileTypesFilter = "SelectedPhotoFileTypesFilter";
            public const string SelectedTagsFilter = "SelectedTagsFilter";
            public const string SavingTags = "SavingTags";
            public const string SavedTags = "SavedTags";
            public const string RemovedTags = "RemovedTags";
            public const string CopyingTags = "CopyingTags";
            public const string CopiedTags = "CopiedTags";
            public const string PastingTags = "PastingTags";
            /// <summary>
            /// Sits between PastingTags and PastedTags and is the alternative outcome to
            /// PastedTags.
            /// </summary>
            public const string NothingToPaste = "NothingToPaste";
            public const string PastedTags = "PastedTags";
            public const string ViewedPhotoDetail = "ViewedPhotoDetail";
        }

        /// <summary>
        /// Constants representing the area names in the portal
        /// </summary>
        public static class Portal
        {
            /// <summary>
            /// Portal area names do not always match the backend segments. Issues is "pmissues" and
            /// Drawings is "drawing-mgmt", with a hyphen.
            /// </summary>
            public const string SubmittalsArea = "submittals";
            public const string RfisArea = "rfis";
            public const string DailyLogsArea = "dailylogs";
            public const string IssuesArea = "pmissues";
            public const string DocumentsArea = "documents";
            public const string DrawingsArea = "drawing-mgmt";
            public const string FormsArea = "forms";
            public const string PhotosArea = "photos";
        }

        public static class RelationsConstants
        {
            /// <summary>
            /// The values differ from the identifiers. For example, GetRelations is
            /// "RelatedEntities" and DeleteRelations is "DeleteRelatedEntities".
            /// </summary>
            public const string GetRelations = "RelatedEntities";
            public const string DeleteRelations = "DeleteRelatedEntities";
            public const string UpsertRelationship = "UpsertRelationship";
            public const string DeleteRelationship = "DeleteRelationship";
        }

        public static class RfiConstants
        {
            public static class RfiActivityLogs
            {
                /// <summary>
                /// The finished names and field names repeat the text in ActivityLogs. This set
                /// adds in-progress forms such as Modifying and MarkingAsAnswered.
                /// </summary>
                public const string Modifying = "Modifying";
                public const string Modified = "Modified";
                public const string Creating = "Creating";
                public const string Created = "Created";
                public const string Viewed = "Viewed";
                public const string Deleting = "Deleting";
                public const string Deleted = "Deleted";
                public const string Sent = "Sent";
                public const string Responding = "Responding";
                public const string Responded = "Responded";
                public const string Forwarding = "Forwarding";
                public const string Forwarded = "Forwarded";
                public const string MarkingAsAnswered = "MarkingAsAnswered";
                public const string MarkedAsAnswered = "MarkedAsAnswered";
                public const string AttachmentUploaded = "AttachmentUploaded";
                public const string Comment = "Comment";
                public const string State = "State";
                public const string StateChanged = "StateChanged";
                public const string FileName = "FileName";
                public const string AssignedToGlobalUserId = "AssignedToGlobalUserId";
                public const string AssignedFromGlobalUserId = "AssignedFromGlobalUserId";
                public const string RespondedDate = "RespondedDate";
                public const string ForwardedDate = "ForwardedDate";
                public const string Number = "Number";
                public const string IsScheduleImpact = "IsScheduleImpact";
                public const string ScheduleImpactNumeric = "ScheduleImpactNumeric";
                public const string ScheduleImpact = "ScheduleImpact";
                public const string IsCostImpact = "IsCostImpact";
                public const string CostImpactNumeric = "CostImpactNumeric";
                public const string CostImpact = "CostImpact";
                public const string IsDrawingImpact = "IsDrawingImpact";
                public const string DueByDate = "DueByDate";
                public const string SpecSectionName = "SpecSection.SpecSectionName";
                public const string DrawingDescription = "Drawing.DrawingDescription";
                public const string StatusCodeDescription = "StatusCode.StatusCodeDescription";
                public const string AnswerMarkedDate = "AnswerMarkedDate";
            }

            public static class RfiContactSelection
            {
                /// <summary>
                /// Strings "0" and "1", not integers, so compare them with string equality. The
                /// integer 0 does not equal "0".
                /// </summary>
                public const string SelectedTo = "0";
                public const string SelectedFrom = "1";
            }

            public static class RfiErrors
            {
                /// <summary>
                /// Field names used as error keys. Participant is "RFI Participant", with a space,
                /// unlike the others.
                /// </summary>
                public const string ToGlobalUserId = "ToGlobalUserId";
                public const string FromGlobalUserId = "FromGlobalUserId";
                public const string Number = "Number";
                public const string Participant = "RFI Participant";

            }

            public static class RfiPriority
            {
                /// <summary>
                /// Priority names in title case.
                /// </summary>
                public const string Low = "Low";
                public const string Medium = "Medium";
                public const string High = "High";
            }
        }

        /// <summary>
        /// Class to contain constant Keys for the RestorationData Dictionary.
        /// </summary>
        public static class StateRestorationDataKeys
        {
            /// <summary>
            /// Each value is the dictionary key under which a page's unsaved state is stored.
            /// Renaming a value means state saved under the old key is not found under the new one.
            /// </summary>
            public const string AddRfiResponseText = "AddRfiResponseText";
            public const string ForwardRfiToAssignment = "ForwardRfiToAssignment";
            public const string ForwardRfiParticipantList = "ForwardRfiParticipantList";
            public const string ForwardRfiResponseText = "ForwardRfiResponseText";
            /// <summary>
            /// The value is "CreateEditListSelectedItem", singular, while the identifier ends in
            /// Items. Code that uses the constant is unaffected, but a search for the value text
            /// must use the singular form.
            /// </summary>
            public const string CreateEditListSelectedItems = "CreateEditListSelectedItem";
            public const string ParticipantListSelectedItems = "ParticipantListSelectedItems";
            public const string CreateEditRfiUnsavedRfi = "CreateEditRfiUnsavedRfi";
            public const string CreateEditRfiParticipantList = "CreateEditRfiParticipantList";
            public const string CreateEditRfiAttachmentList = "CreateEditRfiAttachmentList";
            public const string CreateEditRfiAddedAttachmentList = "CreateEditRfiAddedAttachmentList";
            public const string CreateEditRfiDeletedAttachmentList = "CreateEditRfiDeletedAttachmentList";
            public const string CreateEditAddedRelatedRecords = "CreateEditAddedRelatedRecords";
            public const string CreateEditRemovedRelatedRecords = "CreateEditRemovedRelatedRecords";
            public const string AttachmentPreviewAttachmentData = "AttachmentPreviewAttachmentData";
            public const string AttachmentPdfPreviewAttachmentData = "AttachmentPdfPreviewAttachmentData";
            public const string EditTextData = "EditTextData";
            public const string CreateSubmittalData = "CreateSubmittalData";
            public const string CreateDailyLogData = "CreateDailyLogData";
            public const string CreateEditWorkLogData = "CreateEditWorkLogData";
            public const string CreateEditWorkLogOrganization = "CreateEditWorkLogOrganization";
            public const string CreateEditWorkLogContact = "CreateEditWorkLogContact";
            public const string CreateEditActivityLogData = "CreateEditActivityLogData";
            public const string CreateEditEquipmentLogData = "CreateEditEquipmentLogData";
            public const string CreateEditEquipmentLogEquipment = "CreateEditEquipmentLogEquipment";
            public const string CreateEditSubmittalPackage = "CreateEditSubmittalPackage";
            public const string CreateEditNoteData = "CreateEditNoteData";
            public const string CreateEditCallLogData = "CreateEditCallLogData";
            public const string CreateEditWeatherObservationData = "CreateEditWeatherObservationData";
            public const string CreateEditIssueData = "CreateEditIssueData";
            public const string CreateEditIssueParticipantList = "CreateEditIssueParticipantList";
            public const string CreateEditIssueAttachmentList = "CreateEditIssueAttachmentList";
            public const string WorkflowActionPageParticipants = "WorkflowActionPageParticipants";
            public const string WorkflowActionPageStatusCode = "WorkflowActionPageStatusCode";
            public const string WorkflowActionPageToAssignment = "WorkflowActionPageToAssignment";
            public const string WorkflowActionPageComment = "WorkflowActionPageComment";
            public const string RichTextEditorHtmlText = "RichTextEditorHtmlText";
            /// <summary>
            /// These four keys are used with the rich text editor: the HTML, a navigation parameter
            /// key, a limit flag and an object id.
            /// </summary>
            public const string RichTextEditorNavParamKey = "RichTextEditorNavParamKey";
            public const string RichTextEditorHasLimit = "RichTextEditorHasLimit";
            public const string RichTextEditObjectId = "RichTextEditObjectId";
            public const string FormMultiSelect = "FormMultiSelect";
            public const string PCOStatusMultiSelect = "PCOStatusMultiSelect";
            public const string PCOTypeMultiSelect = "PCOTypeMultiSelect";
        }

        public static class TelemetryActions
        {
            /// <summary>
            /// Action names in in-progress and finished pairs for editing, viewing, commenting, and
            /// adding or deleting attachments, drawings and related records.
            /// </summary>
            public const string Editing = "Editing";
            public const string Edited = "Edited";
            public const string Viewing = "Viewing";
            public const string Viewed = "Viewed";
            public const string Commenting = "Commenting";
            public const string Commented = "Commented";
            public const string AddingAttachment = "AddingAttachment";
            public const string AddedAttachment = "AddedAttachment";
            public const string DeletingAttachment = "DeletingAttachment";
            public const string DeletedAttachment = "DeletedAttachment";
            public const string AddingDrawing = "AddingDrawing";
            public const string AddedDrawing = "AddedDrawing";
            public const string DeletingDrawing = "DeletingDrawing";
            public const string DeletedDrawing = "DeletedDrawing";
            public const string AddingRelatedRecord = "AddingRelatedRecord";
            public const string AddedRelatedRecord = "AddedRelatedRecord";
            public const string DeletingRelatedRecord = "DeletingRelatedRecord";
            public const string DeletedRelatedRecord = "DeletedRelatedRecord";
        }

        public static class Token
        {
            // Claims
            public const string PreferredUserName = "preferred_username";
            /// <summary>
            /// preferred_username, family_name and refresh_token are the standard OpenID Connect
            /// and OAuth 2.0 names. They must match exactly, in snake_case and lower case.
            /// </summary>
            public const string FamilyName = "family_name";
            public const string RefreshToken = "refresh_token";
            /// <summary>
            /// current_user is written in the same snake_case style as the claims above.
            /// </summary>
            public const string CurrentUser = "current_user";
        }

        public static class ViewConstants
        {
            /// <summary>
            /// Const int 720 is compiled into every assembly that reads it, so changing it requires
            /// rebuilding those assemblies.
            /// </summary>
            public const int MaximumTabletViewWidth = 720;
        }
    }
}
