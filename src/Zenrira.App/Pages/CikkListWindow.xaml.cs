/*
 * Searchable item list window that can also act as a picker. The opener sets SelectionMode, which
 * is copied to the view model on load. When the view model then raises ItemSelected, the chosen
 * item's cikk_id goes into SelectedID and the window closes.
 */
using Zenrira.App.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for CikkListWindow.xaml
    /// </summary>
    public partial class CikkListWindow : Window
    {
        private readonly CikkListViewModel _viewModel;


        public CikkListWindow(CikkListViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
            searchbox.Focus();
        }


        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            _viewModel.DoubleClickCommand.Execute(null);
        }

        public int SelectedID { get; set; }
        public bool SelectionMode { get; set; }

        /// <summary>
        /// The copy happens only here, so SelectionMode has to be set before the window loads;
        /// later changes do not reach the view model.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _viewModel.SelectionMode = SelectionMode;
            _viewModel.ItemSelected += _viewModel_ItemSelected;
        }

        private void _viewModel_ItemSelected(object? sender, Laky.Core.Wpf.Wpf.ItemSelectedEventArgs e)
        {
            SelectedID = _viewModel.SelectedItem.cikk_id;
            this.Close();
        }
    }
}
