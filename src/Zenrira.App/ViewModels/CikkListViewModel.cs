/*
 * Backs a searchable list of items (cikk) loaded from ICikkDataprovider for the current company.
 * The list reloads in the constructor, on ListCommand, when ShowInactive changes and after each
 * edit or price dialog closes; reloads requested through the base class's LoadData go through a
 * 500 ms debounce. Each reload times the provider call and publishes the rows, the elapsed
 * milliseconds and the row count. When a row with its egyedi flag set is selected, egyedikeszlet
 * is filled with that item's entries from IKeszletDataprovider.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.App.Helpers;
using Zenrira.App.Pages;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Diagnostics;
using System.Windows.Input;

namespace Zenrira.App.ViewModels;
public class CikkListViewModel : ListViewModelBase
{
    private readonly ICikkDataprovider _cikkDataprovider;
    private readonly IKeszletDataprovider _keszletDataprovider;
    private readonly IWindowService _windowService;
    /// <summary>
    /// Used only by LoadData, so reloads requested through the base class pass through Debounce,
    /// while direct calls to _loaddata run at once.
    /// </summary>
    private DebounceDispatcher debounceTimer = new DebounceDispatcher();

    public List<CikkListDto> items { get; set; }

    public bool ShowInactive
    {
        get => _showInactive;
        // The setter reloads at once, without the debounce and without comparing the old and new
        // values, so assigning the current value still queries the provider.
        set
        {
            _showInactive = value;
            _loaddata();
        }
    }

    public ICommand ListCommand { get; private set; }
    public ICommand ArkarbantartasCommand { get; private set; }

    private CikkListDto _selectedItem;
    private bool _showInactive;

    public CikkListDto SelectedItem
    {
        get => _selectedItem;
        set
        {
            // The backing field is assigned before loadEgyediKeszlet runs, because that method
            // reads SelectedItem to get the id.
            _selectedItem = value;
            // A fresh collection replaces the old one on every change, so entries of the previous
            // selection are dropped; a null selection or a row with egyedi false leaves it empty.
            egyedikeszlet = new System.Collections.ObjectModel.ObservableCollection<Data.Model.t_keszletegyedi>();
            if (value != null && value.egyedi)
            {
                loadEgyediKeszlet();
            }
            OnPropertyChanged(() => egyedikeszlet);
            OnPropertyChanged(() => SelectedItem);
        }
    }
    public double Diff { get; set; }
    public int Count { get; set; }

    public CikkListViewModel(ICikkDataprovider cikkDataprovider, IKeszletDataprovider keszletDataprovider, IWindowService windowService)
    {
        _cikkDataprovider = cikkDataprovider ?? throw new ArgumentNullException(nameof(cikkDataprovider));
        _keszletDataprovider = keszletDataprovider;
        _windowService = windowService;
        // Calls _loaddata directly, so the list command skips the debounce applied in LoadData.
        ListCommand = new RelayCommand((object? o) => _loaddata());
        this.SelectCommand = new RelayCommand(SelectCommandExecute);
        this.NewItemCommand = new RelayCommand(o =>
        {
            // Id 0 opens the dialog for a new item; the reload after ShowDialog returns happens
            // whether the dialog saved, deleted or was closed.
            var modifyWindow = new CikkModifyWindow(0, _cikkDataprovider);
            modifyWindow.ShowDialog();
            _loaddata();
        });

        this.ModifyCommand = new RelayCommand(o =>
        {
            if (SelectedItem != null)
            {
                var modifyWindow = new CikkModifyWindow(SelectedItem.cikk_id, _cikkDataprovider);
                modifyWindow.ShowDialog();
                _loaddata();
            }
        });
        ArkarbantartasCommand = new RelayCommand(o =>
        {
            if (SelectedItem != null)
            {
                _windowService.ShowArkarbantarto(App.ActualCegId, SelectedItem.cikk_id);
                _loaddata();
            }
        });
        // The first load runs synchronously, so items is set before the view binds; SearchText and
        // ShowInactive still hold their defaults here.
        _loaddata();
    }

    private void _loaddata()
    {
        // Only the provider call is timed: the timestamp is taken before GetList, and
        // GetElapsedTime gives the span in milliseconds stored in Diff.
        var sw = Stopwatch.GetTimestamp();
        items = _cikkDataprovider.GetList(App.ActualCegId, new CikkSearchParam { searchtext = SearchText, showinactive = ShowInactive });
        Diff = Stopwatch.GetElapsedTime(sw).TotalMilliseconds;
        // Assumes GetList returns a list; Count is its row count after filtering by search text
        // and the inactive flag.
        Count = items.Count;
        OnPropertyChanged(() => items);
        OnPropertyChanged(() => Diff);
        OnPropertyChanged(() => Count);
    }
    protected override void LoadData()
    {
        // Several requests within the delay are handled by DebounceDispatcher; the partner list
        // uses 300 ms for the same purpose.
        debounceTimer.Debounce(500, _ => _loaddata());
    }

    private void SelectCommandExecute(object? o)
    {
        if (SelectedItem != null)
        {
            // Raises the base class's selection event with the cikk_id of the current row; nothing
            // is raised without a selection.
            OnItemSelected(new ItemSelectedEventArgs { ItemID = SelectedItem.cikk_id });
        }
    }


    public System.Collections.ObjectModel.ObservableCollection<Data.Model.t_keszletegyedi> egyedikeszlet { get; set; } = new System.Collections.ObjectModel.ObservableCollection<Data.Model.t_keszletegyedi>();

    private void loadEgyediKeszlet()
    {
        var list=_keszletDataprovider.GetEgyedi(SelectedItem.cikk_id);
        // Entries are added one by one to the collection the setter has just created, and that
        // setter raises the change notification afterwards.
        list.ToList().ForEach(i => egyedikeszlet.Add(i));

    }

}
