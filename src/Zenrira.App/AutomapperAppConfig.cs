/*
 * Registers the App-layer AutoMapper profile, which maps t_biztet and
 * BizonylatTetelModifyViewModel to biztet.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Data.Model;
using Zenrira.App.ViewModels;
using Zenrira.App.ViewModels.Bizonylat;
using Zenrira.App;

namespace Zenrira.App
{
    public class AutomapperAppConfig
    {
        public static void Configure(IServiceCollection services)
        {
            services.AddAutoMapper(typeof(AutoMapperAppProfile));
        }
    }
    public class AutoMapperAppProfile : Profile
    {
        public AutoMapperAppProfile()
        {
            // ReverseMap adds the opposite direction too, so each pair converts both ways.
            CreateMap<t_biztet, biztet>().ReverseMap();
            CreateMap<BizonylatTetelModifyViewModel, biztet>().ReverseMap();
        }
    }
}
