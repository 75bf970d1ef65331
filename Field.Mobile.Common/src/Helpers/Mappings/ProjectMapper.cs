/*
 * Adds project and contact maps to a shared AutoMapper configuration.
 */
using AutoMapper;
using Field.DTOs;
using Field.DTOs.Contacts;
using Field.Models;
using Field.Models.Enums;
using System;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class ProjectMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            // A new Guid is drawn on every map call, so mapping the same search result twice
            // yields two different ClientIds.
            cfg.CreateMap<ProjectSearchDto, Project>()
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => Guid.NewGuid()))
                .ForMember(x => x.Id, opt => opt.MapFrom(src => src.ProjectId));
            cfg.CreateMap<Contact, CreateContactDto>();
            // An empty Name falls back to first plus last name, e.g. "Ana" and "Lee" give "Ana
            // Lee".
            cfg.CreateMap<ContactDto, Contact>()
                .ForMember(x => x.GlobalUserId, opt => opt.MapFrom(src => src.GlobalId))
                .ForMember(x => x.Name, opt => opt.MapFrom(src => String.IsNullOrEmpty(src.Name) ? $"{src.FirstName} {src.LastName}" : src.Name));
        }
    }
}
