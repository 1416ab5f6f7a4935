/*
 * Window bound to ArkarbantartoListViewModel as its data context. SetBizonylatId lets the opener
 * hand a document id to that view model after the window is constructed.
 */
using Zenrira.App.ViewModels;
using System.Windows;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for ArkarbantartoListWindow.xaml
    /// </summary>
    public partial class ArkarbantartoListWindow : Window
    {
        private readonly ArkarbantartoListViewModel _viewModel;

        public ArkarbantartoListWindow(ArkarbantartoListViewModel viewModel)
        {
            this.DataContext = viewModel;
            InitializeComponent();
            this._viewModel = viewModel;
        }

        public void SetBizonylatId(int cegid,int bizonylatId)
        {
           _viewModel.SetBizonylatId(bizonylatId);
        }
    }
}
