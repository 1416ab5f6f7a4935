/*
 * Lists the documents that ListKapcsolhatoSzallito returns for PartnerId and SearchText, and lets
 * the user tick rows through their isselected flag. SelectedBizonylat gives the ids of the ticked
 * rows. DoneCommand also marks the current row and then raises SelectionDone, after which the
 * subscriber reads the ids.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Windows.Input;

namespace Zenrira.App.ViewModels;
public class SzallitoSelectBigViewModel : ViewModelBase
{
    private readonly IBizonylatDataprovider _bizonylatDataprovider;


    public BizonylatListDto SelectedItem { get; set; }

    public int PartnerId { get; set; }
    private string _searchText;
    public string SearchText
    {
        get { return _searchText; }
        // The setter neither notifies nor searches; a new text takes effect only through
        // SearchCommand.
        set
        {
            _searchText = value;
        }
    }

    public List<int> SelectedBizonylat
    {
        get
        {
            // Recomputed on every read from the current isselected flags, in list order.
            return BizonylatList.Where(p => p.isselected).Select(o => o.bizfej_id).ToList();
        }
    }

    public ICommand SearchCommand { get; set; }
    public ICommand DoneCommand { get; set; }

    public SzallitoSelectBigViewModel(IBizonylatDataprovider bizonylatDataprovider)
    {
        _bizonylatDataprovider = bizonylatDataprovider;

        // This first query runs with PartnerId 0 and SearchText null, since callers can set them
        // only after construction; SearchCommand has to run again to use their values.
        refreshData();
        DoneCommand = new RelayCommand(o => OnDone());

        SearchCommand = new RelayCommand(o => refreshData());


    }
    public List<BizonylatListDto> BizonylatList { get; set; }

    private void refreshData()
    {
        BizonylatList = _bizonylatDataprovider.ListKapcsolhatoSzallito(App.ActualCegId, PartnerId, SearchText);
        OnPropertyChanged(() => BizonylatList);
    }


    public event EventHandler<int> SelectionDone;


    protected virtual void OnDone()
    {
        // With no subscriber, the current row is not marked either.
        if (SelectionDone != null)
        {
            //ha dupla sorra nyomtak be, akkor a beallitas nem erintette a celItem rekordot, de nem volt selectedItem sem.
            var so = SelectedItem == null ? null : BizonylatList.FirstOrDefault(b => b.bizfej_id == SelectedItem.bizfej_id);
            if (so != null)
            {
                so.isselected = true;
            }
            // The event carries no data (null sender, 0); subscribers get the result from
            // SelectedBizonylat.
            SelectionDone(null, 0);
        }

    }
}
