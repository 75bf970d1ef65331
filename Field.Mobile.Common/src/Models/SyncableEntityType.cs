/*
 * Names the kinds of entity that take part in sync, each with an implicit value from its position.
 */
namespace Field.Mobile.Common.Models
{
    public enum SyncableEntityType
    {
        /// <summary>
        /// Unknown is zero, so a default value reads as Unknown; inserting a member shifts the
        /// values of all later members.
        /// </summary>
        Unknown,
        Attachment,
        RelatedRecord,
        Comment,
        Rfi,
        RfiResponse,
        Issue,
        DailyLog,
        DailyLogWork,
        DailyLogEquipment,
        DailyLogNote,
        DailyLogActivity,
        DailyLogWeather,
        DailyLogCall,
        Project,
        Document,
        DocumentVersion,
        Folder,
        Profile,
        Submittal,
        FolderContent,
        Package,
        FormInstance,
        FormElementAttachment,
        Album,
        Photo,
        Tag,
        PCO,
        PCOItem,
        PCOCost,
        PCOMarkup,
        PCOAddOn,
        PCOComment,
    }
}
