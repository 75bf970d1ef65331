using System;
using AutoMapper;
using Field.DTOs;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using Field.Models;
using Field.Models.Enums;
using DralaRix.Forms.ViewModels;
using DralaRix.Forms.ViewModels.Questions;
using Attachment = Field.Models.Attachment;

namespace Field.Mobile.Common.Helpers.Mappings
{
    /// <summary>
    /// Static holder for the form mappings between server DTOs, the local Form and FormElement
    /// models and the question view models, plus the helper that builds the stored permission bit
    /// mask.
    /// </summary>
    public class FormsMapper
    {
        /// <summary>
        /// These strings are the assignment type values used in FormAssignmentDto: the Form-to-DTO
        /// map writes them, and the detail-DTO map compares against DistributionGroup, treating any
        /// other text as User.
        /// </summary>
        public static string User = "User";
        public static string DistributionGroup = "DistributionGroup";

        /// <summary>
        /// Combines the permission flags into one bit mask stored as a long; despite the name no
        /// string is produced. A null permissions object yields None, so the form grants no
        /// actions.
        /// </summary>
        public static long ConvertPermissionsToString(TemplateEffectivePermissionsDto permissions)
        {
            // All-false flags also leave None, so a template with no granted actions and a missing
            // permissions object end up with the same value.
            var result = TemplateActionAuthorization.None;
            if (permissions != null)
            {
                // Each check is independent and only adds its own flag, so the order of these
                // lines does not change the mask.
                if (permissions.CanCreateInstances) result |= TemplateActionAuthorization.CanCreateInstance;
                if (permissions.CanEditInstances) result |= TemplateActionAuthorization.CanEditInstance;
                if (permissions.CanViewInstances) result |= TemplateActionAuthorization.CanViewInstance;
                if (permissions.CanViewAnalysis) result |= TemplateActionAuthorization.CanViewAnalysis;
                if (permissions.CanDeleteInstances) result |= TemplateActionAuthorization.CanDeleteInstance;
                if (permissions.CanPrintInstances) result |= TemplateActionAuthorization.CanPrintInstance;
                if (permissions.CanDeleteOtherUsersAttachments)
                    result |= TemplateActionAuthorization.CanDeleteOtherUsersAttachment;
                if (permissions.CanDeleteOwnAttachments) result |= TemplateActionAuthorization.CanDeleteOwnAttachment;
                if (permissions.CanDeleteOtherUsersComments)
                    result |= TemplateActionAuthorization.CanDeleteOtherUsersComment;
                if (permissions.CanDeleteOwnComments) result |= TemplateActionAuthorization.CanDeleteOwnComment;
            }

            // Each granted permission sets its own flag, so the value is the sum of the distinct
            // flags, e.g. Create plus View when only those two are allowed.
            return (long)result;
        }


        /// <summary>
        /// Registers every form-related map; call once while building the AutoMapper configuration.
        /// </summary>
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            // The server Id becomes the local ClientId, and the permission booleans are collapsed
            // into the single stored mask.
            cfg.CreateMap<TemplateInstanceDto, Form>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.ActionAuthorization,
                    opts => opts.MapFrom(src => ConvertPermissionsToString(src.EffectivePermissions)));

            // ClientId goes back out as Id, and an assignment is sent only when AssignmentId has a
            // value; an AssignmentType of 0 is sent as User and any other value as
            // DistributionGroup.
            cfg.CreateMap<Form, TemplateInstanceDto>()
                .ForMember(x => x.Id, opts => opts.MapFrom(src => src.ClientId))
                .ForMember(x => x.Assignment, opts => opts.MapFrom(src =>
                    src.AssignmentId != null
                        ? new FormAssignmentDto
                        {
                            Id = src.AssignmentId.Value,
                            AssignmentType = src.AssignmentType == 0 ? User : DistributionGroup
                        }
                        : null)
                );

