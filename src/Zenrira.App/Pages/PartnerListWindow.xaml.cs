/*
 * Partner list that can act as a picker. When its view model reports a selection, the chosen
 * partner's id is stored in SelectedID and the window closes, so the caller can read the id.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.App.ViewModels;
using System.Windows;
using System.Windows.Input;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for PartnerListWindow.xaml
    /// </summary>
    public partial class PartnerListWindow : Window
    {
        private readonly PartnerListViewModel _viewModel;
        public int SelectedID { get; set; }
        public bool SelectionMode { get; set; }

        public PartnerListWindow(PartnerListViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Copied in Loaded rather than in the constructor, so a SelectionMode that the caller
            // sets after construction and before showing still reaches the view model.
            _viewModel.SelectionMode = SelectionMode;

            _viewModel.ItemSelected += _viewModel_ItemSelected;
        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            _viewModel.DoubleClickCommand.Execute(null);
        }

        private void _viewModel_ItemSelected(object? sender, ItemSelectedEventArgs e)
        {
            // SelectedID stays 0 if the window is closed without a selection.
            SelectedID = _viewModel.SelectedItem.partner_id;
            this.Close();
        }
    }
}
