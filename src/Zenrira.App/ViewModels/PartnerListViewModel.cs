/*
 * Backs a searchable partner list loaded from IPartnerDataprovider for the current company. The
 * list loads directly in the constructor and on ListCommand, while LoadData and the reloads after
 * the edit dialogs go through a 300 ms debounce. Each reload times the provider call and publishes
 * the rows, the elapsed milliseconds and the count. SelectCommand raises the base selection event
 * with the partner id.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.App.Helpers;
using Zenrira.App.Pages;
using Zenrira.Bll.Interfaces;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Diagnostics;
using System.Windows.Input;

namespace Zenrira.App.ViewModels;
public class PartnerListViewModel : ListViewModelBase
{
    private DebounceDispatcher debounceTimer = new DebounceDispatcher();
    private readonly IPartnerDataprovider _partnerDataprovider;

    public List<PartnerListDTO> items { get; set; }
    public ICommand ListCommand { get; private set; }

    public PartnerListDTO SelectedItem { get; set; }
    public double Diff { get; set; }
    public int Count { get; set; }

    /// <summary>
    /// fizmodDataprovider and arManager are not stored in fields; the command lambdas capture them
    /// and pass them to each PartnerEditWindow.
    /// </summary>
    public PartnerListViewModel(IPartnerDataprovider partnerDataprovider, IFizmodDataprovider fizmodDataprovider, IArManager arManager)
    {
        _partnerDataprovider = partnerDataprovider;
        ListCommand = new RelayCommand(o => _loaddata());

        this.SelectCommand = new RelayCommand(SelectCommandExecute);
        this.NewItemCommand = new RelayCommand(o =>
        {
            var modifyWindow = new PartnerEditWindow(0, _partnerDataprovider, fizmodDataprovider, arManager);
            modifyWindow.ShowDialog();
            // This calls the debounced LoadData rather than _loaddata, so the refresh after the
            // dialog waits for the debounce.
            LoadData();
        });

        this.ModifyCommand = new RelayCommand(o =>
        {
            if (SelectedItem != null)
            {
                var modifyWindow = new PartnerEditWindow(SelectedItem.partner_id, _partnerDataprovider, fizmodDataprovider, arManager);
                modifyWindow.ShowDialog();
                LoadData();
            }
        });
        // The first load is direct, so items is set before the view binds.
        _loaddata();
    }



    protected override void LoadData()
    {

        debounceTimer.Debounce(300, _ => _loaddata());
    }

    private void _loaddata()
    {
        var sw = Stopwatch.GetTimestamp();
        // SearchText is passed unchanged; the provider does the filtering.
        items = _partnerDataprovider.GetPartnerList(App.ActualCegId, SearchText);
        Diff = Stopwatch.GetElapsedTime(sw).TotalMilliseconds;
        // Assumes GetPartnerList returns a list.
        Count = items.Count;
        OnPropertyChanged(() => items);
        OnPropertyChanged(() => Diff);
        OnPropertyChanged(() => Count);
    }

    private void SelectCommandExecute(object? o)
    {
        if (SelectedItem != null)
        {
            OnItemSelected(new ItemSelectedEventArgs { ItemID = SelectedItem.partner_id });
        }
    }
}
