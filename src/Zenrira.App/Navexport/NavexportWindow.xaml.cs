/*
 * Code-behind that sets the export view model as data context before the XAML is loaded.
 */
using System.Windows;
using syrorel_nav_export.ViewModels;

namespace syrorel_nav_export
{
    public partial class NavexportWindow : Window
    {
        public NavexportWindow(NavexportViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
