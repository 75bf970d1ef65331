/*
 * Adds two-way maps between RFI DTOs and models, plus a model-to-model map, to a shared AutoMapper
 * configuration. The DTO carries state as an int and assignment types as shorts, while the model
 * holds WorkflowState and AssignmentType enums. The two directions cast between them and swap the
 * author and due-date member names.
 */
using AutoMapper;
using Field.DTOs;
using Field.Models;
using Field.Models.Enums;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class RfiMapper
    {
        /// <summary>
        /// Casts to the enums do not check range, so an unknown server number becomes an unnamed
        /// enum value instead of failing. ClientId goes through ModelBase.GetOrCreateClientId on
        /// the way in only.
        /// </summary>
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            // Every incoming RFI is marked OK, whatever its state was on the server.
            cfg.CreateMap<RfiDto, Rfi>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)))
                .ForMember(x => x.WorkflowState, opts => opts.MapFrom(src => (WorkflowState)src.State))
                .ForMember(x => x.AuthorUserId, opts => opts.MapFrom(src => src.AuthorGlobalUserId))
                .ForMember(x => x.DateDue, opts => opts.MapFrom(src => src.DueByDate))
                .ForMember(x=>x.AssignedFromAssignmentType, opts => opts.MapFrom(src=>(AssignmentType)src.AssignedFromAssignmentType))
                .ForMember(x => x.AssignedToAssignmentType, opts => opts.MapFrom(src => (AssignmentType)src.AssignedToAssignmentType))
                .ForMember(x => x.FromAssignmentType, opts => opts.MapFrom(src => (AssignmentType)src.FromAssignmentType))
                .ForMember(x => x.ToAssignmentType, opts => opts.MapFrom(src => (AssignmentType)src.ToAssignmentType))
                .ForMember(x => x.SyncStatus, opts => opts.MapFrom(src => SyncState.OK));

            // ClientId and SyncStatus have no explicit rule here and are left to AutoMapper's
            // same-name matching.
            cfg.CreateMap<Rfi, RfiDto>()
                .ForMember(x => x.State, opts => opts.MapFrom(src => (int)src.WorkflowState))
                .ForMember(x => x.AssignedFromAssignmentType, opts => opts.MapFrom(src => (short)src.AssignedFromAssignmentType))
                .ForMember(x => x.AssignedToAssignmentType, opts => opts.MapFrom(src => (short)src.AssignedToAssignmentType))
                .ForMember(x => x.FromAssignmentType, opts => opts.MapFrom(src => (short)src.FromAssignmentType))
                .ForMember(x => x.ToAssignmentType, opts => opts.MapFrom(src => (short)src.ToAssignmentType))
                .ForMember(x => x.AuthorGlobalUserId, opts => opts.MapFrom(src => src.AuthorUserId))
                .ForMember(x => x.DueByDate, opts => opts.MapFrom(src => src.DateDue));
            // The same-type map lets one Rfi's values be copied onto another.
            cfg.CreateMap<Rfi, Rfi>();
        }
    }

}
