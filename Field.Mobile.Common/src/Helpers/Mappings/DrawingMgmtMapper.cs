/*
 * Registers maps for drawing project settings and relationships. Settings take ClientId from
 * ModelBase.GetOrCreateClientId on the DTO's ExternalId. The parser type string is turned into a
 * DrawingParserType value with Enum.Parse, which throws for a name that matches no member.
 * Relationship maps only one way, to its DTO.
 */
using AutoMapper;
using Field.DTOs;
using Field.DTOs.Drawings;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.RelationshipManagement;
using System;
using BRITETEC.DrawingMgmt.Parsing.Models;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class DrawingMgmtMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<DrawingProjectSettingsDto, DrawingProjectSettings>()
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ExternalId)))
                .ForMember(x => x.DrawingParserType, opt => opt.MapFrom(src => Enum.Parse(typeof(DrawingParserType), src.DrawingParserType)))
                .ReverseMap();

            cfg.CreateMap<Relationship, RelationshipDto>();
        }
    }
}
