/*
 * Holds the property names used in change notices, as string constants in static classes spread
 * over three namespaces, plus one class, PropertyChangedExtensions, that keeps ready-made
 * PropertyChangedEventArgs objects instead of strings. Every entry is built with nameof of its own
 * identifier, so its text is exactly its name. The classes keep no mutable state and need no call
 * order. A setter passes a constant, or one of the shared argument objects, and a listener
 * compares the reported PropertyName against the same constant. All of them are internal to the
 * assembly.
 */
using System.ComponentModel;

namespace Field.Models
{
	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class DocumentTypePropertyName
	{
		/// <summary>
		/// Here nameof names the constant being declared, so the value is the identifier itself:
		/// CategoryCode holds "CategoryCode". Renaming a constant therefore changes the text it
		/// carries. A listener still matching the old text would stop matching, so a constant's
		/// name has to stay equal to the property it reports.
		/// </summary>
		internal const string CategoryCode = nameof(CategoryCode);
		/// <summary>
		/// Ordinary string equality compares names as exact, case-sensitive text, so
		/// "CodeAndDescription" and "codeAndDescription" would count as two different properties.
		/// </summary>
		internal const string CodeAndDescription = nameof(CodeAndDescription);
		internal const string DocumentCategoryId = nameof(DocumentCategoryId);
		internal const string DocumentTypeCode = nameof(DocumentTypeCode);
		internal const string DocumentTypeDescription = nameof(DocumentTypeDescription);
		internal const string EnterpriseId = nameof(EnterpriseId);
		/// <summary>
		/// The same text recurs in several holders below (Id, EnterpriseId, ProjectId and others).
		/// Since these are equal strings, a constant from one holder matches a name raised with
		/// another holder's constant.
		/// </summary>
		internal const string Id = nameof(Id);
	}

	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class ModelProperty
	{
		/// <summary>
		/// Overlaps DocumentTypePropertyName in CategoryCode, DocumentCategoryId, EnterpriseId and
		/// Id. Each pair holds identical strings, so either constant serves for those four names.
		/// </summary>
		internal const string BusinessUnitId = nameof(BusinessUnitId);
		internal const string CategoryCode = nameof(CategoryCode);
		internal const string CodeType = nameof(CodeType);
		internal const string DocumentCategoryId = nameof(DocumentCategoryId);
		internal const string EnterpriseId = nameof(EnterpriseId);
		internal const string Id = nameof(Id);
		/// <summary>
		/// These are compile-time constants, so they can serve as case labels when a handler
		/// switches over a notice's PropertyName. The compiler copies their text into each place
		/// that uses them.
		/// </summary>
		internal const string IsActive = nameof(IsActive);
		internal const string ProjectId = nameof(ProjectId);
		internal const string SpecSectionDescription = nameof(SpecSectionDescription);
		internal const string SpecSectionName = nameof(SpecSectionName);
		internal const string StatusCodeDescription = nameof(StatusCodeDescription);
		internal const string StatusCodeName = nameof(StatusCodeName);
	}

	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class Properties
	{
		/// <summary>
		/// The largest string holder, sorted alphabetically. C# rejects two constants with the same
		/// name in one class, so an accidental duplicate entry fails to compile instead of silently
		/// shadowing.
		/// </summary>
		internal const string AddOnTotal = nameof(AddOnTotal);
		internal const string Adjustment = nameof(Adjustment);
		internal const string BusinessUnitId = nameof(BusinessUnitId);
		internal const string Contract = nameof(Contract);
		internal const string ContractChangeAmount = nameof(ContractChangeAmount);
		internal const string ContractChangeTotal = nameof(ContractChangeTotal);
		internal const string ContractId = nameof(ContractId);
		internal const string CostTotal = nameof(CostTotal);
		internal const string CostType = nameof(CostType);
		internal const string CostTypeCode = nameof(CostTypeCode);
		internal const string CostTypeId = nameof(CostTypeId);
		internal const string Customer = nameof(Customer);
		internal const string Description = nameof(Description);
		internal const string EnterpriseId = nameof(EnterpriseId);
		internal const string FeePercent = nameof(FeePercent);
		internal const string FeeTotal = nameof(FeeTotal);
		internal const string Id = nameof(Id);
		internal const string MarkupAmount = nameof(MarkupAmount);
		internal const string MarkupPercent = nameof(MarkupPercent);
		internal const string MarkupTotal = nameof(MarkupTotal);
		internal const string NetAmount = nameof(NetAmount);
		internal const string Number = nameof(Number);
		internal const string OriginationDate = nameof(OriginationDate);
		/// <summary>
		/// The value keeps the identifier's exact capitals, "PCOId", so a property spelled with
		/// other casing would not match it.
		/// </summary>
		internal const string PCOId = nameof(PCOId);
		internal const string PCOItemClientId = nameof(PCOItemClientId);
		internal const string PCOItemId = nameof(PCOItemId);
		internal const string Position = nameof(Position);
		internal const string Priority = nameof(Priority);
		internal const string ProjectId = nameof(ProjectId);
		internal const string Rom = nameof(Rom);
		internal const string RoundToWholeDollar = nameof(RoundToWholeDollar);
		internal const string SignalRMessageId = nameof(SignalRMessageId);
		internal const string Source = nameof(Source);
		internal const string Status = nameof(Status);
		internal const string StatusId = nameof(StatusId);
		internal const string Subject = nameof(Subject);
		internal const string Subtotal = nameof(Subtotal);
		internal const string Title = nameof(Title);
		internal const string Total = nameof(Total);
		/// <summary>
		/// Inside this class the simple name Type refers to this constant and hides System.Type, so
		/// nameof(Type) picks the constant. The string is "Type" either way, but any code added
		/// here that means the framework type must write System.Type.
		/// </summary>
		internal const string Type = nameof(Type);
		internal const string TypeId = nameof(TypeId);
	}

