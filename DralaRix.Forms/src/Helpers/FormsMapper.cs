/*
 * Holds one shared AutoMapper instance whose configuration maps LookupItem to LookupListItemDto.
 * The first read of Instance builds it unless a mapper was assigned earlier through the setter.
 */
using AutoMapper;
using Field.DTOs.Forms;
using DralaRix.Forms.ViewModels;

namespace DralaRix.Forms.Helpers
{
    public class FormsMapper
    {
        private static IMapper _mapper;

        public static IMapper Instance
        {
            get => _mapper ?? (_mapper = InitAutoMapper());

            set => _mapper = value;
        }

        public static IMapper InitAutoMapper()
        {
            MapperConfiguration config = new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<LookupItem, LookupListItemDto>();
            });
            return config.CreateMapper();
        }
    }
}
