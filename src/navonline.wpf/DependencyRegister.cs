/*
 * Registers the main window and its view model as transient services, so the container builds a
 * fresh view model and passes it to each new MainWindow through its constructor.
 */
using Microsoft.Extensions.DependencyInjection;
using navonline.wpf.Viewmodels;

namespace navonline.wpf
{
    public class DependencyRegister
    {
        public static void Register(IServiceCollection services)
        {
            services.AddTransient<MainWindow>();
            services.AddTransient<MainWindowViewModel>();

        }
    }
}
