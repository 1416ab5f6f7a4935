using Zenrira.App.ViewModels;
using System.Windows;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for ArkarbantartoWindow.xaml
    /// </summary>
    public partial class ArkarbantartoWindow : Window
    {
        private readonly ArkarbantartoViewModel _viewModel;

        /// <summary>
        /// The view model is stored before InitializeComponent, and the close handler is subscribed
        /// after.
        /// </summary>
        public ArkarbantartoWindow(ArkarbantartoViewModel viewModel)
        {
            this.DataContext = viewModel;
            _viewModel = viewModel;
            InitializeComponent();
            _viewModel.WindowCanBeClosed+=_viewModel_WindowCanBeClosed;
        }

        private void _viewModel_WindowCanBeClosed(object? sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both the company id and the item id are passed on unchanged to the view model.
        /// </summary>
        public void SetCikkId(int cegid, int cikk_id)
        {
            _viewModel.SetCikkId(cegid,cikk_id);
        }
    }
}
