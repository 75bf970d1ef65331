/*
 * Registers AutoMapper maps that turn form lookup items into view-model lookup items, and convert
 * those to and from lookup DTOs.
 */
using AutoMapper;
using Field.DTOs.Forms;
using Field.Models;
using DralaRix.Forms.ViewModels;

namespace Field.Mobile.Common.Helpers.Mappings {
    public static class FormLookupMapper {
        public static void CreateMap(IMapperConfigurationExpression cfg) {
            // One-way only: this method registers no map from LookupItem back to
            // FormElementLookupListItem.
            cfg.CreateMap<FormElementLookupListItem, LookupItem>();
            cfg.CreateMap<LookupItem, LookupListItemDto>();
            cfg.CreateMap<LookupListItemDto, LookupItem>();
        }
    }
}
