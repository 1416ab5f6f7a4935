/*
 * Barcode entry window that keeps keyboard focus in textBox. Focus goes there when the window
 * loads and again each time the view model raises OnBarcodeSelected, so the next entry lands in
 * the same box without a click.
 */
using System.Windows;

using System.Windows.Controls;
using Zenrira.App.ViewModels;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for BarcodeInputWindow.xaml
    /// </summary>
    public partial class BarcodeInputWindow : Window
    {
        public readonly BarcodeInputViewModel _viewModel;

        public BarcodeInputWindow(BarcodeInputViewModel viewModel)
        {
            // The data context is set before InitializeComponent, so bindings already see the view
            // model while the XAML loads.
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.OnBarcodeSelected += _viewModel_OnBarcodeSelected;

        }

        private void _viewModel_OnBarcodeSelected(object? sender, BarcodeSelectedEventArg e)
        {
            textBox.Focus();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            textBox.Focus();
        }
    }
}
