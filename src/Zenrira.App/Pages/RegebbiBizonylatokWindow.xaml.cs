/*
 * List window for earlier documents that delegates its work to its view model; a double-click on
 * the list asks the view model to edit the selected entry.
 */
using Zenrira.App.ViewModels;
using System.Windows;
using System.Windows.Input;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for RegebbiBizonylatokWindow.xaml
    /// </summary>
    public partial class RegebbiBizonylatokWindow : Window
    {
        private readonly RegebbiBizonylatokViewModel _viewModel;

        public RegebbiBizonylatokWindow(RegebbiBizonylatokViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            // DataContext is set after InitializeComponent, and the bindings created by the XAML
            // pick it up when it changes.
            DataContext = _viewModel;
        }

        private void ListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _viewModel.EditSelectedBizonylat();
        }
    }
}
