/*
 * Registers the mobile app's photo and album mappings on the AutoMapper configuration passed in,
 * so it must run while that configuration is being built and before any mapping. DTOs map to
 * models and, through ReverseMap, back again. Same-type maps allow copying one instance onto
 * another. Photos and albums are also projected into AlbumContent entries, and photo-tag links
 * into generic Relationship records.
 */
using System;
using AutoMapper;
using Field.DTOs.Enums;
using Field.DTOs.PhotoManagement;
using Field.Models;
using Field.Models.PhotoManagement;
using Field.Models.RelationshipManagement;

namespace Field.Mobile.Common.Helpers.Mappings
{
    /// <summary>
    /// Class PhotoMapper.
    /// </summary>
    public class PhotoMapper
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="cfg">The configuration.</param>
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            // Status is parsed by name with Enum.Parse, which is case-sensitive here: an unknown
            // name throws ArgumentException and a null name throws ArgumentNullException.
            cfg.CreateMap<PhotoDto, Photo>()
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)))
                .ForMember(x => x.Status, opt => opt.MapFrom((src) => (PhotoStatus)Enum.Parse(typeof(PhotoStatus), src.Status)))
                .ReverseMap();
            // With a same-type map, Map(source, destination) copies the values of one Photo onto
            // an existing Photo.
            cfg.CreateMap<Photo, Photo>();
            // In the entry, ParentId becomes AlbumId, Id becomes PhotoId, and ObjectTypeId is
            // always the int of ObjectType.Photo; FileSize is ignored, so it keeps the
            // destination's value.
            cfg.CreateMap<Photo, AlbumContent>()
                .ForMember(x => x.FileSize, opt => opt.Ignore())
                .ForMember(x => x.AlbumId, opt => opt.MapFrom(src => src.ParentId))
                .ForMember(x => x.PhotoId, opt => opt.MapFrom(src => src.Id))
                .ForMember(x => x.PhotoClientId, opt => opt.MapFrom(src => src.ClientId))
                .ForMember(x => x.ObjectTypeId, opt => opt.MapFrom(src => (int)ObjectType.Photo))
                .ForMember(x => x.LocalThumbnailFilePath, opt => opt.MapFrom(src => src.LocalThumbnailFilePath))
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)))
                .ReverseMap();
            cfg.CreateMap<ExpandedPhotoDto, Photo>()
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)))
                .ForMember(x => x.Status, opt => opt.MapFrom((src) => (PhotoStatus)Enum.Parse(typeof(PhotoStatus), src.Status)))
                .ForMember(x => x.Tags, opt => opt.MapFrom(src => src.Tags))
                .ReverseMap();
            // ObjectTypeId is a plain cast, so an int outside the enum gives an undefined value
            // rather than an exception.
            cfg.CreateMap<AlbumDto, Album>().ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)))
                .ForMember(x => x.AlbumType, opt => opt.MapFrom((src) => (AlbumType)Enum.Parse(typeof(AlbumType), src.AlbumType)))
                .ForMember(x => x.ObjectTypeId, opt => opt.MapFrom((src) => (ObjectType)src.ObjectTypeId))
                .ReverseMap();
            cfg.CreateMap<Album, Album>();
            // The album's ClientId goes into AlbumClientId; the rest maps by matching names.
            cfg.CreateMap<Album, AlbumContent>()
                .ForMember(x => x.AlbumClientId, opt => opt.MapFrom(src => src.ClientId));
            // A null ItemTypeId gives AlbumType's zero value; for example, 2 becomes (AlbumType)2
            // unchecked.
            cfg.CreateMap<AlbumContentDto, AlbumContent>()
               .ForMember(x => x.FileSize, opt => opt.Ignore())
               .ForMember(x => x.AlbumType, opt => opt.MapFrom(src => src.ItemTypeId == null ? default(AlbumType) :(AlbumType)src.ItemTypeId.Value))
                .ForMember(x => x.ClientId, opt => opt.MapFrom(src => ModelBase.GetOrCreateClientId(src.ClientId)))
               .ReverseMap();
            cfg.CreateMap<AlbumContent, AlbumContent>();
            // Project maps only by matching member names.
            cfg.CreateMap<Project, Album>();
            cfg.CreateMap<Project, AlbumContent>();
            cfg.CreateMap<PhotoTagRelationDto, PhotoTagRelation>()
                .ReverseMap();
            // Each relation becomes a Photo-to-Tag link, with PhotoId as the entity and TagId as
            // the related entity.
            cfg.CreateMap<PhotoTagRelation, Relationship>()
                .ForMember(x => x.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(x => x.EntityId, opt => opt.MapFrom(src => src.PhotoId))
                .ForMember(x => x.EntityType, opt => opt.MapFrom(src => EntityType.Photo))
                .ForMember(x => x.RelatedEntityId, opt => opt.MapFrom(src => src.TagId))
                .ForMember(x => x.RelatedEntityType, opt => opt.MapFrom(src => EntityType.Tag))
                .ReverseMap();
        }
    }
}
