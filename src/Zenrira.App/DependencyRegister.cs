/*
 * Registers the WPF layer in the dependency container: the window and UI services, the main
 * window, and each window with its view model. The window and UI services and the main window are
 * singletons, shared for the whole run. Every other window and view model is transient, so each
 * request gives a fresh instance with its own state. It also registers the NAV export window and
 * view model and the export data provider that view needs. App's constructor calls Register along
 * with the other layers' registrations before the provider is built.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.Helpers;
using Zenrira.App.Pages;
using Zenrira.App.Services;
using Zenrira.App.ViewModels;
using Syrorel.Navexp.Dataprovider;

namespace Zenrira.App
{
    public class DependencyRegister
    {
        public static void Register(IServiceCollection services)
        {
            // Register the window service
            services.AddSingleton<IWindowService, WindowService>();
            services.AddSingleton<IUIService, UIService>();
            // One main window lives for the whole app, and App.OnStartup resolves it.
            services.AddSingleton<MainWindow>();
            services.AddTransient<MainWindowViewModel>();
            // Transient: reopening a window builds a new window and view model, so no edits or
            // selection carry over from an earlier opening.
            services.AddTransient<ArkarbantartoWindow>();
            services.AddTransient<ArkarbantartoViewModel>();
            services.AddTransient<ArkarbantartoListWindow>();
            services.AddTransient<ArkarbantartoListViewModel>();
            services.AddTransient<PartnerListWindow>();
            services.AddTransient<PartnerListViewModel>();
            services.AddTransient<CikkListWindow>();
            services.AddTransient<CikkListViewModel>();
            services.AddTransient<BizonylatModifyWindow>();
            services.AddTransient<BizonylatModifyViewModel>();
            services.AddTransient<SzallitoSelectWindow>();
            services.AddTransient<SzallitoSelectViewModel>();
            services.AddTransient<SzallitoSelectBigWindow>();
            services.AddTransient<SzallitoSelectBigViewModel>();
            services.AddTransient<RegebbiBizonylatokWindow>();
            services.AddTransient<RegebbiBizonylatokViewModel>();
            services.AddTransient<FizetesimodListWindow>();
            services.AddTransient<FizetesimodListViewModel>();
            services.AddTransient<FizetesimodModifyWindow>();
            services.AddTransient<FizetesimodModifyViewModel>();
            services.AddTransient<RendszerparameterWindow>();
            services.AddTransient<RendszerparameterViewModel>();
            services.AddTransient<BizonylatKiegyenlitesWindow>();
            services.AddTransient<BizonylatKiegyenlitesViewModel>();
            services.AddTransient<BizonylatSelectWindow>();
            services.AddTransient<BizonylatSelectViewModel>();
            services.AddTransient<KeszpenzVisszaWindow>(); 
            services.AddTransient<KeszpenzVisszaViewModel>();
            services.AddTransient<NullasafaIndoklasWindow>();
            services.AddTransient<NullasafaIndoklasViewModel>();
            services.AddTransient<syrorel_nav_export.NavexportWindow>();
            services.AddTransient<syrorel_nav_export.ViewModels.NavexportViewModel>();
            // Supplies the data for the NAV export view model registered just above.
            services.AddTransient<IExportDataprovider, ExportDataprovider>();
        }
    }
}
