/*
 * Edit window bound to GyariszamokModifyViewModel. It subscribes to the view model's
 * WindowCanBeClosed event and closes itself when the event fires, so the view model controls when
 * editing ends.
 */
using Laky.Core.Wpf.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for GyariszamModifyWindow.xaml
    /// </summary>
    public partial class GyariszamModifyWindow : Window
    {
        public readonly GyariszamokModifyViewModel _viewModel;
        public GyariszamModifyWindow(GyariszamokModifyViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.WindowCanBeClosed += _viewModel_WindowCanBeClosed;
        }

        private void _viewModel_WindowCanBeClosed(object? sender, EventArgs e)
        {
            Close();
        }
    }
}
