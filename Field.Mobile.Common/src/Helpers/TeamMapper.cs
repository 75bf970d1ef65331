using AutoMapper;
using Field.DTOs.BannerMessages;
using Field.Mobile.Common.Helpers.Mappings;
using Field.Models.Banner;

namespace Field.Mobile.Common.Helpers
{
    /// <summary>
    /// The app's AutoMapper configuration: every map of Helpers/Mappings, built on the first read
    /// of Instance. The App registers the same instance as IMapper.
    /// </summary>
    public static class TeamMapper
    {
        private static IMapper _mapper;

        public static IMapper Instance
        {
            get => _mapper ?? (_mapper = InitAutoMapper());

            // Tests may set their own mapper; null makes the next read build the default again.
            set => _mapper = value;
        }

        public static IMapper InitAutoMapper()
        {
            var config = new MapperConfiguration(cfg =>
            {
                // AutoMapper 10 would also try .NET's private generic LINQ helpers (MaxInteger<T>...)
                // as source extension methods and fail on their constraints: public ones only.
                cfg.ShouldMapMethod = method => method.IsPublic;
                ChangeMgmtMapper.CreateMap(cfg);
                DrawingMgmtMapper.CreateMap(cfg);
                EquipmentMapper.CreateMap(cfg);
                FormLookupMapper.CreateMap(cfg);
                FormTemplateMapper.CreateMap(cfg);
                FormsMapper.CreateMap(cfg);
                PackageMapper.CreateMap(cfg);
                ParticipantMapper.CreateMap(cfg);
                PhotoMapper.CreateMap(cfg);
                ProjectMapper.CreateMap(cfg);
                RelationshipMapper.CreateMap(cfg);
                RfiMapper.CreateMap(cfg);
                SubmittalMapper.CreateMap(cfg);
                TagMapper.CreateMap(cfg);
                UserByDocumentTypeMapper.CreateMap(cfg);
                cfg.CreateMap<BannerMessageDto, BannerMessage>();
            });
            return config.CreateMapper();
        }
    }
}
