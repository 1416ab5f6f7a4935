/*
 * Computes the change due on a cash payment as Visszajaro = Fizetett - Fizetendo.
 */
using Laky.Core.Wpf.Wpf;

namespace Zenrira.App.ViewModels;
public class KeszpenzVisszaViewModel : ViewModelBase
{
    public int Fizetendo
    {
        get { return _fizetendo; }
        set { _fizetendo = value; OnPropertyChanged(() => Fizetendo); }
    }

    public int Visszajaro { get; set; }
    private int _fizetett, _fizetendo;

    public int Fizetett
    {
        get { return _fizetett; }
        // Recalculated only when Fizetett is set: Fizetendo 1500 and Fizetett 2000 give 500,
        // underpaying gives a negative value, and changing Fizetendo later leaves Visszajaro
        // unchanged.
        set { _fizetett = value; Visszajaro = _fizetett - Fizetendo; OnPropertyChanged(() => Visszajaro); }
    }

    public KeszpenzVisszaViewModel()
    {
    }
}
