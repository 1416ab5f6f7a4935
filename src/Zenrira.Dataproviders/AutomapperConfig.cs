/*
 * Registers AutoMapper with the given service collection, taking the profiles from the assembly
 * that holds AutoMapperProfile.
 */
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders
{
    public class AutomapperConfig
    {
        public static void Configure(IServiceCollection services)
        {
            services.AddAutoMapper(typeof(AutoMapperProfile));
        }
    }
}
