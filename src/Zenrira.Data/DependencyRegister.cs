using System.Reflection;
using DbUp;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Data.Model;

namespace Zenrira.Data
{
    public class DependencyRegister
    {
        public static void Register(IServiceCollection services, string connectionString)
        {
            services.AddDbContext<SyrorelContext>(o => o.UseSqlServer(connectionString),
                ServiceLifetime.Scoped, ServiceLifetime.Scoped);

            // Runs, before returning, every embedded SQL script not yet recorded in DbUp's
            // journal, in name order, so the database must be reachable here; a failed upgrade
            // throws, so the program does not start on a broken schema.
            var upgrader =
                DeployChanges.To.SqlDatabase(connectionString)
                .WithScriptsEmbeddedInAssembly(Assembly.GetExecutingAssembly())
                .LogToConsole()
                .Build();

            var result = upgrader.PerformUpgrade();
            if (!result.Successful)
                throw new ApplicationException("Az adatbázis frissítése nem sikerült", result.Error);
        }
    }
}
