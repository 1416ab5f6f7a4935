/*
 * Registers the NAV data provider and manager with the service collection as transient, so each
 * resolution gets a new instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Nav.Syrorel.Managers;

namespace Zenrira.Nav.Syrorel;

public class DependencyRegister
{
    public static void Register(IServiceCollection services)
    {
        services.AddTransient<INavDataprovider, NavDataprovider>();
        services.AddTransient<INavSyrorelManager, NavSyrorelManager>();
    }
}
