/*
 * Registers the AutoMapper maps that carry potential change order data between server DTOs and
 * local models. Inbound maps turn each lookup reference in a DTO (contract, status, cost type,
 * vendor and so on) into a display-text field and an id field, and they store the server Id in
 * ClientId. Outbound maps build create, update and delete DTOs from the local models; the update
 * maps wrap each value in GuidValue, StringValue, DecimalValue, DateValue or IntValue. Lookup DTOs
 * go either into one shared PCOLookup, stamped with a ChangeLookupTypes value, or into a dedicated
 * model for each kind.
 */
using AutoMapper;
using Field.DTOs.ChangeManagement;
using Field.DTOs.ChangeManagement.Comments;
using Field.DTOs.ChangeManagement.History;
using Field.DTOs.ChangeManagement.Lookups;
using Field.DTOs.ChangeManagement.ProjectSettings;
using Field.Models;
using Field.Models.Enums;
using System;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public partial class ChangeMgmtMapper
    {
        /// <summary>
        /// Only adds registrations to cfg; the maps can be used once the mapper configuration built
        /// from cfg exists. Any destination member not named in a ForMember is filled by
        /// AutoMapper's default match on member names.
        /// </summary>
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            // The local ClientId is sent as the item's PotentialChangeOrderItemId, and
            // ContractBillingItemId is sent as ScheduleOfValuesId; every other member is copied by
            // name.
            cfg.CreateMap<PCOItem, PcoItemCreateDto>()
                .ForMember(x => x.PotentialChangeOrderItemId, opts => opts.MapFrom(src => src.ClientId))
                .ForMember(x => x.ScheduleOfValuesId, opts => opts.MapFrom(src => src.ContractBillingItemId));

            // Plain copy by name; settings members with no same-named DTO member keep their
            // default values.
            cfg.CreateMap<PcoProjectSettingsDto, PCOProjectSettings>();

            // The delete DTOs are filled purely by name, so whatever identifies the record must
            // have the same member name on the model and the DTO.
            cfg.CreateMap<PCOAddOn, PcoAddOnDeleteDto>();
            // Same by-name rule as the add-on delete map above.
            cfg.CreateMap<PCOCost, PcoCostDeleteDto>();


            // Forms data mapping v2
            cfg.CreateMap<PcoSummaryEntryDto, PCOView>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id));

            // Together with the summary map above, this completes a chain: a summary entry's Id
            // becomes the view's ClientId, which is then sent as PotentialChangeOrderId.
            cfg.CreateMap<PCOView, PcoCreateDto>()
                .ForMember(x => x.PotentialChangeOrderId, opts => opts.MapFrom(src => src.ClientId));
            // Every listed field is wrapped, including nulls; for example, a PCO with no contract
            // sends a GuidValue built from a null ContractId rather than omitting the member.
            cfg.CreateMap<PCO, PcoUpdateDto>()
                .ForMember(x => x.ContractId, opts => opts.MapFrom(src => new GuidValue(src.ContractId)))
                .ForMember(x => x.Description, opts => opts.MapFrom(src => new StringValue(src.Description)))
                .ForMember(x => x.OriginationDate, opts => opts.MapFrom(src => new DateValue(src.OriginationDate)))
                .ForMember(x => x.Priority, opts => opts.MapFrom(src => new StringValue(src.Priority)))
                .ForMember(x => x.Rom, opts => opts.MapFrom(src => new DecimalValue(src.Rom)))
                .ForMember(x => x.StatusId, opts => opts.MapFrom(src => new GuidValue(src.StatusId)))
                .ForMember(x => x.Title, opts => opts.MapFrom(src => new StringValue(src.Title)))
                ;
            // Uses the same renames as the add-on create map (AddOnCodeId to ProjectAddOnId,
            // CostTypeId to PhaseCostTypeId), but here each value is wrapped.
            cfg.CreateMap<PCOAddOn, PcoAddOnUpdateDto>()
                .ForMember(x => x.AddOnAmount, opts => opts.MapFrom(src => new DecimalValue(src.AddOnAmount)))
                .ForMember(x => x.ProjectAddOnId, opts => opts.MapFrom(src => new GuidValue(src.AddOnCodeId)))
                .ForMember(x => x.AddOnPercent, opts => opts.MapFrom(src => new DecimalValue(src.AddOnPercent)))
                .ForMember(x => x.PhaseCostTypeId, opts => opts.MapFrom(src => new GuidValue(src.CostTypeId)))
                ;
            // Here the cost's Id comes from ClientId and the phase cost type from CostTypeId.
            // The registration of the same pair further down takes the Id from a different source
            // member.
            cfg.CreateMap<PCOCost, PcoCostUpdateDto>()
                .ForMember(x => x.SubcontractItemId, opts => opts.MapFrom(src => new GuidValue(src.SubcontractItemId)))
                .ForMember(x => x.SubcontractId, opts => opts.MapFrom(src => new GuidValue(src.SubcontractId)))
                .ForMember(x => x.SubcontractAmount, opts => opts.MapFrom(src => new DecimalValue(src.SubcontractAmount)))
                .ForMember(x => x.Quantity, opts => opts.MapFrom(src => new DecimalValue(src.Quantity)))
                .ForMember(x => x.PurchaseOrderItemId, opts => opts.MapFrom(src => new GuidValue(src.PurchaseOrderItemId)))
                .ForMember(x => x.PurchaseOrderId, opts => opts.MapFrom(src => new GuidValue(src.PurchaseOrderId)))
                .ForMember(x => x.UnitOfMeasureId, opts => opts.MapFrom(src => new GuidValue(src.UnitOfMeasureId)))
                .ForMember(x => x.PurchaseOrderAmount, opts => opts.MapFrom(src => new DecimalValue(src.PurchaseOrderAmount)))
                .ForMember(x => x.Id, opts => opts.MapFrom(src => src.ClientId))
                .ForMember(x => x.HoursPerUnit, opts => opts.MapFrom(src => new DecimalValue(src.HoursPerUnit)))
                .ForMember(x => x.Hours, opts => opts.MapFrom(src => new DecimalValue(src.Hours)))
                .ForMember(x => x.Estimate, opts => opts.MapFrom(src => new DecimalValue(src.Estimate)))
                .ForMember(x => x.CostPerUnit, opts => opts.MapFrom(src => new DecimalValue(src.CostPerUnit)))
                .ForMember(x => x.CostPerHour, opts => opts.MapFrom(src => new DecimalValue(src.CostPerHour)))
                .ForMember(x => x.PhaseCostTypeId, opts => opts.MapFrom(src => new GuidValue(src.CostTypeId)))
                .ForMember(x => x.VendorId, opts => opts.MapFrom(src => new GuidValue(src.VendorId)))
                ;

            // FixedTotal, Quantity and UnitPrice are cast to decimal? before wrapping, so
            // DecimalValue always receives a nullable decimal. ApprovedDate is sent as
            // ApprovalDate, and ContractBillingItemId is sent as ScheduleOfValuesId, as in the
            // create map.
            cfg.CreateMap<PCOItem, PcoItemUpdateDto>()
                .ForMember(x => x.ApprovalDate, opts => opts.MapFrom(src => new DateValue(src.ApprovedDate)))
                .ForMember(x => x.Description, opts => opts.MapFrom(src => new StringValue(src.Description)))
                .ForMember(x => x.FixedTotal, opts => opts.MapFrom(src => new DecimalValue((decimal?)src.FixedTotal)))
                .ForMember(x => x.Notes, opts => opts.MapFrom(src => new StringValue(src.Notes)))
                .ForMember(x => x.NotesHtml, opts => opts.MapFrom(src => new StringValue(src.NotesHtml)))
                .ForMember(x => x.Quantity, opts => opts.MapFrom(src => new DecimalValue((decimal?)src.Quantity)))
                .ForMember(x => x.ScheduleImpact, opts => opts.MapFrom(src => new IntValue(src.ScheduleImpact)))
                .ForMember(x => x.ScheduleOfValuesId, opts => opts.MapFrom(src => new GuidValue(src.ContractBillingItemId)))
                .ForMember(x => x.StatusId, opts => opts.MapFrom(src => new GuidValue(src.StatusId)))
                .ForMember(x => x.UnitOfMeasureId, opts => opts.MapFrom(src => new GuidValue(src.UnitOfMeasureId)))
                .ForMember(x => x.UnitPrice, opts => opts.MapFrom(src => new DecimalValue((decimal?)src.UnitPrice)))
                ;

            // Each reference object becomes two fields, its Display text and its Id. When a
            // reference is null, both fields become null; for example, Status null gives Status
            // null and StatusId null. The (Guid?) cast gives both branches of the conditional a
            // common type with null.
            cfg.CreateMap<PcoDto, PCO>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.Contract, opts => opts.MapFrom(src => src.Contract != null ? src.Contract.Display : null))
                .ForMember(x => x.ContractId, opts => opts.MapFrom(src => src.Contract != null ? (Guid?)src.Contract.Id : null))
                .ForMember(x => x.Status, opts => opts.MapFrom(src => src.Status != null ? src.Status.Display : null))
                .ForMember(x => x.StatusId, opts => opts.MapFrom(src => src.Status != null ? (Guid?)src.Status.Id : null))
                .ForMember(x => x.Type, opts => opts.MapFrom(src => src.Type != null ? src.Type.Display : null))
                .ForMember(x => x.TypeId, opts => opts.MapFrom(src => src.Type != null ? (Guid?)src.Type.Id : null))
                ;
            // The ContractBillingItem reference filled here is the one whose id the item create
            // and update maps send back as ScheduleOfValuesId.
            cfg.CreateMap<PcoItemDto, PCOItem>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.ContractBillingItem, opts => opts.MapFrom(src => src.ContractBillingItem != null ? src.ContractBillingItem.Display : null))
                .ForMember(x => x.ContractBillingItemId, opts => opts.MapFrom(src => src.ContractBillingItem != null ? (Guid?)src.ContractBillingItem.Id : null))
                .ForMember(x => x.Status, opts => opts.MapFrom(src => src.Status != null ? src.Status.Display : null))
                .ForMember(x => x.StatusId, opts => opts.MapFrom(src => src.Status != null ? (Guid?)src.Status.Id : null))
                .ForMember(x => x.UnitOfMeasure, opts => opts.MapFrom(src => src.UnitOfMeasure != null ? src.UnitOfMeasure.Display : null))
                .ForMember(x => x.UnitOfMeasureId, opts => opts.MapFrom(src => src.UnitOfMeasure != null ? (Guid?)src.UnitOfMeasure.Id : null))
                ;
            // Totals are copied by name with no renames.
            cfg.CreateMap<PcoTotalDto, PCOTotal>();
            // ClientId takes the DTO's Id unless that Id is Guid.Empty; then a fresh Guid is
            // generated. So every markup gets a non-empty ClientId, but mapping the same DTO twice
            // with an empty Id gives two different ClientIds. CostTypeCode takes the lookup's Code
            // as well as its Display and Id.
            cfg.CreateMap<PcoMarkupDto, PCOMarkup>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id != Guid.Empty ? src.Id : Guid.NewGuid()))
                .ForMember(x => x.CostType, opts => opts.MapFrom(src => src.CostType != null ? src.CostType.Display : null))
                .ForMember(x => x.CostTypeId, opts => opts.MapFrom(src => src.CostType != null ? (Guid?)src.CostType.Id : null))
                .ForMember(x => x.CostTypeCode, opts => opts.MapFrom(src => src.CostType != null ? src.CostType.Code : null))
                ;
            // Uses the same ClientId fallback as markups. PhaseId has no (Guid?) cast, so the
            // conditional compiles only because Phase.Id can already hold null. CostTypeType is
            // copied as it is and is not taken from the CostType reference.
            cfg.CreateMap<PcoCostDto, PCOCost>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id != Guid.Empty ? src.Id : Guid.NewGuid()))
                .ForMember(x => x.CostType, opts => opts.MapFrom(src => src.CostType != null ? src.CostType.Display : null))
                .ForMember(x => x.CostTypeId, opts => opts.MapFrom(src => src.CostType != null ? (Guid?)src.CostType.Id : null))
                .ForMember(x => x.CostTypeCode, opts => opts.MapFrom(src => src.CostType != null ? src.CostType.Code : null))
                .ForMember(x => x.CostTypeType, opts => opts.MapFrom(src => src.CostTypeType))
                .ForMember(x => x.Phase, opts => opts.MapFrom(src => src.Phase != null ? src.Phase.Display : null))
                .ForMember(x => x.PhaseId, opts => opts.MapFrom(src => src.Phase != null ? src.Phase.Id : null))
                .ForMember(x => x.PurchaseOrder, opts => opts.MapFrom(src => src.PurchaseOrder != null ? src.PurchaseOrder.Display : null))
                .ForMember(x => x.PurchaseOrderId, opts => opts.MapFrom(src => src.PurchaseOrder != null ? (Guid?)src.PurchaseOrder.Id : null))
                .ForMember(x => x.PurchaseOrderItem, opts => opts.MapFrom(src => src.PurchaseOrderItem != null ? src.PurchaseOrderItem.Display : null))
                .ForMember(x => x.PurchaseOrderItemId, opts => opts.MapFrom(src => src.PurchaseOrderItem != null ? (Guid?)src.PurchaseOrderItem.Id : null))
                .ForMember(x => x.Subcontract, opts => opts.MapFrom(src => src.Subcontract != null ? src.Subcontract.Display : null))
                .ForMember(x => x.SubcontractId, opts => opts.MapFrom(src => src.Subcontract != null ? (Guid?)src.Subcontract.Id : null))
                .ForMember(x => x.SubcontractItem, opts => opts.MapFrom(src => src.SubcontractItem != null ? src.SubcontractItem.Display : null))
                .ForMember(x => x.SubcontractItemId, opts => opts.MapFrom(src => src.SubcontractItem != null ? (Guid?)src.SubcontractItem.Id : null))
                .ForMember(x => x.UnitOfMeasure, opts => opts.MapFrom(src => src.UnitOfMeasure != null ? src.UnitOfMeasure.Display : null))
                .ForMember(x => x.UnitOfMeasureId, opts => opts.MapFrom(src => src.UnitOfMeasure != null ? (Guid?)src.UnitOfMeasure.Id : null))
                .ForMember(x => x.Vendor, opts => opts.MapFrom(src => src.Vendor != null ? src.Vendor.Display : null))
                .ForMember(x => x.VendorId, opts => opts.MapFrom(src => src.Vendor != null ? (Guid?)src.Vendor.Id : null))
                ;

            // Uses the same ClientId fallback and reference flattening as costs.
            // RoundToWholeDollar is filled explicitly from the DTO's roundToWholeDollar member.
            cfg.CreateMap<PcoAddOnDto, PCOAddOn>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id != Guid.Empty ? src.Id : Guid.NewGuid()))
                .ForMember(x => x.AddOnCode, opts => opts.MapFrom(src => src.AddOnCode != null ? src.AddOnCode.Display : null))
                .ForMember(x => x.AddOnCodeId, opts => opts.MapFrom(src => src.AddOnCode != null ? (Guid?)src.AddOnCode.Id : null))
                .ForMember(x => x.CostType, opts => opts.MapFrom(src => src.CostType != null ? src.CostType.Display : null))
                .ForMember(x => x.CostTypeId, opts => opts.MapFrom(src => src.CostType != null ? (Guid?)src.CostType.Id : null))
                .ForMember(x => x.Phase, opts => opts.MapFrom(src => src.Phase != null ? src.Phase.Display : null))
                .ForMember(x => x.PhaseId, opts => opts.MapFrom(src => src.Phase != null ? src.Phase.Id : null))
                .ForMember(x => x.RoundToWholeDollar, opts => opts.MapFrom(src => src.roundToWholeDollar))
                ;

            // User mapping for changes from database save
            cfg.CreateMap<PCOView, PCO>()
                .ForMember(x => x.Id, opts => opts.MapFrom(src => src.ClientId));

            // This is the inverse of the PCOView to PCO map just above (which sets Id from
            // ClientId), so converting a PCO to a view and back keeps the same key.
            cfg.CreateMap<PCO, PCOView>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id));

            // User mapping for new DTOs from bteam changes
            cfg.CreateMap<PCOCost, PcoCostCreateDto>()
                .ForMember(x => x.Id, opts => opts.MapFrom(src => src.ClientId))
                .ForMember(x => x.PhaseCostTypeId, opts => opts.MapFrom(src => src.CostTypeId));
            // Sends the same ids as the add-on update map, but as raw values rather than wrappers.
            // ClientId becomes the add-on's Id.
            cfg.CreateMap<PCOAddOn, PcoAddOnCreateDto>()
                .ForMember(x => x.Id, opts => opts.MapFrom(src => src.ClientId))
                .ForMember(x => x.ProjectAddOnId, opts => opts.MapFrom(src => src.AddOnCodeId))
                .ForMember(x => x.PhaseCostTypeId, opts => opts.MapFrom(src => src.CostTypeId));

            // User mapping for updates to Dtos
            cfg.CreateMap<PCO, PcoUpdateDto>()
                .ForMember(x => x.ContractId, opts => opts.MapFrom(src => new GuidValue(src.ContractId)))
                .ForMember(x => x.Description, opts => opts.MapFrom(src => new StringValue(src.Description)))
                .ForMember(x => x.OriginationDate, opts => opts.MapFrom(src => new DateValue(src.OriginationDate)))
                .ForMember(x => x.Priority, opts => opts.MapFrom(src => new StringValue(src.Priority)))
                .ForMember(x => x.Rom, opts => opts.MapFrom(src => new DecimalValue(src.Rom)))
                .ForMember(x => x.StatusId, opts => opts.MapFrom(src => new GuidValue(src.StatusId)))
                .ForMember(x => x.Title, opts => opts.MapFrom(src => new StringValue(src.Title)))
                ;

            // Every member except Id is wrapped exactly as in the earlier PcoCostUpdateDto
            // registration; Id here is copied unwrapped from the model's own Id.
            cfg.CreateMap<PCOCost, PcoCostUpdateDto>()
                .ForMember(x => x.SubcontractItemId, opts => opts.MapFrom(src => new GuidValue(src.SubcontractItemId)))
                .ForMember(x => x.SubcontractId, opts => opts.MapFrom(src => new GuidValue(src.SubcontractId)))
                .ForMember(x => x.SubcontractAmount, opts => opts.MapFrom(src => new DecimalValue(src.SubcontractAmount)))
                .ForMember(x => x.Quantity, opts => opts.MapFrom(src => new DecimalValue(src.Quantity)))
                .ForMember(x => x.PurchaseOrderItemId, opts => opts.MapFrom(src => new GuidValue(src.PurchaseOrderItemId)))
                .ForMember(x => x.PurchaseOrderId, opts => opts.MapFrom(src => new GuidValue(src.PurchaseOrderId)))
                .ForMember(x => x.UnitOfMeasureId, opts => opts.MapFrom(src => new GuidValue(src.UnitOfMeasureId)))
                .ForMember(x => x.PurchaseOrderAmount, opts => opts.MapFrom(src => new DecimalValue(src.PurchaseOrderAmount)))
                .ForMember(x => x.Id, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.HoursPerUnit, opts => opts.MapFrom(src => new DecimalValue(src.HoursPerUnit)))
                .ForMember(x => x.Hours, opts => opts.MapFrom(src => new DecimalValue(src.Hours)))
                .ForMember(x => x.Estimate, opts => opts.MapFrom(src => new DecimalValue(src.Estimate)))
                .ForMember(x => x.CostPerUnit, opts => opts.MapFrom(src => new DecimalValue(src.CostPerUnit)))
                .ForMember(x => x.CostPerHour, opts => opts.MapFrom(src => new DecimalValue(src.CostPerHour)))
                .ForMember(x => x.PhaseCostTypeId, opts => opts.MapFrom(src => new GuidValue(src.CostTypeId)))
                .ForMember(x => x.VendorId, opts => opts.MapFrom(src => new GuidValue(src.VendorId)))
                ;

            // Only MarkupPercent is wrapped. Id is copied as it is, and any other update member is
            // filled by name.
            cfg.CreateMap<PCOMarkup, PcoMarkupUpdateDto>()
                .ForMember(x => x.Id, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.MarkupPercent, opts => opts.MapFrom(src => new DecimalValue(src.MarkupPercent)))
                ;

            // Lookup user mapping
            cfg.CreateMap<PcoLookupAddOnDto, PCOLookup>()
                .AfterMap((source, destination) =>
                {
                    // AfterMap runs after member mapping, so this tag overrides any Type value
                    // copied by name. This lets all lookup kinds share one PCOLookup shape, told
                    // apart by Type.
                    destination.Type = ChangeLookupTypes.AddOn;
                });
            // Contract lookups are tagged the same way as add-ons.
            cfg.CreateMap<PcoLookupContractDto, PCOLookup>()
                .AfterMap((source, destination) =>
                {
                    // Callers that read contract lookups from the shared set rely on this tag.
                    destination.Type = ChangeLookupTypes.Contract;
                });
            // Schedule of values lookups follow the same tagging pattern.
            cfg.CreateMap<PcoLookupScheduleOfValueDto, PCOLookup>()
                .AfterMap((source, destination) =>
                {
                    // Because of this tag, a schedule of values entry is never confused with the
                    // contract entries above.
                    destination.Type = ChangeLookupTypes.ScheduleOfValue;
                });
            // Status lookups follow the same pattern.
            cfg.CreateMap<PcoLookupStatusDto, PCOLookup>()
                .AfterMap((source, destination) =>
                {
                    // A status mapped here is separate from the Status display text that PcoDto
                    // and PcoItemDto flatten onto the models.
                    destination.Type = ChangeLookupTypes.Status;
                });
            // Type lookups follow the same pattern.
            cfg.CreateMap<PcoLookupTypeDto, PCOLookup>()
                .AfterMap((source, destination) =>
                {
                    // This Type tag is set on the lookup itself, distinct from a PCO's TypeId.
                    destination.Type = ChangeLookupTypes.Type;
                });
            // Unit of measure lookups follow the same pattern.
            cfg.CreateMap<PcoLookupUnitOfMeasureDto, PCOLookup>()
                .AfterMap((source, destination) =>
                {
                    // The unit of measure tag is applied only to this shared lookup map.
                    destination.Type = ChangeLookupTypes.UnitOfMeasure;
                });
            // Vendor lookups follow the same pattern.
            cfg.CreateMap<PcoLookupVendorDto, PCOLookup>()
                .AfterMap((source, destination) =>
                {
                    // This is the last of the shared-lookup tags; the kinds below get their own
                    // models instead.
                    destination.Type = ChangeLookupTypes.Vendor;
                });

            // Phases get a dedicated model with no Type tag, copied by name.
            cfg.CreateMap<PcoLookupPhaseDto, PCOLookupPhase>();
            // Cost types are copied by name into their own model.
            cfg.CreateMap<PcoLookupCostTypeDto, PCOLookupCostType>();
            // PcoLookupAddOnDto also maps to the shared PCOLookup above; the destination type the
            // caller asks for decides which map is used.
            cfg.CreateMap<PcoLookupAddOnDto, PCOLookupAddOn>();
            // Purchase orders are copied by name into their own model.
            cfg.CreateMap<PcoLookupPurchaseOrderDto, PCOLookupPurchaseOrder>();
            // Purchase order items are copied by name into their own model.
            cfg.CreateMap<PcoLookupPurchaseOrderItemDto, PCOLookupPurchaseOrderItem>();
            // Subcontracts are copied by name into their own model.
            cfg.CreateMap<PcoLookupSubcontractDto, PCOLookupSubcontract>();
            // Subcontract items are copied by name into their own model.
            cfg.CreateMap<PcoLookupSubcontractItemDto, PCOLookupSubcontractItem>();

            // Comments
            cfg.CreateMap<PcoCommentDto, PCOComment>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.PCOId, opts => opts.MapFrom(src => src.ChangeOrderId))
                ;
            // This is the outbound side of the comment map above: ClientId, which was filled from
            // the server Id, is sent back as Id.
            cfg.CreateMap<PCOComment, PcoCommentCreateDto>()
                .ForMember(x => x.Id, opts => opts.MapFrom(src => src.ClientId))
                ;
            // Has no renames, so only same-named members reach the update DTO; unlike the create
            // map, ClientId is not copied into Id.
            cfg.CreateMap<PCOComment, PcoCommentUpdateDto>()
                ;

            // History
            cfg.CreateMap<PcoHistoryEntryDto, PCOHistory>()
                .ForMember(x => x.PCOId, opts => opts.MapFrom(src => src.ChangeOrderId))
                ;
        }
    }
}
