/*
 * Searches past documents (bizonylat) by date range, partner, free text, document type and payment
 * method type, and sums their fizetendo into TotalOsszesen. Results reload in the constructor, on
 * SearchCommand, after a storno and after a document is edited in a dialog. Storno asks for
 * confirmation, asks IBizonylatManager to reverse the selected document as of today, shows the
 * returned message on failure, and reloads either way.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.App.Helpers;
using Zenrira.App.Pages;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;
using System.Windows.Input;

namespace Zenrira.App.ViewModels;
public class RegebbiBizonylatokViewModel : ListViewModelBase
{
    private readonly IBizonylatDataprovider _bizonylatDataprovider;
    private readonly IWindowService _windowService;
    private readonly IBizonylatManager _bizonylatManager;

    public List<BizonylatListDto> BizonylatList { get; set; }
    public BizonylatListDto SelectedItem { get; set; }

    public ICommand StornoCommand { get; set; }
    public ICommand SearchCommand { get; set; }
    public ICommand OpenCommand { get; set; }
    public int fizetesimod_id { get; set; }
    public int partner_id { get; set; }
    public DateTime datum1 { get; set; }
    public DateTime datum2 { get; set; }
    public IFizmodDataprovider _fizmodDataprovider { get; }
    public decimal TotalOsszesen { get; set; }
    public string SelectedBiztipus { get; set; }
    public List<ItemWithName> FizetesimodTipusok { get; set; } = [];
    /// <summary>
    /// -1 means no filter and is sent as null in ReloadData.
    /// </summary>
    public int SelectedFiztipus { get; set; } = -1;
    public Dictionary<string, string> BizonylatTipusok { get; set; } = [];

    public RegebbiBizonylatokViewModel(IBizonylatDataprovider bizonylatDataprovider, IFizmodDataprovider fizmodDataprovider, IWindowService windowService, IBiztipusDataprovider biztipusDataprovider, IBizonylatManager bizonylatManager)
    {
        // Both bounds start at today, so the first search uses a single day.
        datum1 = DateTime.Today;
        datum2 = DateTime.Today;
        FizetesimodTipusok = fizmodDataprovider.FizetesTipusok;
        _bizonylatDataprovider = bizonylatDataprovider;
        _fizmodDataprovider = fizmodDataprovider;
        _windowService = windowService;
        _bizonylatManager = bizonylatManager;
        // An entry with an empty key and the label "(Mind)" is added to the dictionary the
        // provider returned; Add throws if that dictionary already has an empty key.
        BizonylatTipusok = biztipusDataprovider.List(App.ActualCegId);
        BizonylatTipusok.Add("", "(Mind)");
        // Runs before the commands are created, using the default filters: partner_id 0,
        // SelectedBiztipus null and SelectedFiztipus -1.
        ReloadData();

        StornoCommand = new RelayCommand(o =>
        {
            if (SelectedItem != null)
            {

                if (MessageBox.Show("Biztosan sztornózza a megadott bizonylatot ?", "Kérdés", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The reversal is dated today, whatever the dates of the search.
                    var res = _bizonylatManager.BizonylatStorno(App.ActualCegId, new BizonylatStornoParam { bizonylatid = SelectedItem.bizfej_id, datum = DateTime.Today });
                    if (!res.Success)
                    {
                        MessageBox.Show(res.Message, "Nem sikerült a bizonylat sztornója", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    // Runs after both success and failure, so the list always shows the state
                    // after the attempt.
                    ReloadData();
                }
            }
        });
        SearchCommand = new RelayCommand(r => ReloadData());
        OpenCommand = new RelayCommand(r => EditSelectedBizonylat());
    }

    public void EditSelectedBizonylat()
    {
        if (SelectedItem != null)
        {
            // The list reloads after the dialog returns, so edits appear without a new search.
            _windowService.ShowEditDialog<BizonylatModifyWindow>(SelectedItem.bizfej_id);
            ReloadData();
        }
    }

    private void ReloadData()
    {
        BizonylatList = _bizonylatDataprovider.List(App.ActualCegId, new BizonylatSearchParam
        {
            datum1 = datum1,
            datum2 = datum2,
            partnerid = partner_id,
            searchtext = SearchText,
            biztipus = SelectedBiztipus,
            fizetesimod_tipus = SelectedFiztipus == -1 ? null : (FizetesimodTipus)SelectedFiztipus

        });

        // An empty result sums to 0; the total is published before the list.
        TotalOsszesen = BizonylatList.Sum(b => b.fizetendo);
        OnPropertyChanged(() => TotalOsszesen);
        OnPropertyChanged(() => BizonylatList);
    }
}
