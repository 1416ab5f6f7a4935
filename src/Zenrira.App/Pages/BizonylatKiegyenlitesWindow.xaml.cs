/*
 * Window bound to BizonylatKiegyenlitesViewModel. The data context is assigned after
 * InitializeComponent, so the XAML's bindings resolve once the view model is set.
 */
using Zenrira.Dataproviders.Dtos;
using System.Windows;
using System.Windows.Controls;
using Zenrira.App.ViewModels;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for BizonylatKiegyenlitesWindow.xaml
    /// </summary>
    public partial class BizonylatKiegyenlitesWindow : Window
    {
        private readonly BizonylatKiegyenlitesViewModel _viewModel;

        public BizonylatKiegyenlitesWindow(BizonylatKiegyenlitesViewModel viewModel)
        {
            InitializeComponent();

            this._viewModel = viewModel;
            this.DataContext = _viewModel;
        }
    }
}
