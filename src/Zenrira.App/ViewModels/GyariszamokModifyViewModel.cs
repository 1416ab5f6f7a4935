/*
 * Collects serial numbers (gyariszam) for one item, starting from the entries passed in. Each add
 * turns the current barcode text into a new entry with quantity 1 and clears the input. OK only
 * signals that the window may close; the caller reads items afterwards.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Data.Model;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Zenrira.App.ViewModels;
public class GyariszamokModifyViewModel : ViewModelBase
{
    private readonly int _cikkid;


    public string barcode { get; set; }
    public ObservableCollection<t_biztetegyedi> items { get; set; }
    public ICommand AddGyariszamCommand { get; set; }
    public ICommand OkCommand { get; set; }

    public GyariszamokModifyViewModel(List<t_biztetegyedi> biztetegyedi, int cikkid)
    {
        // Entries go into a new collection, so adding here does not change the caller's list.
        items = [];
        biztetegyedi.ForEach(ke => items.Add(ke));
        _cikkid = cikkid;
        AddGyariszamCommand = new RelayCommand(addGyariszamCommand);
        OkCommand = new RelayCommand(o => OnWindowCanBeClosed());
    }

    private void addGyariszamCommand(object o)
    {
        // The barcode is taken as it stands, so an empty or repeated value is still added as its
        // own entry.
        items.Add(new t_biztetegyedi { gyariszam = barcode, mennyiseg = 1, cikk_id = _cikkid });
        barcode = "";
        OnPropertyChanged(() => barcode);
        OnPropertyChanged(() => items);
    }
}
