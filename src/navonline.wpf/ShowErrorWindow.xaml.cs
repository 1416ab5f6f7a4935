/*
 * Displays a NAV error response. Callers must call SetData before showing the window, because
 * SetData creates the view model that the bindings read.
 */
using System.Windows;
using navonline.wpf.Viewmodels;
using Zenrira.Nav.Core.NAVClasses;

namespace navonline.wpf;

/// <summary>
/// Interaction logic for ShowErrorWindow.xaml
/// </summary>
public partial class ShowErrorWindow : Window
{
    public ShowErrorWindow()
    {
        InitializeComponent();
    }

    public void SetData(GeneralErrorResponse errorResponse)
    {
        DataContext = new ShowErrorWindowViewModel(errorResponse);
    }
}
