/*
 * Window bound to KeszpenzVisszaViewModel. The opener passes in a value through the Fizetendo
 * property.
 */
using System.Windows;
using System.Windows.Controls;
using Zenrira.App.ViewModels;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for KeszpenzVisszaWindow.xaml
    /// </summary>
    public partial class KeszpenzVisszaWindow : Window
    {
        private readonly KeszpenzVisszaViewModel _viewModel;
        private int _fizetendo;

        public int Fizetendo
        {
            get => _fizetendo;
            // Each assignment stores the value and copies it to the view model right away, so
            // setting it here keeps both sides equal.
            set
            {
                _fizetendo = value;
                _viewModel.Fizetendo = _fizetendo;
            }
        }


        public KeszpenzVisszaWindow(KeszpenzVisszaViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
        }
    }
}
