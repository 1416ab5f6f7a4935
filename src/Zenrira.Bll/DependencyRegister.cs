/*
 * Registers each business manager with the dependency injection container under its interface as a
 * scoped service. The container then creates one instance of each per scope.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Bll.Interfaces;
using Zenrira.Bll.Managers;
using Zenrira.Dataproviders;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Bll
{
    public class DependencyRegister
    {
        public static void Register(IServiceCollection services)
        {
            services.AddScoped<IBizonylatManager, BizonylatManager>();
            services.AddScoped<IPartnerManager, PartnerManager>();
            services.AddScoped<IArManager, ArManager>();
            services.AddScoped<ICurrentUserManager, CurrentUserManager>();
            services.AddScoped<ISystemprefManager, SystemprefManager>();
        }
    }
}