	/// <summary>
	/// Property-change arguments made once and reused by the setters that raise them.
	/// </summary>
	internal static class PropertyChangedExtensions
	{
		/// <summary>
		/// Each field is built once, when the class is first used. The same object is then handed
		/// to every notice for that property, so raising a change allocates no new arguments.
		/// Sharing one object is possible because a PropertyChangedEventArgs fixes its PropertyName
		/// when it is constructed.
		/// </summary>
		internal static readonly PropertyChangedEventArgs AvgCloudCoverage = new PropertyChangedEventArgs(nameof(AvgCloudCoverage));
		internal static readonly PropertyChangedEventArgs AvgHumidity = new PropertyChangedEventArgs(nameof(AvgHumidity));
		internal static readonly PropertyChangedEventArgs AvgTemperatureC = new PropertyChangedEventArgs(nameof(AvgTemperatureC));
		internal static readonly PropertyChangedEventArgs AvgTemperatureF = new PropertyChangedEventArgs(nameof(AvgTemperatureF));
		internal static readonly PropertyChangedEventArgs AvgWindSpeedKPH = new PropertyChangedEventArgs(nameof(AvgWindSpeedKPH));
		internal static readonly PropertyChangedEventArgs AvgWindSpeedMPH = new PropertyChangedEventArgs(nameof(AvgWindSpeedMPH));
		internal static readonly PropertyChangedEventArgs ConditionCode = new PropertyChangedEventArgs(nameof(ConditionCode));
		internal static readonly PropertyChangedEventArgs DailyLogId = new PropertyChangedEventArgs(nameof(DailyLogId));
		/// <summary>
		/// This field hides System.DateTime inside the class. nameof still yields "DateTime", but
		/// code added here that needs the date type must write System.DateTime.
		/// </summary>
		internal static readonly PropertyChangedEventArgs DateTime = new PropertyChangedEventArgs(nameof(DateTime));
		internal static readonly PropertyChangedEventArgs Description = new PropertyChangedEventArgs(nameof(Description));
		/// <summary>
		/// Its PropertyName is "Id", the same text as the Id constants in the string holders, so a
		/// listener comparing against those constants matches it too.
		/// </summary>
		internal static readonly PropertyChangedEventArgs Id = new PropertyChangedEventArgs(nameof(Id));
		internal static readonly PropertyChangedEventArgs LocationDescription = new PropertyChangedEventArgs(nameof(LocationDescription));
		internal static readonly PropertyChangedEventArgs MaxCloudCoverage = new PropertyChangedEventArgs(nameof(MaxCloudCoverage));
		internal static readonly PropertyChangedEventArgs MaxHumidity = new PropertyChangedEventArgs(nameof(MaxHumidity));
		internal static readonly PropertyChangedEventArgs MaxTemperatureC = new PropertyChangedEventArgs(nameof(MaxTemperatureC));
		internal static readonly PropertyChangedEventArgs MaxTemperatureF = new PropertyChangedEventArgs(nameof(MaxTemperatureF));
		internal static readonly PropertyChangedEventArgs MaxWindSpeedKPH = new PropertyChangedEventArgs(nameof(MaxWindSpeedKPH));
		internal static readonly PropertyChangedEventArgs MaxWindSpeedMPH = new PropertyChangedEventArgs(nameof(MaxWindSpeedMPH));
		internal static readonly PropertyChangedEventArgs MinCloudCoverage = new PropertyChangedEventArgs(nameof(MinCloudCoverage));
		internal static readonly PropertyChangedEventArgs MinHumidity = new PropertyChangedEventArgs(nameof(MinHumidity));
		internal static readonly PropertyChangedEventArgs MinTemperatureC = new PropertyChangedEventArgs(nameof(MinTemperatureC));
		internal static readonly PropertyChangedEventArgs MinTemperatureF = new PropertyChangedEventArgs(nameof(MinTemperatureF));
		internal static readonly PropertyChangedEventArgs MinWindSpeedKPH = new PropertyChangedEventArgs(nameof(MinWindSpeedKPH));
		internal static readonly PropertyChangedEventArgs MinWindSpeedMPH = new PropertyChangedEventArgs(nameof(MinWindSpeedMPH));
		/// <summary>
		/// IN and MM stay in capitals as written, so the reported names are exactly
		/// "PrecipitationIN" and "PrecipitationMM".
		/// </summary>
		internal static readonly PropertyChangedEventArgs PrecipitationIN = new PropertyChangedEventArgs(nameof(PrecipitationIN));
		internal static readonly PropertyChangedEventArgs PrecipitationMM = new PropertyChangedEventArgs(nameof(PrecipitationMM));
		internal static readonly PropertyChangedEventArgs UseImperialUnits = new PropertyChangedEventArgs(nameof(UseImperialUnits));
	}

	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class PropertyNames
	{
		/// <summary>
		/// Another holder of plain strings. EnterpriseId, Id and ProjectId here repeat names from
		/// the holders above with equal text.
		/// </summary>
		internal const string ApproverGlobalUserId = nameof(ApproverGlobalUserId);
		internal const string DailyLogConfigurationTypeId = nameof(DailyLogConfigurationTypeId);
		internal const string EnterpriseId = nameof(EnterpriseId);
		internal const string Id = nameof(Id);
		internal const string ProjectId = nameof(ProjectId);
		internal const string ProjectSettingId = nameof(ProjectSettingId);
		internal const string QueuedDateTime = nameof(QueuedDateTime);
		internal const string RequiresApproval = nameof(RequiresApproval);
		/// <summary>
		/// Kept in capitals as written; the reported name is "SAS".
		/// </summary>
		internal const string SAS = nameof(SAS);
		internal const string Size = nameof(Size);
		internal const string StorageId = nameof(StorageId);
		/// <summary>
		/// Each Use entry is a separate name, and none of them covers the group. A listener must
		/// therefore test every one it cares about.
		/// </summary>
		internal const string UseActivityAccident = nameof(UseActivityAccident);
		internal const string UseActivityDelivery = nameof(UseActivityDelivery);
		internal const string UseActivitySection = nameof(UseActivitySection);
		internal const string UseActivityVisitor = nameof(UseActivityVisitor);
		internal const string UseCallLogSection = nameof(UseCallLogSection);
		internal const string UseDailyLogs = nameof(UseDailyLogs);
		internal const string UseEquipmentSection = nameof(UseEquipmentSection);
		internal const string UseNoteGeneral = nameof(UseNoteGeneral);
		internal const string UseNoteQualityObservation = nameof(UseNoteQualityObservation);
		internal const string UseNoteSafetyObservation = nameof(UseNoteSafetyObservation);
		internal const string UseNoteSection = nameof(UseNoteSection);
		internal const string UseWeatherSection = nameof(UseWeatherSection);
		internal const string UseWorkSection = nameof(UseWorkSection);
		internal const string WeatherObservationId = nameof(WeatherObservationId);
	}

	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class Props
	{
		/// <summary>
		/// Six names. Title here carries the same text as Title in Properties.
		/// </summary>
		internal const string Body = nameof(Body);
		internal const string Href = nameof(Href);
		internal const string Icon = nameof(Icon);
		internal const string LinkText = nameof(LinkText);
		internal const string Timestamp = nameof(Timestamp);
		internal const string Title = nameof(Title);
	}

	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class FormElementPropertyNames
	{
		/// <summary>
		/// The entries stay in alphabetical order like the other holders. Adding a name means
		/// adding another const initialised with nameof of itself, which keeps the text and the
		/// identifier equal.
		/// </summary>
		internal const string AdminOnly = nameof(AdminOnly);
		internal const string AllowAttachments = nameof(AllowAttachments);
		internal const string Comments = nameof(Comments);
		internal const string DefaultProperty = nameof(DefaultProperty);
		internal const string ElementInGroupPosition = nameof(ElementInGroupPosition);
		internal const string FormInstanceId = nameof(FormInstanceId);
		internal const string FormInstanceVersionId = nameof(FormInstanceVersionId);
		internal const string GroupId = nameof(GroupId);
		internal const string GroupName = nameof(GroupName);
		internal const string GroupPosition = nameof(GroupPosition);
		internal const string HasValueOptions = nameof(HasValueOptions);
		internal const string HeaderText = nameof(HeaderText);
		internal const string HtmlContent = nameof(HtmlContent);
		internal const string Id = nameof(Id);
		internal const string LongPromptHtml = nameof(LongPromptHtml);
		internal const string LongPromptText = nameof(LongPromptText);
		internal const string LookupListId = nameof(LookupListId);
		internal const string MaxLength = nameof(MaxLength);
		internal const string RequireAttachments = nameof(RequireAttachments);
		internal const string ResponseRequired = nameof(ResponseRequired);
		internal const string ResponseType = nameof(ResponseType);
		internal const string ShortPrompt = nameof(ShortPrompt);
		internal const string ShowComments = nameof(ShowComments);
		internal const string TextContent = nameof(TextContent);
		/// <summary>
		/// Only a name: the constant holds the text "ValidationRegex", not a pattern, and nothing
		/// in this class validates anything.
		/// </summary>
		internal const string ValidationRegex = nameof(ValidationRegex);
		internal const string Value = nameof(Value);
	}
}

