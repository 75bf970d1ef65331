/*
 * AutoMapper member options for change-management types, each a static callback that sets how one
 * destination member is filled. They take IMemberConfigurationExpression, the type ForMember
 * passes to its option callback. For the PCOItem to PcoItemUpdateDto map, each plain model field
 * is wrapped in a value-holder object (StringValue, DecimalValue, IntValue, GuidValue, DateValue).
 * For maps from incoming DTOs to models, nested reference objects such as Contract, Status, Type,
 * CostType and Phase are flattened into separate Id, Display or Code members, giving null when the
 * nested object is null. Markup and cost ids are newly generated when the incoming Id is
 * Guid.Empty.
 */
using AutoMapper;
using Field.DTOs.ChangeManagement;
using Field.Models;
using System;

namespace Field.Mobile.Common.Helpers.Mappings
{
   public partial class ChangeMgmtMapper
    {
        /// <summary>
        /// Holds an AutoMapper configuration; the constructor below does not set it, so it is null
        /// until other code assigns it.
        /// </summary>
        MapperConfiguration Config;

        /// <summary>
        /// Creates the mapper without building any configuration.
        /// </summary>
        public ChangeMgmtMapper(){}

        // PCOItem -> PcoItemUpdateDto
        private static void MapPcoItemUpdateApprovedDate(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, DateValue> opts)
            => opts.MapFrom(src => new DateValue { Value = src.ApprovedDate });

        /// <summary>
        /// The wrapper is always created, even when Description is null, so the DTO carries a
        /// StringValue whose Value is null rather than a null StringValue.
        /// </summary>
        private static void MapPcoItemUpdateDescription(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, StringValue> opts)
            => opts.MapFrom(src => new StringValue { Value = src.Description });

        /// <summary>
        /// The cast to decimal? gives the wrapper's nullable Value the source's amount, for example
        /// a FixedTotal of 12.5 becomes Value 12.5.
        /// </summary>
        private static void MapPcoItemUpdateFixedTotal(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, DecimalValue> opts)
            => opts.MapFrom(src => new DecimalValue { Value = (decimal?)src.FixedTotal });

        private static void MapPcoItemUpdateNotes(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, StringValue> opts)
            => opts.MapFrom(src => new StringValue { Value = src.Notes });

        private static void MapPcoItemUpdateNotesHtml(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, StringValue> opts)
            => opts.MapFrom(src => new StringValue { Value = src.NotesHtml });

        /// <summary>
        /// The cast to decimal? gives the wrapper's nullable Value the source's amount, for example
        /// a Quantity of 3 becomes Value 3.
        /// </summary>
        private static void MapPcoItemUpdateQuantity(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, DecimalValue> opts)
            => opts.MapFrom(src => new DecimalValue { Value = (decimal?)src.Quantity });

        private static void MapPcoItemUpdateScheduleImpact(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, IntValue> opts)
            => opts.MapFrom(src => new IntValue { Value = src.ScheduleImpact });

        /// <summary>
        /// The wrapper holds the flat id field that the PcoItemDto map below fills from the nested
        /// ContractBillingItem.
        /// </summary>
        private static void MapPcoItemUpdateContractBillingItemId(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, GuidValue> opts)
            => opts.MapFrom(src => new GuidValue { Value = src.ContractBillingItemId });

        private static void MapPcoItemUpdateStatusId(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, GuidValue> opts)
            => opts.MapFrom(src => new GuidValue { Value = src.StatusId });

        private static void MapPcoItemUpdateUnitOfMeasureId(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, GuidValue> opts)
            => opts.MapFrom(src => new GuidValue { Value = src.UnitOfMeasureId });

        /// <summary>
        /// The cast to decimal? gives the wrapper's nullable Value the source's amount.
        /// </summary>
        private static void MapPcoItemUpdateUnitPrice(IMemberConfigurationExpression<PCOItem, PcoItemUpdateDto, DecimalValue> opts)
            => opts.MapFrom(src => new DecimalValue { Value = (decimal?)src.UnitPrice });

        // PcoDto -> PCO
        private static void MapPcoId(IMemberConfigurationExpression<PcoDto, PCO, Guid> opts)
            => opts.MapFrom(src => src.Id);

        private static void MapPcoContractDisplay(IMemberConfigurationExpression<PcoDto, PCO, string> opts)
            => opts.MapFrom(src => src.Contract != null ? src.Contract.Display : null);

        /// <summary>
        /// The (Guid?) cast gives both branches of the conditional the same type; Guid and null
        /// alone have no common type and would not compile.
        /// </summary>
        private static void MapPcoContractId(IMemberConfigurationExpression<PcoDto, PCO, Guid?> opts)
            => opts.MapFrom(src => src.Contract != null ? (Guid?)src.Contract.Id : null);

        /// <summary>
        /// A missing Status yields a null display string instead of a null-reference failure.
        /// </summary>
        private static void MapPcoStatusDisplay(IMemberConfigurationExpression<PcoDto, PCO, string> opts)
            => opts.MapFrom(src => src.Status != null ? src.Status.Display : null);

        private static void MapPcoStatusId(IMemberConfigurationExpression<PcoDto, PCO, Guid?> opts)
            => opts.MapFrom(src => src.Status != null ? (Guid?)src.Status.Id : null);

