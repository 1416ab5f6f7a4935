/*
 * Settings window backed by its view model, which decides when the window may close by raising
 * WindowCanBeClosed.
 */
using Zenrira.App.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for RendszerparameterWindow.xaml
    /// </summary>
    public partial class RendszerparameterWindow : Window
    {
        private readonly RendszerparameterViewModel _viewModel;

        public RendszerparameterWindow(RendszerparameterViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            // Subscribing in the constructor keeps the handler in place for the window's whole
            // life, so the view model can close the window at any time.
            _viewModel.WindowCanBeClosed += _viewModel_WindowCanBeClosed;
            DataContext = _viewModel;
        }

        private void _viewModel_WindowCanBeClosed(object? sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
