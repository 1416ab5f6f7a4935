/*
 * List window bound to FizetesimodListViewModel. A double-click on the list runs the view model's
 * DoubleClickCommand with a null parameter, so the view model decides what the click does.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.ViewModels;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for FizetesimodListWindow.xaml
    /// </summary>
    public partial class FizetesimodListWindow : Window
    {
        private readonly FizetesimodListViewModel _viewModel;

        public FizetesimodListWindow(FizetesimodListViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            _viewModel.DoubleClickCommand.Execute(null);
        }
    }
}
