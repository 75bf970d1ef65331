/*
 * Adds two-way maps between relationship DTOs and models to a shared AutoMapper configuration,
 * routing ExternalId and ClientId through ModelBase.GetOrCreateClientId in both directions.
 */
using AutoMapper;
using Field.DTOs;
using Field.Models;
using Field.Models.RelationshipManagement;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class RelationshipMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<RelationshipDto, Relationship>()
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ExternalId)));
            cfg.CreateMap<Relationship, RelationshipDto>()
                .ForMember(x => x.ExternalId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)));
            // The same-type map lets one Relationship's values be copied onto another.
            cfg.CreateMap<Relationship, Relationship>();


        }
    }
}