namespace Field.Models.Drawings
{
	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class ModelProps
	{
		/// <summary>
		/// Declared in Field.Models.Drawings. Code in that namespace sees it directly, while code
		/// in Field.Models must qualify it or import the namespace. Its members still carry plain
		/// names such as "Id", with no namespace in the text.
		/// </summary>
		internal const string ActionAuthorization = nameof(ActionAuthorization);
		internal const string BusinessUnitId = nameof(BusinessUnitId);
		internal const string CreatedByContactId = nameof(CreatedByContactId);
		internal const string CreatedByGlobalUserId = nameof(CreatedByGlobalUserId);
		internal const string CreatedDateTime = nameof(CreatedDateTime);
		internal const string CurrentRevisionId = nameof(CurrentRevisionId);
		internal const string CurrentRevisionNumber = nameof(CurrentRevisionNumber);
		internal const string CurrentRevisionReference = nameof(CurrentRevisionReference);
		internal const string CurrentVersionId = nameof(CurrentVersionId);
		internal const string CurrentVersionNumber = nameof(CurrentVersionNumber);
		internal const string DrawingAreaId = nameof(DrawingAreaId);
		internal const string DrawingAreaKey = nameof(DrawingAreaKey);
		internal const string DrawingDisciplineId = nameof(DrawingDisciplineId);
		internal const string DrawingDisciplineKey = nameof(DrawingDisciplineKey);
		internal const string DrawingRevisions = nameof(DrawingRevisions);
		internal const string EnterpriseId = nameof(EnterpriseId);
		internal const string ExternalId = nameof(ExternalId);
		internal const string FileName = nameof(FileName);
		internal const string Id = nameof(Id);
		internal const string IsDeleted = nameof(IsDeleted);
		internal const string IssuedDateTime = nameof(IssuedDateTime);
		internal const string ProjectId = nameof(ProjectId);
		internal const string RelatedItemsCount = nameof(RelatedItemsCount);
		internal const string RelatedRecordDisplay = nameof(RelatedRecordDisplay);
		internal const string SheetName = nameof(SheetName);
		internal const string SheetNumber = nameof(SheetNumber);
		internal const string Status = nameof(Status);
		internal const string ThumbnailUrl = nameof(ThumbnailUrl);
		internal const string UpdatedByContactId = nameof(UpdatedByContactId);
		internal const string UpdatedByGlobalUserId = nameof(UpdatedByGlobalUserId);
		internal const string UpdatedDateTime = nameof(UpdatedDateTime);
	}

	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class PropertyNameData
	{
		/// <summary>
		/// Shares the Drawings namespace with ModelProps and repeats eight of its names with equal
		/// text: ActionAuthorization, BusinessUnitId, CreatedDateTime, EnterpriseId, Id, IsDeleted,
		/// ProjectId and UpdatedDateTime.
		/// </summary>
		internal const string ActionAuthorization = nameof(ActionAuthorization);
		internal const string AnnotationId = nameof(AnnotationId);
		internal const string BusinessUnitId = nameof(BusinessUnitId);
		internal const string CreatedByUserId = nameof(CreatedByUserId);
		internal const string CreatedDateTime = nameof(CreatedDateTime);
		internal const string DeletedByUserId = nameof(DeletedByUserId);
		internal const string DeletedDateTime = nameof(DeletedDateTime);
		internal const string DrawingVersionId = nameof(DrawingVersionId);
		internal const string EnterpriseId = nameof(EnterpriseId);
		internal const string EntityId = nameof(EntityId);
		internal const string EntityType = nameof(EntityType);
		internal const string ExternalMarkupId = nameof(ExternalMarkupId);
		internal const string Id = nameof(Id);
		internal const string IsDeleted = nameof(IsDeleted);
		internal const string Name = nameof(Name);
		internal const string ProjectId = nameof(ProjectId);
		internal const string SortOrder = nameof(SortOrder);
		internal const string UpdatedByUserId = nameof(UpdatedByUserId);
		internal const string UpdatedDateTime = nameof(UpdatedDateTime);
		/// <summary>
		/// Kept in capitals as written; the reported name is "XFDF".
		/// </summary>
		internal const string XFDF = nameof(XFDF);
	}
}

