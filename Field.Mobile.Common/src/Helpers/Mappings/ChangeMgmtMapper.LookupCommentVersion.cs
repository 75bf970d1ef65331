/*
 * Registers AutoMapper maps between change-order DTOs and local models, keeping no state of its
 * own. Seven lookup DTO kinds all map into the single PCOLookup model, each tagged with its own
 * ChangeLookupTypes value. Comments and history entries map both ways. Cost and markup models map
 * to update DTOs, where ids and amounts are wrapped in GuidValue and DecimalValue objects.
 * CreateMap has to be called on the configuration expression before the mapper configuration is
 * built, or these pairs have no maps.
 */
using System;
using System.Linq;
using AutoMapper;
using Field.DTOs.ChangeManagement;
using Field.DTOs.ChangeManagement.Lookups;
using Field.DTOs.ChangeManagement.Comments;
using Field.DTOs.ChangeManagement.History;
using Field.Models;
using Field.Models.Enums;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class ChangeMgmtMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            // Change Order Lookup +++++++
            cfg.CreateMap<PcoLookupAddOnDto, PCOLookup>().AfterMap((source, destination) => destination.Type = ChangeLookupTypes.AddOn);
            // AfterMap runs after member mapping, so the tag set here replaces any Type value that
            // convention mapping copied. The tag comes from the source DTO's class. It is the only
            // way lookups stored together in PCOLookup can later be told apart by kind, so a new
            // lookup DTO needs its own line and tag.
            cfg.CreateMap<PcoLookupContractDto, PCOLookup>().AfterMap((source, destination) => destination.Type = ChangeLookupTypes.Contract);
            cfg.CreateMap<PcoLookupScheduleOfValueDto, PCOLookup>().AfterMap((source, destination) => destination.Type = ChangeLookupTypes.ScheduleOfValue);
            cfg.CreateMap<PcoLookupStatusDto, PCOLookup>().AfterMap((source, destination) => destination.Type = ChangeLookupTypes.Status);
            cfg.CreateMap<PcoLookupTypeDto, PCOLookup>().AfterMap((source, destination) => destination.Type = ChangeLookupTypes.Type);
            cfg.CreateMap<PcoLookupUnitOfMeasureDto, PCOLookup>().AfterMap((source, destination) => destination.Type = ChangeLookupTypes.UnitOfMeasure);
            cfg.CreateMap<PcoLookupVendorDto, PCOLookup>().AfterMap((source, destination) => destination.Type = ChangeLookupTypes.Vendor);
            //---------------------------------------

            // Change Order Comment (POST/Summary) +++++++
            cfg.CreateMap<PcoCommentDto, PCOComment>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom((src) => src.Id))
                .ForMember(dest => dest.ChangeOrderId, opt => opt.MapFrom((src) => src.ChangeOrderId))
                .ReverseMap();

            // ClientId is mapped explicitly into the create DTO. ReverseMap adds the map from
            // PcoCommentCreateDto back to PCOComment.
            cfg.CreateMap<PCOComment, PcoCommentCreateDto>()
                .ForMember(dest => dest.ClientId, opt => opt.MapFrom((src) => src.ClientId))
                .ReverseMap();
            //-----------------------------
            // History Comment
            cfg.CreateMap<PcoHistoryEntryDto, PCOHistory>()
              .ForMember(dest => dest.ChangeOrderId, opt => opt.MapFrom((src) => src.ChangeOrderId))
              .ReverseMap();
            //-----------------

            // Change Orders
            cfg.CreateMap<PCOCost, PcoCostUpdateDto>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom((src) => src.Id))
                .ForMember(dest => dest.PurchaseOrderItemId, opt => opt.MapFrom((src) => new GuidValue { Value = src.PurchaseOrderItemId }))
                .ForMember(dest => dest.PurchaseOrderId, opt => opt.MapFrom((src) => new GuidValue { Value = src.PurchaseOrderId }))
                .ForMember(dest => dest.UnitOfMeasureId, opt => opt.MapFrom((src) => new GuidValue { Value = src.UnitOfMeasureId }))
                .ForMember(dest => dest.PurchaseOrderAmount, opt => opt.MapFrom((src) => new DecimalValue { Value = src.PurchaseOrderAmount }))
                .ForMember(dest => dest.HoursPerUnit, opt => opt.MapFrom((src) => new DecimalValue { Value = src.HoursPerUnit }))
                .ForMember(dest => dest.Hours, opt => opt.MapFrom((src) => new DecimalValue { Value = src.Hours }))
                .ForMember(dest => dest.Estimate, opt => opt.MapFrom((src) => new DecimalValue { Value = src.Estimate }))
                .ForMember(dest => dest.CostPerUnit, opt => opt.MapFrom((src) => new DecimalValue { Value = src.CostPerUnit }))
                .ForMember(dest => dest.CostPerHour, opt => opt.MapFrom((src) => new DecimalValue { Value = src.CostPerHour }))
                .ForMember(dest => dest.CostTypeId, opt => opt.MapFrom((src) => new GuidValue { Value = src.CostTypeId }))
                .ForMember(dest => dest.VendorId, opt => opt.MapFrom((src) => new GuidValue { Value = src.VendorId }))
                .ReverseMap();

            // MarkupPercent is nullable on the model, and the DTO's wrapper always gets a number.
            // For example, null becomes DecimalValue with Value 0, while 12.5 stays 12.5.
            cfg.CreateMap<PCOMarkup, PcoMarkupUpdateDto>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom((src) => src.Id))
                .ForMember(dest => dest.MarkupPercent, opt => opt.MapFrom((src) => new DecimalValue { Value = src.MarkupPercent ?? 0M }))
                .ReverseMap();
        }
    }
}
