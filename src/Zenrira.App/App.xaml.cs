/*
 * Builds the application's configuration, service container and logging, then sets the Hungarian
 * culture and shows the main window. The constructor reads appsettings.json from the working
 * directory, may override the NAV address in HttpUtil, and registers every layer's services into
 * one container. OnStartup runs after that, so the main window it resolves can already get all its
 * dependencies. Logging writes warnings and above to the Windows event log and to a daily file
 * under local application data.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Zenrira.App;
using Zenrira.Bll;
using Zenrira.Data;
using Zenrira.Dataproviders;
using Zenrira.Document;
using Zenrira.Nav.Core.Http;
using Zenrira.Nav.Syrorel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Markup;

namespace Zenrira.App
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Built once in the constructor and used in OnStartup to resolve the main window.
        /// </summary>
        private ServiceProvider? serviceProvider;

        public System.IServiceProvider ServiceProvider { get; private set; }
        public IConfiguration Configuration { get; private set; }

        /// <summary>
        /// The company id passed to every list, edit and print call in this program.
        /// </summary>
        public const int ActualCegId = 1;

        public App()
        {
            // With optional set to false, a missing appsettings.json in the current directory
            // throws here, so the app fails before any window exists.
            var builder = new ConfigurationBuilder()
                .SetBasePath(Directory.GetCurrentDirectory())
                .AddJsonFile("appsettings.json", optional: false, reloadOnChange: true);
            Configuration = builder.Build();
            // An empty NavApi keeps the NAV address HttpUtil chooses itself.
            if (!string.IsNullOrEmpty(Configuration["NavApi"]))
                HttpUtil.api = Configuration["NavApi"];

            var services = new ServiceCollection();
            // This must come after Configuration is built, because registration reads the "main"
            // connection string and the logging setup from it.
            ConfigureServices(services);
            serviceProvider = services.BuildServiceProvider();
        }

        private void ConfigureServices(ServiceCollection services)
        {
            // GetConnectionString returns null when there is no "main" entry, and that null is
            // passed on to the data layer's registration.
            var connectionString = Configuration.GetConnectionString("main");

            // memory cache
            services.AddMemoryCache();

            // Register the window service
            DependencyRegister.Register(services);
            // Each layer adds its own services and AutoMapper profiles to the same collection, so
            // one provider can resolve types across all of them.
            AutomapperAppConfig.Configure(services);
            Bll.DependencyRegister.Register(services);
            Nav.Syrorel.DependencyRegister.Register(services);
            Data.DependencyRegister.Register(services, connectionString);
            Dataproviders.DependencyRegister.Register(services);
            Dataproviders.AutomapperConfig.Configure(services);
            navonline.wpf.DependencyRegister.Register(services);
            Zenrira.Document.DependencyRegister.Register(services);
            ConfigureLogging(services);
        }

        /// <summary>
        /// Eldönti, hogy az eventlog és a naplófájl is létrejöjjön
        /// </summary>
        /// <param name="services">DI container</param>
        private static void ConfigureLogging(ServiceCollection services)
        {
            // Létrehoz egy könyvtárat, ha nem létezi
            var logfilepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zenrira");
            if (!Directory.Exists(logfilepath))
            {
                Directory.CreateDirectory(logfilepath);
            }
            // A naplófájl neve
            var logfile = Path.Combine(logfilepath, "log-{Date}.txt");

            // The Microsoft and System categories are cut to Warning. The file sink also starts at
            // Warning, and the file logger fills in the {Date} token in the file name.
            services.AddLogging((o) =>
            {
                o.AddEventLog()
                    .AddFilter("Microsoft", Microsoft.Extensions.Logging.LogLevel.Warning)
                    .AddFilter("System", Microsoft.Extensions.Logging.LogLevel.Warning)
                    .AddFile(logfile, minimumLevel: Microsoft.Extensions.Logging.LogLevel.Warning);
            });
        }
        protected override void OnStartup(StartupEventArgs e)
        {
            // WPF bindings ignore the thread culture unless the Language metadata is overridden.
            // Setting both makes numbers and dates show in hu-HU format everywhere. This runs
            // before the main window is built, so it covers every element.
            var hungarianCulture = new CultureInfo("hu-HU");
            Thread.CurrentThread.CurrentCulture = hungarianCulture;
            Thread.CurrentThread.CurrentUICulture = hungarianCulture;
            CultureInfo.DefaultThreadCurrentCulture = hungarianCulture;
            CultureInfo.DefaultThreadCurrentUICulture = hungarianCulture;
            CultureInfo.CurrentCulture = hungarianCulture;
            FrameworkElement.LanguageProperty.OverrideMetadata(
                   typeof(FrameworkElement),
                   new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

            // MainWindow is a singleton, and resolving it also builds its view model, which loads
            // the document list at once.
            var mainWindow = serviceProvider.GetService<MainWindow>()!;
            mainWindow.Show();
        }
    }

}
