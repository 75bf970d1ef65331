/*
 * Registers AutoMapper maps that build a Participant from an Assignment, convert Participant to
 * and from ParticipantDto, and map one Participant onto another.
 */
using AutoMapper;
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Models;
using Field.Models.Enums;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class ParticipantMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<Assignment, Participant>();

            // The DTO holds AssignmentType as its numeric short value.
            cfg.CreateMap<Participant, ParticipantDto>()
                .ForMember(x => x.AssignmentType, opts => opts.MapFrom(src => (short)src.AssignmentType));

            // Casting back accepts any short, even one matching no named AssignmentType member.
            cfg.CreateMap<ParticipantDto, Participant>()
                .ForMember(x => x.AssignmentType, opts => opts.MapFrom(src => (AssignmentType)src.AssignmentType));

            cfg.CreateMap<Participant, Participant>();
        }
    }
}
