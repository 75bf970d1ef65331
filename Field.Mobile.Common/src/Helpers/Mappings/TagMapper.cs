/*
 * Registers Tag maps in both directions, each passing ClientId through
 * ModelBase.GetOrCreateClientId, plus a same-type Tag copy map.
 */
using AutoMapper;

using Field.DTOs;
using Field.Models;
using Field.Models.TagManagement;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class TagMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<TagDto, Tag>()
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)));

            cfg.CreateMap<Tag, TagDto>()
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)));

            cfg.CreateMap<Tag, Tag>();
        }
    }
}
