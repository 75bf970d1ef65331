/*
 * Registers AutoMapper maps that convert the Submittal model to and from its transfer types, and
 * maps assignments onto additional approvers and reviewers. The model-to-DTO direction narrows
 * enum fields to numbers. The incoming directions cast those numbers back to enums and mark every
 * result as synced. CreateMap must run on the configuration expression before the mapper
 * configuration is built, or these maps will not exist.
 */
using AutoMapper;

using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Models;
using Field.Models.Enums;

namespace Field.Mobile.Common.Helpers.Mappings
{
    public class SubmittalMapper
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            // Outgoing map: each AssignmentType field becomes a short and State becomes an int,
            // and explicit members pair the differently cased HTML properties, for example
            // DescriptionHtml to DescriptionHTML.
            cfg.CreateMap<Submittal, SubmittalDto>()
                .ForMember(x => x.ItemOwnerAssignmentType, opt => opt.MapFrom(src => (short)src.ItemOwnerAssignmentType))
                .ForMember(x => x.AssignedFromAssignmentType, opt => opt.MapFrom(src => (short)src.AssignedFromAssignmentType))
                .ForMember(x => x.AssignedToAssignmentType, opt => opt.MapFrom(src => (short)src.AssignedToAssignmentType))
                .ForMember(x => x.DownstreamAssignmentType, opt => opt.MapFrom(src => (short)src.DownstreamAssignmentType))
                .ForMember(x => x.UpstreamAssignmentType, opt => opt.MapFrom(src => (short)src.UpstreamAssignmentType))
                .ForMember(x => x.DescriptionHTML, opt => opt.MapFrom(src => src.DescriptionHtml))
                .ForMember(x => x.NotesHTML, opt => opt.MapFrom(src => src.NotesHtml))
                .ForMember(x => x.State, opt => opt.MapFrom(src => (int)src.State));

            // Incoming DTO map: a null ClientId is replaced by a fresh Guid. Numbers are cast
            // straight back to AssignmentType and SubmittalState, so a number with no named member
            // still maps to that raw value. AfterMap then sets SyncStatus to OK, whatever it held
            // before.
            cfg.CreateMap<SubmittalDto, Submittal>()
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => src.ClientId ?? System.Guid.NewGuid()))
                .ForMember(x => x.ItemOwnerAssignmentType, opt => opt.MapFrom(src => (AssignmentType)src.ItemOwnerAssignmentType))
                .ForMember(x => x.AssignedFromAssignmentType, opt => opt.MapFrom(src => (AssignmentType)src.AssignedFromAssignmentType))
                .ForMember(x => x.AssignedToAssignmentType, opt => opt.MapFrom(src => (AssignmentType)src.AssignedToAssignmentType))
                .ForMember(x => x.DownstreamAssignmentType, opt => opt.MapFrom(src => (AssignmentType)src.DownstreamAssignmentType))
                .ForMember(x => x.UpstreamAssignmentType, opt => opt.MapFrom(src => (AssignmentType)src.UpstreamAssignmentType))
                .ForMember(x => x.DescriptionHtml, opt => opt.MapFrom(src => src.DescriptionHTML))
                .ForMember(x => x.NotesHtml, opt => opt.MapFrom(src => src.NotesHTML))
                .ForMember(x => x.State, opt => opt.MapFrom(src => (SubmittalState)src.State))
                .AfterMap((x, y) => y.SyncStatus = SyncState.OK);

            // View-model map: the issuer and submitter fields land on IssuerContactId and the
            // AssignedFrom properties, and IsCurrentRevision is forced to true.
            cfg.CreateMap<SubmittalViewModelDto, Submittal>()
               .ForMember(x => x.IssuerContactId, opt => opt.MapFrom(src => src.IssuerUserId))
               .ForMember(x => x.AssignedToAssignmentId, opt => opt.MapFrom(src => src.AssignedToAssignmentId))
               .ForMember(x => x.AssignedToAssignmentType, opt => opt.MapFrom(src => src.AssignedToAssignmentType))
               .ForMember(x => x.AssignedFromAssignmentId, opt => opt.MapFrom(src => src.SubmitterAssignmentId))
               .ForMember(x => x.AssignedFromAssignmentType, opt => opt.MapFrom(src => src.SubmitterAssignmentType))
               .ForMember(x => x.Priority, opt => opt.MapFrom(src => src.Priority))
               .ForMember(x => x.State, opt => opt.MapFrom(src => (SubmittalState)src.State))
               .ForMember(x => x.IsCurrentRevision, opt => opt.MapFrom(src => true)) //This field isn't passed into server.
               .AfterMap((source, destination) =>
               {
                   // Here a ClientId is generated only when the mapped result is Guid.Empty, so an
                   // existing non-empty id is kept.
                   if (destination.ClientId.Equals(System.Guid.Empty))
                       destination.ClientId = System.Guid.NewGuid();

                   destination.SyncStatus = SyncState.OK;
               });

            // Same-type map, so one Submittal's mapped properties can be copied onto another
            // instance.
            cfg.CreateMap<Submittal, Submittal>();

            // The form's additional approvers and reviewers, stored against the submittal.
            cfg.CreateMap<Assignment, AdditionalApprover>().ForMember(x => x.Organization, opt => opt.MapFrom(src => src.OrgName));
            // Same OrgName-to-Organization rename as the approver map; the other members rely on
            // AutoMapper's name matching.
            cfg.CreateMap<Assignment, AdditionalReviewer>().ForMember(x => x.Organization, opt => opt.MapFrom(src => src.OrgName));
        }
    }
}
