/*
 * Registers AutoMapper maps between PackageDto and Package in both directions, plus a
 * Package-to-Package map so one package can be mapped onto another.
 */
using AutoMapper;
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Models;
using Field.Models.Enums;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class PackageMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<PackageDto, Package>();

            cfg.CreateMap<Package, PackageDto>();

            cfg.CreateMap<Package, Package>();
        }
    }
}
