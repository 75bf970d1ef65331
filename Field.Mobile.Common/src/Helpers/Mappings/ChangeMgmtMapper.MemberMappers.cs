/*
 * Supplies AutoMapper member options for change-management records, moving values between the
 * app's PCO models and the create, update, summary, comment, history and markup DTOs. Most methods
 * take an IMemberConfigurationExpression and only call MapFrom with one source lambda, so each is
 * passed as the option action for a single destination member in a map definition. The three type
 * arguments fix the source type, the destination type and that member's type. Model-to-DTO methods
 * put ClientId into create DTOs and Id into update DTOs, and update fields are wrapped in small
 * value objects. The lookup methods copy fields by hand from each lookup DTO into a shared
 * PCOLookup shape.
 */
using System;
using AutoMapper;
using Field.DTOs.ChangeManagement;
using Field.DTOs.ChangeManagement.Comments;
using Field.DTOs.ChangeManagement.History;
using Field.DTOs.ChangeManagement.Lookups;
using Field.Models;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public partial class ChangeMgmtMapper
    {
        /// <summary>
        /// The constructor sets nothing up, because the methods in this part read only their
        /// arguments. An instance is still needed because the mapping methods are instance methods.
        /// </summary>
        public ChangeMgmtMapper()
        {
        }

        #region Item Mapper

        /// <summary>
        /// For a create DTO, the identity the client generated is sent rather than Id. Through the
        /// Guid? member type, a ClientId that is not set reaches the DTO as null instead of
        /// failing.
        /// </summary>
        public void PcoItemToPcoItemCreateDtoMapper(IMemberConfigurationExpression<PCOItem, PcoItemCreateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// The destination member type is Guid?, so a missing contract billing item stays null on
        /// the create DTO rather than becoming an empty Guid.
        /// </summary>
        public void PcoItemToPcoItemContractBillingItemIdMapper(IMemberConfigurationExpression<PCOItem, PcoItemCreateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.ContractBillingItemId);
        }

        /// <summary>
        /// The update DTO's member is a non-nullable Guid, so this reads Id.Value from the model
        /// rather than Id itself. This option only makes sense for a PCOItem whose Id has already
        /// been assigned.
        /// </summary>
        public void PcoItemToPcoItemUpdateDtoIdMapper(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, Guid> opts)
        {
            opts.MapFrom(src => src.Id.Value);
        }

        /// <summary>
        /// The parent PCO's id is copied unchanged. Together with the Id mapper above, it gives the
        /// update DTO both the item's own key and the key of the PCO it belongs to.
        /// </summary>
        public void PcoItemToPcoItemUpdateDtoPcoIdMapper(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, Guid> opts)
        {
            opts.MapFrom(src => src.PcoId);
        }

        public void PcoItemToPcoItemUpdateDtoContractBillingItemIdMapper(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.ContractBillingItemId);
        }

        /// <summary>
        /// Takes its value from a source member named differently from the destination: the model
        /// keeps ChangeOrderNumberId, and that value fills the update DTO's change-order member.
        /// </summary>
        public void PcoItemToPcoItemUpdateDtoChangeOrderIdMapper(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.ChangeOrderNumberId);
        }

        #endregion

        #region PCO Summary Entry

        /// <summary>
        /// The summary DTO's Id becomes the PCOView member this option is attached to, so a view
        /// built from a summary carries the same key the summary listed.
        /// </summary>
        public void PcoSummaryEntryDtoToPcoIdMapper(IMemberConfigurationExpression<PcoSummaryEntryDto, PCOView, Guid> opts)
        {
            opts.MapFrom(src => src.Id);
        }

        #endregion

        #region PCO

        /// <summary>
        /// Takes ClientId from the view, not from a PCO, so a create DTO can be built straight from
        /// what the list or detail view holds.
        /// </summary>
        public void PcoViewToPcoCreateDtoMapper(IMemberConfigurationExpression<PCOView, PcoCreateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// The update DTO's members are wrapper objects rather than bare values, so each of the PCO
        /// update mappers below builds a fresh wrapper around one model property.
        /// </summary>
        public void PCoToPcoUpdateDtoContractIdMapper(IMemberConfigurationExpression<PCO, PcoUpdateDto, GuidValue> opts)
        {
            // A new GuidValue is created on every mapping. Even when ContractId is null the
            // destination gets a non-null wrapper whose Value is null.
            opts.MapFrom(src => new GuidValue { Value = src.ContractId });
        }

        public void PCoToPcoUpdateDtoDescMapper(IMemberConfigurationExpression<PCO, PcoUpdateDto, StringValue> opts)
        {
            opts.MapFrom(src => new StringValue { Value = src.Description });
        }

        /// <summary>
        /// Only OriginationDate is read. Any DateValue member configured with this option receives
        /// that same date, whatever the member is called.
        /// </summary>
        public void PCoToPcoUpdateDtoDatesMapper(IMemberConfigurationExpression<PCO, PcoUpdateDto, DateValue> opts)
        {
            opts.MapFrom(src => new DateValue { Value = src.OriginationDate });
        }

        public void PCoToPcoUpdateDtoPriorityMapper(IMemberConfigurationExpression<PCO, PcoUpdateDto, StringValue> opts)
        {
            opts.MapFrom(src => new StringValue { Value = src.Priority });
        }

        /// <summary>
        /// Rom is passed through as-is inside a DecimalValue. For example, a Rom of 1500.25 arrives
        /// as a wrapper whose Value is 1500.25.
        /// </summary>
        public void PCoToPcoUpdateDtoRomMapper(IMemberConfigurationExpression<PCO, PcoUpdateDto, DecimalValue> opts)
        {
            opts.MapFrom(src => new DecimalValue { Value = src.Rom });
        }

        public void PCoToPcoUpdateDtoStatusIdMapper(IMemberConfigurationExpression<PCO, PcoUpdateDto, GuidValue> opts)
        {
            opts.MapFrom(src => new GuidValue { Value = src.StatusId });
        }

        public void PCoToPcoUpdateDtoTitleMapper(IMemberConfigurationExpression<PCO, PcoUpdateDto, StringValue> opts)
        {
            opts.MapFrom(src => new StringValue { Value = src.Title });
        }

        #endregion

        #region PCO Costs

        /// <summary>
        /// As with items, a new cost is identified on the create DTO by its ClientId.
        /// </summary>
        public void PcoCostToPcoCostCreateDtoMapper(IMemberConfigurationExpression<PCOCost, PcoCostCreateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// Reads Id.Value into a non-nullable Guid, so it applies to costs whose Id is already set,
        /// matching the item and add-on update mappers.
        /// </summary>
        public void PcoCostToPcoCostUpdateDtoIdMapper(IMemberConfigurationExpression<PCOCost, PcoCostUpdateDto, Guid> opts)
        {
            opts.MapFrom(src => src.Id.Value);
        }

        #endregion

        #region PCO Add Ons

        /// <summary>
        /// An add-on being created carries its own ClientId, the same convention as items, costs
        /// and comments.
        /// </summary>
        public void PcoAddOnToPcoAddOnCreateDtoMapper(IMemberConfigurationExpression<PCOAddOn, PcoAddOnCreateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// Fills a Guid? member of the add-on create DTO from the stored PcoCostClientId field,
        /// which links the add-on to its cost by the cost's client-side id.
        /// </summary>
        public void PcoAddOnToPcoAddOnCreateDtoPcoCostMapper(IMemberConfigurationExpression<PCOAddOn, PcoAddOnCreateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.PcoCostClientId);
        }

        /// <summary>
        /// Unlike the previous mapper, this reaches through the related PcoCosts object and takes
        /// that object's ClientId. Both routes yield the cost's client-side id, one from a stored
        /// field and one from the navigation property.
        /// </summary>
        public void PcoAddOnToPcoAddOnCreateDtoPcoItemsMapper(IMemberConfigurationExpression<PCOAddOn, PcoAddOnCreateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.PcoCosts.ClientId);
        }

        /// <summary>
        /// The add-on update uses the model's Id, with Value taken to fit the non-nullable Guid
        /// member.
        /// </summary>
        public void PcoAddOnToPcoAddOnUpdateDtoIdMapper(IMemberConfigurationExpression<PCOAddOn, PcoAddOnUpdateDto, Guid> opts)
        {
            opts.MapFrom(src => src.Id.Value);
        }

        /// <summary>
        /// The update DTO points at the owning cost by PcoCostId, the stored id, whereas the create
        /// DTO uses the cost's ClientId.
        /// </summary>
        public void PcoAddOnToPcoAddOnUpdateDtoPcoCostIdMapper(IMemberConfigurationExpression<PCOAddOn, PcoAddOnUpdateDto, Guid> opts)
        {
            opts.MapFrom(src => src.PcoCostId);
        }

        /// <summary>
        /// AddOnAmount is wrapped in a new DecimalValue on each mapping, like the PCO update
        /// fields.
        /// </summary>
        public void PcoAddOnToPcoAddOnUpdateDtoAmountMapper(IMemberConfigurationExpression<PCOAddOn, PcoAddOnUpdateDto, DecimalValue> opts)
        {
            opts.MapFrom(src => new DecimalValue { Value = src.AddOnAmount });
        }

        public void PcoAddOnToPcoAddOnUpdateDtoAddOnCodeIdMapper(IMemberConfigurationExpression<PCOAddOn, PcoAddOnUpdateDto, GuidValue> opts)
        {
            opts.MapFrom(src => new GuidValue { Value = src.AddOnCodeId });
        }

        #endregion

        #region PCO Lookup Mapper

        /// <summary>
        /// Maps in both directions between PCOView and PCO together with the next method. Each
        /// copies Id unchanged, so a record keeps the same key when it moves between the view and
        /// the full model.
        /// </summary>
        public void PCoToPCoMapper(IMemberConfigurationExpression<PCOView, PCO, Guid> opts)
        {
            opts.MapFrom(src => src.Id);
        }

        public void PCoStagedToPCoMapper(IMemberConfigurationExpression<PCO, PCOView, Guid> opts)
        {
            opts.MapFrom(src => src.Id);
        }

        /// <summary>
        /// Unlike the member options above, this writes straight into an existing PCOLookup. Only
        /// the five shared fields are set, so any other field on dst keeps whatever value it had
        /// before.
        /// </summary>
        public void PcoLookupAddonToPcoLookupMapper(PcoLookupAddOnDto src, PCOLookup dst)
        {
            // Id.Value on the DTO becomes the lookup's Id. The other lookup mappers below read it
            // the same way, so every lookup DTO is expected to arrive with its Id set.
            dst.Id = src.Id.Value;
            dst.Value = src.Value;
            dst.Description = src.Description;
            // Category is stored as its numeric value through an explicit cast to short. For
            // example, a category whose value is 4 is saved as CategoryId 4.
            dst.CategoryId = (short)src.Category;
            dst.FieldName = src.FieldName;
        }

        /// <summary>
        /// Same five shared fields as the add-on lookup, plus AreaId, the only extra value a
        /// contract lookup carries.
        /// </summary>
        public void PcoLookupContractToPcoLookupMapper(PcoLookupContractDto src, PCOLookup dst)
        {
            dst.Id = src.Id.Value;
            dst.Value = src.Value;
            dst.Description = src.Description;
            dst.CategoryId = (short)src.Category;
            dst.FieldName = src.FieldName;
            dst.AreaId = src.AreaId;
        }

        /// <summary>
        /// Schedule-of-value lookups also record ContractId, so stored entries keep the contract
        /// they belong to.
        /// </summary>
        public void PcoLookupScheduleOfValueToPcoLookupMapper(PcoLookupScheduleOfValueDto src, PCOLookup dst)
        {
            dst.Id = src.Id.Value;
            dst.Value = src.Value;
            dst.Description = src.Description;
            dst.CategoryId = (short)src.Category;
            dst.FieldName = src.FieldName;
            dst.ContractId = src.ContractId;
        }

        /// <summary>
        /// Status lookups carry only the five shared fields, like the type and unit-of-measure
        /// lookups that follow.
        /// </summary>
        public void PcoLookupStatusToPcoLookupMapper(PcoLookupStatusDto src, PCOLookup dst)
        {
            dst.Id = src.Id.Value;
            dst.Value = src.Value;
            dst.Description = src.Description;
            dst.CategoryId = (short)src.Category;
            dst.FieldName = src.FieldName;
        }

        public void PcoLookupTypeToPcoLookupMapper(PcoLookupTypeDto src, PCOLookup dst)
        {
            dst.Id = src.Id.Value;
            dst.Value = src.Value;
            dst.Description = src.Description;
            dst.CategoryId = (short)src.Category;
            dst.FieldName = src.FieldName;
        }

        public void PcoLookupUnitOfMeasureToPcoLookupMapper(PcoLookupUnitOfMeasureDto src, PCOLookup dst)
        {
            dst.Id = src.Id.Value;
            dst.Value = src.Value;
            dst.Description = src.Description;
            dst.CategoryId = (short)src.Category;
            dst.FieldName = src.FieldName;
        }

        /// <summary>
        /// Vendor lookups add VendorType on top of the shared fields. It is the last of the
        /// per-type extras, alongside AreaId and ContractId.
        /// </summary>
        public void PcoLookupVendorToPcoLookupMapper(PcoLookupVendorDto src, PCOLookup dst)
        {
            dst.Id = src.Id.Value;
            dst.Value = src.Value;
            dst.Description = src.Description;
            dst.CategoryId = (short)src.Category;
            dst.FieldName = src.FieldName;
            dst.VendorType = src.VendorType;
        }
        #endregion

        #region PCO Comment

        /// <summary>
        /// The comment's key comes from the nested CommentEntry object, not from the outer DTO.
        /// </summary>
        public void PcoCommentDtoCommentEntryToPcoIdMapper(IMemberConfigurationExpression<PcoCommentDto, PCOComment, Guid> opts)
        {
            opts.MapFrom(src => src.CommentEntry.Id);
        }

        /// <summary>
        /// Reads the same CommentEntry.Id as the mapper above. The destination member it is
        /// configured for decides where that value lands.
        /// </summary>
        public void PcoCommentDtoItemToPcoIdMapper(IMemberConfigurationExpression<PcoCommentDto, PCOComment, Guid> opts)
        {
            opts.MapFrom(src => src.CommentEntry.Id);
        }

        /// <summary>
        /// A new comment is identified to the create DTO by ClientId, the same as the other create
        /// mappers.
        /// </summary>
        public void PcoCommentToPcoCreateDtoClientIdMapper(IMemberConfigurationExpression<PCOComment, PcoCommentCreateDto, Guid?> opts)
        {
            opts.MapFrom(src => src.ClientId);
        }

        #endregion

        #region PCO History

        /// <summary>
        /// A history row gets PcoId from the entry DTO, which ties each PCOHistory record to its
        /// PCO.
        /// </summary>
        public void PcoHistoryEntryDtoToPcoIdMapper(IMemberConfigurationExpression<PcoHistoryEntryDto, PCOHistory, Guid> opts)
        {
            opts.MapFrom(src => src.PcoId);
        }

        #endregion

        #region PCO Markup

        /// <summary>
        /// Markups are tied to their PCO through the DTO's PcoId.
        /// </summary>
        public void PcoMarkupDtoToPcoIdMapper(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, Guid> opts)
        {
            opts.MapFrom(src => src.PcoId);
        }

        /// <summary>
        /// The markup update takes Id directly with no .Value, since this member option is typed as
        /// Guid on the model side as well.
        /// </summary>
        public void PcoMarkupToPcoMarkupUpdateDtoMapper(IMemberConfigurationExpression<PCOMarkup, PcoMarkupUpdateDto, Guid> opts)
        {
            opts.MapFrom(src => src.Id);
        }

        #endregion

        #region DTO to Server Model Map Definitions
        /// <summary>
        /// Maps a PcoDto => PCO
        /// </summary>
        public void PcoToServerIdMapper(IMemberConfigurationExpression<PcoDto, PCO, Guid> opts)
        {
            // The PCO's Guid member is filled from the DTO's ClientId. The record is therefore
            // keyed by the client-generated id rather than by any server id field on the DTO.
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// Maps a PcoDto => PCO
        /// </summary>
        public void PcoToServerPcoNumberMapper(IMemberConfigurationExpression<PcoDto, PCO, string> opts)
        {
            opts.MapFrom(src => src.Number);
        }

        /// <summary>
        /// Maps a PcoDto => PCO
        /// </summary>
        public void PcoToServerPCOTypeIdMapper(IMemberConfigurationExpression<PcoDto, PCO, Guid?> opts)
        {
            // The DTO's Type value fills the PCO's Guid? type-id member. The same rename pattern
            // applies to Priority and Status below.
            opts.MapFrom(src => src.Type);
        }

        /// <summary>
        /// Maps a PcoDto => PCO
        /// </summary>
        public void PcoToServerDescMapper(IMemberConfigurationExpression<PcoDto, PCO, string> opts)
        {
            opts.MapFrom(src => src.Description);
        }

        /// <summary>
        /// Maps a PcoDto => PCO
        /// </summary>
        public void PcoToServerPriorityIdMapper(IMemberConfigurationExpression<PcoDto, PCO, Guid?> opts)
        {
            opts.MapFrom(src => src.Priority);
        }

        /// <summary>
        /// Maps a PcoDto => PCO
        /// </summary>
        public void PcoToServerTitleMapper(IMemberConfigurationExpression<PcoDto, PCO, string> opts)
        {
            opts.MapFrom(src => src.Title);
        }

        /// <summary>
        /// Maps a PcoDto => PCO
        /// </summary>
        public void PcoToServerStatusIdMapper(IMemberConfigurationExpression<PcoDto, PCO, Guid?> opts)
        {
            opts.MapFrom(src => src.Status);
        }
        #endregion

        #region PCO Items
        /// <summary>
        /// Maps a PcoItemDto to PcoItem
        /// </summary>
        public void PcoItemToServerIdMapper(IMemberConfigurationExpression<PcoItemDto, PCOItem, Guid> opts)
        {
            // Item records are keyed by the DTO's ClientId, as with PCOs, markups, costs and
            // add-ons in this section.
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// Maps a PcoItemDto to PcoItem
        /// </summary>
        public void PcoItemToServerPcoNumberMapper(IMemberConfigurationExpression<PcoItemDto, PCOItem, string> opts)
        {
            opts.MapFrom(src => src.PcoNumber);
        }

        /// <summary>
        /// Maps a PcoItemDto to PcoItem
        /// </summary>
        public void PcoItemToServerContractBillingItemMapper(IMemberConfigurationExpression<PcoItemDto, PCOItem, Guid?> opts)
        {
            // ContractBillingItem on the DTO holds the id that fills the item's Guid? billing-item
            // member.
            opts.MapFrom(src => src.ContractBillingItem);
        }

        /// <summary>
        /// Maps a PcoItemDto to PcoItem
        /// </summary>
        public void PcoItemToServerDescMapper(IMemberConfigurationExpression<PcoItemDto, PCOItem, string> opts)
        {
            opts.MapFrom(src => src.Desc);
        }

        /// <summary>
        /// Maps a PcoItemDto to PcoItem
        /// </summary>
        public void PcoItemToServerChangeOrderNumberIdMapper(IMemberConfigurationExpression<PcoItemDto, PCOItem, Guid?> opts)
        {
            opts.MapFrom(src => src.ChangeOrderNumber);
        }

        /// <summary>
        /// Maps a PcoItemDto to PcoItem
        /// </summary>
        public void PcoItemToServerExcludedMapper(IMemberConfigurationExpression<PcoItemDto, PCOItem, string> opts)
        {
            opts.MapFrom(src => src.Excluded);
        }

        /// <summary>
        /// Maps a PcoItemDto to PcoItem
        /// </summary>
        public void PcoItemToServerNotesMapper(IMemberConfigurationExpression<PcoItemDto, PCOItem, Guid?> opts)
        {
            opts.MapFrom(src => src.Notes);
        }
        #endregion

        #region PCO Markups 
        /// <summary>
        /// Maps a PcoMarkupDto to PCOMarkup
        /// </summary>
        public void PcoMarkupToServerIdMapper(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, Guid> opts)
        {
            // Markup records likewise take their key from the DTO's ClientId.
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// Maps a PcoMarkupDto to PCOMarkup
        /// </summary>
        public void PcoMarkupToServerPcoNumberMapper(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, string> opts)
        {
            opts.MapFrom(src => src.PcoNumber);
        }

        /// <summary>
        /// Maps a PcoMarkupDto to PCOMarkup
        /// </summary>
        public void PcoMarkupToServerVendorIdMapper(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, Guid?> opts)
        {
            // The DTO's Vendor value becomes the markup's Guid? vendor member. The next mapper
            // carries the display name separately.
            opts.MapFrom(src => src.Vendor);
        }

        /// <summary>
        /// Maps a PcoMarkupDto to PCOMarkup
        /// </summary>
        public void PcoMarkupToServerVendorNameMapper(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, string> opts)
        {
            opts.MapFrom(src => src.VendorName);
        }
        #endregion

        #region PCO Costs
        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerIdMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid> opts)
        {
            // Cost records take their key from ClientId. The cost mappers that follow pair id
            // members (CostCode, Sov, Vendor, Type, Unit) with their separate description strings.
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerPcoNumberMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.PcoNumber);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerPcoItemIdMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid?> opts)
        {
            // The DTO's PcoItem value links the cost to its item through a Guid? member.
            opts.MapFrom(src => src.PcoItem);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerCsiCategoryMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.CsiCategory);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerCostCodeMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid?> opts)
        {
            opts.MapFrom(src => src.CostCode);
        }

        /// <summary>
        /// The cost-code description is copied as its own string, so the name does not have to be
        /// looked up from CostCode.
        /// </summary>
        public void PcoCostToServerCostCodeDescMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.CostCodeDesc);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerSovIdMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid?> opts)
        {
            opts.MapFrom(src => src.Sov);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerSovDescMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.SovDesc);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerVendorIdMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid?> opts)
        {
            opts.MapFrom(src => src.Vendor);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerVendorNameMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.VendorName);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerTypeIdMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid?> opts)
        {
            opts.MapFrom(src => src.Type);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerTypeDescMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.TypeDesc);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerUnitMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid?> opts)
        {
            opts.MapFrom(src => src.Unit);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>

        public void PcoCostToServerUnitDescMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.UnitDesc);
        }

        /// <summary>
        /// Quantities and costs move as strings, and the original and edited values go to separate
        /// members, so both versions are kept on the model.
        /// </summary>
        public void PcoCostToServerOriginalQuantityMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.OrigQuantity);
        }

        public void PcoCostToServerEditedQuantityMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.EditedQuantity);
        }

        /// <summary>
        /// Original and edited cost amounts are separate string members, like the quantity pair
        /// above.
        /// </summary>
        public void PcoCostToServerOriginalCostMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.OrigCost);
        }

        public void PcoCostToServerEditedCostMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
        {
            opts.MapFrom(src => src.EditedCost);
        }

        /// <summary>
        /// Maps a PcoCostDto to PcoCost
        /// </summary>
        public void PcoCostToServerNotesMapper(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid?> opts)
        {
            opts.MapFrom(src => src.Notes);
        }
        #endregion

        #region PCO Add Ons
        /// <summary>
        /// Maps a PcoAddOnDto to PCOAddOn
        /// </summary>
        public void PcoAddOnToServerIdMapper(IMemberConfigurationExpression<PcoAddOnDto, PCOAddOn, Guid> opts)
        {
            // Add-on records are keyed by the DTO's ClientId, the same as every other ToServer id
            // mapper.
            opts.MapFrom(src => src.ClientId);
        }

        /// <summary>
        /// Maps a PcoAddOnDto to PCOAddOn
        /// </summary>
        public void PcoAddOnToServerPcoNumberMapper(IMemberConfigurationExpression<PcoAddOnDto, PCOAddOn, string> opts)
        {
            opts.MapFrom(src => src.PcoNumber);
        }

        /// <summary>
        /// Maps a PcoAddOnDto to PCOAddOn
        /// </summary>
        public void PcoAddOnToServerPcoCostIdMapper(IMemberConfigurationExpression<PcoAddOnDto, PCOAddOn, Guid?> opts)
        {
            // The DTO's PcoCost value fills the add-on's Guid? cost-id member, linking the add-on
            // to its cost.
            opts.MapFrom(src => src.PcoCost);
        }

        /// <summary>
        /// Maps a PcoAddOnDto to PCOAddOn
        /// </summary>
        public void PcoAddOnToServerDescMapper(IMemberConfigurationExpression<PcoAddOnDto, PCOAddOn, string> opts)
        {
            opts.MapFrom(src => src.Desc);
        }

        /// <summary>
        /// Maps a PcoAddOnDto to PCOAddOn
        /// </summary>
        public void PcoAddOnToServerAddOnCodeIdMapper(IMemberConfigurationExpression<PcoAddOnDto, PCOAddOn, Guid?> opts)
        {
            opts.MapFrom(src => src.AddOnCode);
        }

        /// <summary>
        /// Maps a PcoAddOnDto to PCOAddOn
        /// </summary>
        public void PcoAddOnToServerCsiCategoryMapper(IMemberConfigurationExpression<PcoAddOnDto, PCOAddOn, string> opts)
        {
            opts.MapFrom(src => src.CsiCategory);
        }

        /// <summary>
        /// Maps a PcoAddOnDto to PCOAddOn
        /// </summary>
		public void PcoAddOnToServerOriginalQuantityMapper(IMemberConfigurationExpression<PcoAddOnDto, PCOAddOn, string> opts)
        {
            // The original quantity of an add-on is carried as a string, matching the quantity
            // members on costs.
            opts.MapFrom(src => src.OrigQuantity);
        }
        #endregion

    }
}
