/*
 * Registers AutoMapper maps between the PCO add-on and cost models and their update DTOs. Scalar
 * model values are wrapped in GuidValue or DecimalValue objects on the DTO side. Each map also
 * gets a reverse, DTO-to-model direction.
 */
using AutoMapper;
using Field.DTOs.ChangeManagement;
using Field.Models;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public partial class ChangeMgmtMapper : Profile
    {
        /// <summary>
        /// AutoMapper runs this constructor when the profile is added to its configuration, so both
        /// maps exist only after that.
        /// </summary>
        public ChangeMgmtMapper()
        {
            // Only CostTypeId and AddOnPercent get explicit wrapping; any other members are left
            // to AutoMapper's name matching.
            CreateMap<PCOAddOn, PcoAddOnUpdateDto>()
            .ForMember(dest => dest.CostTypeId, opts => opts.MapFrom(src => new GuidValue { Value = src.CostTypeId }))
            .ForMember(dest => dest.AddOnPercent, opts => opts.MapFrom(src => new DecimalValue { Value = src.AddOnPercent }))
            .ReverseMap();

            // Several cost members are renamed on the way. HoursPerUnit goes to InternalQuantity,
            // CostPerHour to InternalCostPerUnitUsedToBillOut, and ClientId to
            // SourceOfTruthForCost, which is the one member copied unwrapped. For example, a
            // Quantity of 3 becomes a DecimalValue whose Value is 3.
            CreateMap<PCOCost, PcoCostUpdateDto>()
                .ForMember(dest => dest.SubcontractItemId, opts => opts.MapFrom(src => new GuidValue { Value = src.SubcontractItemId }))
                .ForMember(dest => dest.SubcontractId, opts => opts.MapFrom(src => new GuidValue { Value = src.SubcontractId }))
                .ForMember(dest => dest.SubcontractAmount, opts => opts.MapFrom(src => new DecimalValue { Value = src.SubcontractAmount }))
                .ForMember(dest => dest.Quantity, opts => opts.MapFrom(src => new DecimalValue { Value = src.Quantity }))
                .ForMember(dest => dest.PurchaseOrderItemId, opts => opts.MapFrom(src => new GuidValue { Value = src.PurchaseOrderItemId }))
                .ForMember(dest => dest.PurchaseOrderId, opts => opts.MapFrom(src => new GuidValue { Value = src.PurchaseOrderId }))
                .ForMember(dest => dest.UnitOfMeasureId, opts => opts.MapFrom(src => new GuidValue { Value = src.UnitOfMeasureId }))
                .ForMember(dest => dest.PurchaseOrderAmount, opts => opts.MapFrom(src => new DecimalValue { Value = src.PurchaseOrderAmount }))
                .ForMember(dest => dest.InternalQuantity, opts => opts.MapFrom(src => new DecimalValue { Value = src.HoursPerUnit }))
                .ForMember(dest => dest.Hours, opts => opts.MapFrom(src => new DecimalValue { Value = src.Hours }))
                .ForMember(dest => dest.Estimate, opts => opts.MapFrom(src => new DecimalValue { Value = src.Estimate }))
                .ForMember(dest => dest.CostPerUnit, opts => opts.MapFrom(src => new DecimalValue { Value = src.CostPerUnit }))
                .ForMember(dest => dest.InternalCostPerUnitUsedToBillOut, opts => opts.MapFrom(src => new DecimalValue { Value = src.CostPerHour }))
                .ForMember(dest => dest.SourceOfTruthForCost, opts => opts.MapFrom(src => src.ClientId))
                .ForMember(dest => dest.CostTypeId, opts => opts.MapFrom(src => new GuidValue { Value = src.CostTypeId }))
                .ForMember(dest => dest.VendorId, opts => opts.MapFrom(src => new GuidValue { Value = src.VendorId }))
                .ReverseMap();
        }
    }
}
