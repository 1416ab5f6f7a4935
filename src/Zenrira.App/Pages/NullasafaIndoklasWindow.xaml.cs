/*
 * Dialog that collects a text through its view model. When the view model signals that the window
 * may close, the text is copied to Indoklas and the window closes, so the caller can read it after
 * ShowDialog.
 */
using Zenrira.App.ViewModels;
using System.Windows;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for NullasafaIndoklasWindow.xaml
    /// </summary>
    public partial class NullasafaIndoklasWindow : Window
    {
        private readonly NullasafaIndoklasViewModel _viewModel;

        public string Indoklas { get; set; }


        public NullasafaIndoklasWindow(NullasafaIndoklasViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.WindowCanBeClosed += _viewModel_WindowCanBeClosed;
        }

        private void _viewModel_WindowCanBeClosed(object? sender, System.EventArgs e)
        {
            // Copied before Close so that the value is already in place when ShowDialog returns to
            // the caller.
            Indoklas = _viewModel.Indoklas;
            Close();
        }
    }
}
