/*
 * Registers Equipment maps to and from its DTO, plus an Equipment-to-Equipment map for copying
 * members onto another instance.
 */
using AutoMapper;
using Field.DTOs;
using Field.Models;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class EquipmentMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<EquipmentDto, Equipment>();
            cfg.CreateMap<Equipment, EquipmentDto>();
            cfg.CreateMap<Equipment, Equipment>();
        }
    }
}