        private static void MapPcoTypeDisplay(IMemberConfigurationExpression<PcoDto, PCO, string> opts)
            => opts.MapFrom(src => src.Type != null ? src.Type.Display : null);

        /// <summary>
        /// A null Type maps to a null TypeId, not Guid.Empty.
        /// </summary>
        private static void MapPcoTypeId(IMemberConfigurationExpression<PcoDto, PCO, Guid?> opts)
            => opts.MapFrom(src => src.Type != null ? (Guid?)src.Type.Id : null);

        // PcoItemDto -> PCOItem
        private static void MapPcoItemId(IMemberConfigurationExpression<PcoItemDto, PCOItem, Guid> opts)
            => opts.MapFrom(src => src.Id);

        /// <summary>
        /// Display and Id come from the same nested object, so both are null together when
        /// ContractBillingItem is null.
        /// </summary>
        private static void MapPcoItemContractBillingItemDisplay(IMemberConfigurationExpression<PcoItemDto, PCOItem, string> opts)
            => opts.MapFrom(src => src.ContractBillingItem != null ? src.ContractBillingItem.Display : null);

        private static void MapPcoItemContractBillingItemId(IMemberConfigurationExpression<PcoItemDto, PCOItem, Guid?> opts)
            => opts.MapFrom(src => src.ContractBillingItem != null ? (Guid?)src.ContractBillingItem.Id : null);

        private static void MapPcoItemStatusDisplay(IMemberConfigurationExpression<PcoItemDto, PCOItem, string> opts)
            => opts.MapFrom(src => src.Status != null ? src.Status.Display : null);

        private static void MapPcoItemStatusId(IMemberConfigurationExpression<PcoItemDto, PCOItem, Guid?> opts)
            => opts.MapFrom(src => src.Status != null ? (Guid?)src.Status.Id : null);

        private static void MapPcoItemUnitOfMeasureDisplay(IMemberConfigurationExpression<PcoItemDto, PCOItem, string> opts)
            => opts.MapFrom(src => src.UnitOfMeasure != null ? src.UnitOfMeasure.Display : null);

        /// <summary>
        /// The (Guid?) cast lets the null branch type-check; a missing UnitOfMeasure gives a null
        /// id.
        /// </summary>
        private static void MapPcoItemUnitOfMeasureId(IMemberConfigurationExpression<PcoItemDto, PCOItem, Guid?> opts)
            => opts.MapFrom(src => src.UnitOfMeasure != null ? (Guid?)src.UnitOfMeasure.Id : null);

        // PcoMarkupDto -> PCOMarkup
        private static void MapPcoMarkupId(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, Guid> opts)
            => opts.MapFrom(src => src.Id != Guid.Empty ? src.Id : Guid.NewGuid());

        /// <summary>
        /// Together with the Id and Code mappings, this spreads one nested CostType over three flat
        /// members, each null if CostType is null.
        /// </summary>
        private static void MapPcoMarkupCostTypeDisplay(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, string> opts)
            => opts.MapFrom(src => src.CostType != null ? src.CostType.Display : null);

        private static void MapPcoMarkupCostTypeId(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, Guid?> opts)
            => opts.MapFrom(src => src.CostType != null ? (Guid?)src.CostType.Id : null);

        /// <summary>
        /// Code is read from the same nested CostType as Display and Id.
        /// </summary>
        private static void MapPcoMarkupCostTypeCode(IMemberConfigurationExpression<PcoMarkupDto, PCOMarkup, string> opts)
            => opts.MapFrom(src => src.CostType != null ? src.CostType.Code : null);

        // PcoCostDto -> PCOCost
        private static void MapPcoCostId(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid> opts)
            => opts.MapFrom(src => src.Id != Guid.Empty ? src.Id : Guid.NewGuid());

        /// <summary>
        /// Like the markup id above, the cost id mapping keeps a non-empty Id and replaces
        /// Guid.Empty with Guid.NewGuid(), so mapping the same empty-id DTO twice gives two
        /// different ids.
        /// </summary>
        private static void MapPcoCostCostTypeDisplay(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
            => opts.MapFrom(src => src.CostType != null ? src.CostType.Display : null);

        private static void MapPcoCostCostTypeId(IMemberConfigurationExpression<PcoCostDto, PCOCost, Guid?> opts)
            => opts.MapFrom(src => src.CostType != null ? (Guid?)src.CostType.Id : null);

        /// <summary>
        /// A null CostType yields a null Code.
        /// </summary>
        private static void MapPcoCostCostTypeCode(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
            => opts.MapFrom(src => src.CostType != null ? src.CostType.Code : null);

        /// <summary>
        /// CostTypeType is a direct string copy from the DTO, not read from the nested CostType, so
        /// it needs no null check.
        /// </summary>
        private static void MapPcoCostCostTypeType(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
            => opts.MapFrom(src => src.CostTypeType);

        /// <summary>
        /// A null Phase yields a null PhaseDisplay.
        /// </summary>
        private static void MapPcoCostPhaseDisplay(IMemberConfigurationExpression<PcoCostDto, PCOCost, string> opts)
            => opts.MapFrom(src => src.Phase != null ? src.Phase.Display : null);
    }
}
