/*
 * Maps eleven dataprovider interfaces to their concrete classes in the service collection, so
 * consumers ask for the interface and receive that class.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Dataproviders.Dataproviders;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders
{
    public class DependencyRegister
    {
        public static void Register(IServiceCollection services)
        {
            // AddScoped creates one instance per scope, shared by every resolution inside that
            // scope; in ASP.NET Core a scope is normally one request.
            services.AddScoped<IBiztipusDataprovider, BiztipusDataprovider>();
            services.AddScoped<IBizonylatDataprovider, BizonylatDataprovider>();
            services.AddScoped<IBizonylatSaveDataprovider, BizonylatSaveDataprovider>();
            services.AddScoped<IRaktarDataprovider, RaktarDataprovider>();
            services.AddScoped<ICikkDataprovider, CikkDataprovider>();
            services.AddScoped<IPartnerDataprovider, PartnerDataprovider>();
            services.AddScoped<IKeszletDataprovider, KeszletDataprovider>();
            services.AddScoped<IFizmodDataprovider, FizmodDataprovider>();
            services.AddScoped<IPartnerCsoportDataprovider, PartnerCsoportDataprovider>();
            services.AddScoped<ISystemprefDataprovider, SystemprefDataprovider>();
            // Adding a second registration for an interface already listed here would make single
            // resolution return the last one added.
            services.AddScoped<ISzamDataprovider, SzamDataprovider>();
        }
    }
}
