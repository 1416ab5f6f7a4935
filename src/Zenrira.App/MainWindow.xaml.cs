/*
 * Code-behind for the main window, which takes its view model and logger from the container. It
 * also hooks the AppDomain unhandled-exception event to log the error and show it in a message
 * box. A double-click on the list opens the selected document for editing, and the exit item
 * closes the window.
 */
using Microsoft.Extensions.Logging;
using Zenrira.App.ViewModels;
using System.Windows;
using System.Windows.Input;

namespace Zenrira.App
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly ILogger<MainWindow> _logger;
        private readonly MainWindowViewModel _viewModel;
        public MainWindow(ILogger<MainWindow> logger, MainWindowViewModel viewModel)
        {
            // Every unhandled exception in the AppDomain goes through this window's handler, so it
            // is both logged and shown to the user.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // DataContext is set before InitializeComponent, so the XAML bindings find the view
            // model as soon as they are created.
            DataContext = viewModel;
            InitializeComponent();
            _logger = logger;
            _viewModel = viewModel;
            _logger.LogWarning("program started");
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            _logger.LogError(e.ExceptionObject as Exception, "Hiba történt");
            MessageBox.Show(e.ExceptionObject.ToString(), "Hiba történt", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The view model does nothing when no row is selected.
            _viewModel.EditSelectedBizonylat();
        }
        private void ExitApp_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
