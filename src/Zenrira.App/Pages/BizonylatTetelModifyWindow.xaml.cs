/*
 * Window for editing one document line with BizonylatTetelModifyViewModel. The view model gets a
 * back reference to this window through containerWindow, and on load focus moves into the
 * megnevezes control.
 */
using Laky.Core.Wpf.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.ViewModels;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for BizonylatTetelModifyWindow.xaml
    /// </summary>
    public partial class BizonylatTetelModifyWindow : Window
    {
        private BizonylatTetelModifyViewModel _viewModel;

        /// <summary>
        /// The setter only swaps the field. It does not update DataContext or the new view model's
        /// containerWindow.
        /// </summary>
        public BizonylatTetelModifyViewModel ViewModel
        {
            get => _viewModel;
            set => _viewModel = value;
        }

        public BizonylatTetelModifyWindow(BizonylatTetelModifyViewModel viewModel)
        {
            this._viewModel = viewModel;
            _viewModel.containerWindow = this;
            this.DataContext = _viewModel;
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.megnevezes.SetFocusOnTextBox();
        }
    }
}
