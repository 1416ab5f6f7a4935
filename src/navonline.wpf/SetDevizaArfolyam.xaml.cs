using System.Windows;

namespace navonline.wpf;

/// <summary>
/// Interaction logic for SetDevizaArfolyam.xaml
/// </summary>
public partial class SetDevizaArfolyam : Window
{
    public decimal Arfolyam { get; set; }
    public bool ResultOK { get; set; }

    public SetDevizaArfolyam()
    {
        InitializeComponent();
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        decimal testdec = 0;
        // Parses with the current culture. Unparseable text keeps the dialog open.
        if (decimal.TryParse(arfolyam.Text.Trim(), out testdec))
        {
            Arfolyam=testdec;   
            ResultOK = true;
            Close();
        }
    }

    private void Cancel_Click(object sender, RoutedEventArgs e)
    {
        ResultOK = false;
        Close();
    }
}
