/*
 * Offers five fixed reason codes, each mapped to a display label, for the view to choose from into
 * Indoklas; OkCommand only signals that the window may close.
 */
using Laky.Core.Wpf.Wpf;
using System.Windows.Input;

namespace Zenrira.App.ViewModels;
public class NullasafaIndoklasViewModel : ViewModelBase
{
    public ICommand OkCommand { get; set; }
    public Dictionary<string, string> Indoklasok { get; set; } = [];

    public NullasafaIndoklasViewModel()
    {
        OkCommand = new RelayCommand(o => OnWindowCanBeClosed());
        Indoklasok.Add("FORD", "Forditott áfa");
        Indoklasok.Add("AAM", "Alanyi adómentes");
        Indoklasok.Add("TAM", "Tárgyi adómentes");
        Indoklasok.Add("KBAET", "EU-n belüli értékesítés");
        Indoklasok.Add("EAM", "EU-n kivüli értékesítés");

    }
    /// <summary>
    /// Not set here; it stays null until the view assigns it.
    /// </summary>
    public string Indoklas { get; set; }
}
