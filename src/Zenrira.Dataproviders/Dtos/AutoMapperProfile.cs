/*
 * Defines two-way AutoMapper maps between t_cikk and CikkDto, and between t_raktar and RaktarDto.
 */
using AutoMapper;
using Zenrira.Data.Model;

namespace Zenrira.Dataproviders.Dtos
{
    public class AutoMapperProfile : Profile
    {
        public AutoMapperProfile() 
        {
            CreateMap<t_cikk, CikkDto>().ReverseMap();
            CreateMap<t_raktar, RaktarDto>().ReverseMap();
        }
    }
}
