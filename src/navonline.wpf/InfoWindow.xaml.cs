using System.Windows;
using navonline.wpf.Viewmodels;

namespace navonline.wpf;

/// <summary>
/// Interaction logic for InfoWindow.xaml
/// </summary>
public partial class InfoWindow : Window
{
    public InfoWindow()
    {
        InitializeComponent();
        // The view model is created here directly, not resolved from the service container.
        DataContext = new InfoWindowViewModel();
    }
}