namespace Field.Models.PhotoManagement
{
	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class AlbumContentPropertyNames
	{
		/// <summary>
		/// In Field.Models.PhotoManagement. Sixteen of its 28 names also appear in
		/// AlbumPropertyNames with equal text. Entries such as PhotoId, FileSize and ThumbnailUri
		/// occur only here, and HasChildren occurs only there.
		/// </summary>
		internal const string ActionAuthorization = nameof(ActionAuthorization);
		internal const string AlbumClientId = nameof(AlbumClientId);
		internal const string AlbumId = nameof(AlbumId);
		internal const string AlbumType = nameof(AlbumType);
		internal const string BusinessUnitId = nameof(BusinessUnitId);
		internal const string CommentCount = nameof(CommentCount);
		internal const string CreatedByGlobalUserId = nameof(CreatedByGlobalUserId);
		internal const string CreatedDateTime = nameof(CreatedDateTime);
		internal const string DeletedByGlobalUserId = nameof(DeletedByGlobalUserId);
		internal const string DeletedDateTime = nameof(DeletedDateTime);
		internal const string EnterpriseId = nameof(EnterpriseId);
		internal const string FileSize = nameof(FileSize);
		internal const string Id = nameof(Id);
		internal const string IsDeleted = nameof(IsDeleted);
		internal const string IsSelected = nameof(IsSelected);
		internal const string IsTrash = nameof(IsTrash);
		internal const string ItemTypeId = nameof(ItemTypeId);
		internal const string LocalThumbnailFilePath = nameof(LocalThumbnailFilePath);
		internal const string Name = nameof(Name);
		internal const string ObjectTypeId = nameof(ObjectTypeId);
		internal const string ParentId = nameof(ParentId);
		internal const string PhotoClientId = nameof(PhotoClientId);
		internal const string PhotoId = nameof(PhotoId);
		internal const string ProjectId = nameof(ProjectId);
		internal const string ThumbnailUri = nameof(ThumbnailUri);
		/// <summary>
		/// A separate name from ThumbnailUri. String equality does no prefix matching, so a notice
		/// carrying one never matches a listener waiting for the other.
		/// </summary>
		internal const string ThumbnailUriCreationDateTime = nameof(ThumbnailUriCreationDateTime);
		internal const string UpdatedByGlobalUserId = nameof(UpdatedByGlobalUserId);
		internal const string UpdatedDateTime = nameof(UpdatedDateTime);
	}