            // A missing assignment leaves AssignmentId null and the type User; the type string is
            // matched exactly against DistributionGroup, so any other text, including a different
            // casing, becomes User. MostRecentTemplateVersion is left untouched by this map.
            cfg.CreateMap<TemplateInstanceDetailDto, Form>()
                .ForMember(x => x.TemplateName, opts => opts.MapFrom(src => src.Name))
                .ForMember(x => x.MostRecentTemplateVersion, opts => opts.Ignore())
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.AssignmentId,
                    opts => opts.MapFrom(src => src.Assignment != null ? (Guid?)src.Assignment.Id : null))
                .ForMember(x => x.AssignmentType,
                    opts => opts.MapFrom(src =>
                        src.Assignment != null
                            ? src.Assignment.AssignmentType == DistributionGroup
                                ? AssignmentType.DistributionGroup
                                : AssignmentType.User
                            : AssignmentType.User))
                .ForMember(x => x.ActionAuthorization,
                    opts => opts.MapFrom(src => ConvertPermissionsToString(src.EffectivePermissions)));

            // ResponseType is an int in the model and ResponseTypeEnumDto in the DTO; the casts
            // both ways rely on the two sides sharing the same numbering.
            cfg.CreateMap<FormElementInstanceDto, FormElement>()
                .ForMember(x => x.ResponseType, opts => opts.MapFrom(src => (int)src.ResponseType));
            cfg.CreateMap<FormElement, FormElementInstanceDto>()
                .ForMember(x => x.ResponseType, opts => opts.MapFrom(src => (ResponseTypeEnumDto)src.ResponseType));

            // Settings are copied onto the element by matching member names only.
            cfg.CreateMap<AdvancedSettingsDto, FormElement>();

            // An empty ClientId from the server is replaced with a new Guid, so mapping such an
            // attachment twice yields two different ids.
            cfg.CreateMap<FormElementInstanceAttachmentDto, FormElementAttachment>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.ClientId != Guid.Empty ? src.ClientId : Guid.NewGuid()));
            // On the way back, IsPendingDelete is reported as IsDeleted, so a comment waiting for
            // local deletion is sent as already deleted.
            cfg.CreateMap<FormCommentDto, FormElementComment>()
                .ForMember(x => x.Date, opts => opts.MapFrom(src => src.CreatedDate));
            cfg.CreateMap<FormElementComment, FormCommentDto>()
                .ForMember(x => x.CreatedDate, opts => opts.MapFrom(src => src.Date))
                .ForMember(x => x.IsDeleted, opts => opts.MapFrom(src => src.IsPendingDelete));
            cfg.CreateMap<FormElementAttachment, FormElementInstanceAttachmentDto>();

            // Copied by matching member names only.
            cfg.CreateMap<LookupListItemDto, FormElementLookupListItem>();

            // A whole lookup list becomes one item carrying the list's id, name and ETag in the
            // LookupList members; Name is ignored so it is not filled from the list name.
            cfg.CreateMap<LookupListDto, FormElementLookupListItem>()
                .ForMember(x => x.Name, opts => opts.Ignore())
                .ForMember(x => x.LookupListETag, opts => opts.MapFrom(src => src.ETag))
                .ForMember(x => x.LookupListId, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.LookupListName, opts => opts.MapFrom(src => src.Name));

            // The question view model takes its text, help, required and attachment flags from
            // differently named element members, and Type casts the stored int back to the DTO
            // enum.
            cfg.CreateMap<FormElement, FormQuestion>()
                .ForMember(x => x.AttachmentsRequired, opts => opts.MapFrom(src => src.RequireAttachments))
                .ForMember(x => x.AttachmentsEnabled, opts => opts.MapFrom(src => src.AllowAttachments))
                .ForMember(x => x.IsRequired, opts => opts.MapFrom(src => src.ResponseRequired))
                .ForMember(x => x.QuestionHelpText, opts => opts.MapFrom(src => src.LongPromptText))
                .ForMember(x => x.Question, opts => opts.MapFrom(src => src.ShortPrompt))
                .ForMember(x => x.Type, opts => opts.MapFrom(src => (ResponseTypeEnumDto)src.ResponseType));


            // The signature's DataUrl string is placed unchanged in ImageData.
            cfg.CreateMap<SignatureDto, SignatureData>().ForMember(x => x.ImageData, opts => opts.MapFrom(src => src.DataUrl));
            // Attachments are tagged as form entities, use StorageId as their ClientId, and get
            // FileType from the file name through FormElementAttachmentHelper.
            cfg.CreateMap<FormElementAttachment, Attachment>()
                .ForMember(x => x.EntityType, opts => opts.MapFrom(src => AttachmentEntityType.Forms))
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.StorageId))
                .ForMember(x => x.FileType, opts => opts.MapFrom(src => FormElementAttachmentHelper.FileTypeFromFileName(src.FileName)));
            // ContentType is filled from the same file-name helper, not from a stored content
            // type, and FileSize becomes Size.
            cfg.CreateMap<Attachment, FormElementAttachment>()
                .ForMember(x => x.ContentType, opts => opts.MapFrom(src => FormElementAttachmentHelper.FileTypeFromFileName(src.FileName)))
                .ForMember(x => x.Size, opts => opts.MapFrom(src => src.FileSize));
    }
}
}
