using System.Windows;

namespace navonline.wpf;

/// <summary>
/// Interaction logic for InprogressWindow.xaml
/// </summary>
public partial class InprogressWindow : Window
{
    /// <summary>
    /// Callers show this modelessly and close it themselves once their call returns or throws.
    /// </summary>
    public InprogressWindow()
    {
        InitializeComponent();
    }
}