	/// <summary>
	/// Property names that the setters pass to the change notice.
	/// </summary>
	internal static class AlbumPropertyNames
	{
		/// <summary>
		/// Seventeen names, all but HasChildren shared with AlbumContentPropertyNames.
		/// </summary>
		internal const string ActionAuthorization = nameof(ActionAuthorization);
		internal const string AlbumType = nameof(AlbumType);
		internal const string BusinessUnitId = nameof(BusinessUnitId);
		internal const string CreatedByGlobalUserId = nameof(CreatedByGlobalUserId);
		internal const string CreatedDateTime = nameof(CreatedDateTime);
		internal const string DeletedByGlobalUserId = nameof(DeletedByGlobalUserId);
		internal const string DeletedDateTime = nameof(DeletedDateTime);
		internal const string EnterpriseId = nameof(EnterpriseId);
		internal const string HasChildren = nameof(HasChildren);
		internal const string Id = nameof(Id);
		internal const string IsDeleted = nameof(IsDeleted);
		internal const string Name = nameof(Name);
		internal const string ObjectTypeId = nameof(ObjectTypeId);
		internal const string ParentId = nameof(ParentId);
		internal const string ProjectId = nameof(ProjectId);
		internal const string UpdatedByGlobalUserId = nameof(UpdatedByGlobalUserId);
		/// <summary>
		/// A change notice carries only this text, not the old or new value, so a listener that
		/// needs the value reads it from the model.
		/// </summary>
		internal const string UpdatedDateTime = nameof(UpdatedDateTime);
	}
}
