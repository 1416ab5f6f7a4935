/*
 * Modal prompt for a tax number. OK stores the trimmed text in taxnum and sets ResultOK, and
 * Cancel clears ResultOK. Callers read both after the dialog closes.
 */
using System.Windows;

namespace navonline.wpf;

/// <summary>
/// Interaction logic for SetTaxNumber.xaml
/// </summary>
public partial class SetTaxNumber : Window
{
    public string taxnum { get; set; }
    /// <summary>
    /// Closing through the window frame leaves this at its default, false.
    /// </summary>
    public bool ResultOK { get; set; }

    public SetTaxNumber()
    {
        InitializeComponent();
        taxnumber.Text = taxnum;
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {
        taxnum = taxnumber.Text.Trim();
        ResultOK = true;
        Close();
    }

    private void Cancel_Click(object sender, RoutedEventArgs e)
    {
        ResultOK = false;
        Close();
    }
}
