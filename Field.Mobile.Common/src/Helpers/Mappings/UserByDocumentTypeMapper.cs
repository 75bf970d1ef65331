/*
 * Registers two-way maps between UserByDocumentType and its DTO, relying only on AutoMapper's
 * default member-name matching.
 */
using AutoMapper;
using Field.DTOs;
using Field.Models;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class UserByDocumentTypeMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<UserByDocumentTypeDto, UserByDocumentType>();
            cfg.CreateMap<UserByDocumentType, UserByDocumentTypeDto>();
        }
    }
}
