/*
 * Window for picking a document. When the view model raises SelectionDone, the id it carries is
 * stored in SelectedBizonylatId and the window closes, leaving the id for the opener to read.
 */
using System.Windows;
using System.Windows.Controls;
using Zenrira.App.ViewModels;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for BizonylatSelectWindow.xaml
    /// </summary>
    public partial class BizonylatSelectWindow : Window
    {
        private readonly BizonylatSelectViewModel _viewModel;
        /// <summary>
        /// Stays 0 unless the opener sets it or a SelectionDone event arrives.
        /// </summary>
        public int SelectedBizonylatId { get; set; }
        public BizonylatSelectWindow(BizonylatSelectViewModel bizonylatSelectViewModel )
        {
            _viewModel = bizonylatSelectViewModel;
            DataContext = _viewModel;
            _viewModel.SelectionDone += _viewModel_SelectionDone;
            InitializeComponent();
        }

        private void _viewModel_SelectionDone(object? sender, int e)
        {
            this.SelectedBizonylatId = e;
            Close();
        }
    }
}
