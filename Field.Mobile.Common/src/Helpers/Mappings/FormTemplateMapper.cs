/*
 * Registers AutoMapper maps from server template and attachment DTOs to local template models,
 * then from those onto form element models.
 */
using AutoMapper;
using Field.DTOs.Forms;
using Field.Models;

namespace Field.Mobile.Common.Helpers.Mappings
{
    /// <summary>
    /// Registers AutoMapper rules that turn server template data into local template and form
    /// element models.
    /// </summary>
    public static class FormTemplateMapper
    {
        /// <summary>
        /// Call this while the configuration is being built, before the mapper is created.
        /// </summary>
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            // The DTO's Id becomes ClientId, and its effective permissions are flattened into one
            // string by FormsMapper.ConvertPermissionsToString.
            cfg.CreateMap<TemplateDto, FormTemplate>()
                .ForMember(x => x.ClientId, opts => opts.MapFrom(src => src.Id))
                .ForMember(x => x.ActionAuthorization, opts => opts.MapFrom(src => FormsMapper.ConvertPermissionsToString(src.EffectivePermissions)));

            cfg.CreateMap<FormElementDto, TemplateFormElement>()
                .ForMember(x => x.ResponseType, opts => opts.MapFrom(src => src.ResponseType));

            // Copies members by matching names only.
            cfg.CreateMap<TemplateFormElement, FormElement>();

            cfg.CreateMap<FormElementInstanceAttachmentDto, TemplateFormElementAttachment>();

            cfg.CreateMap<TemplateFormElementAttachment, FormElementAttachment>();
        }
    }
}
