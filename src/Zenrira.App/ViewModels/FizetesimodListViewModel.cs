/*
 * Lists the payment methods (fizetesimod) of the current company. The list reloads in the
 * constructor and after each new or modify dialog closes. LoadData here runs synchronously without
 * a debounce and does not use SearchText.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.App.Pages;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.App.ViewModels;
public class FizetesimodListViewModel : ListViewModelBase
{
    private readonly IFizmodDataprovider _fizmodDataprovider;

    public List<t_fizetesimod> Items { get; set; }
    public t_fizetesimod SelectedItem { get; set; }

    public FizetesimodListViewModel(IFizmodDataprovider fizmodDataprovider)
    {
        _fizmodDataprovider = fizmodDataprovider;

        this.NewItemCommand = new RelayCommand(o =>
        {
            var modifyWindow = new FizetesimodModifyWindow(0, fizmodDataprovider);
            modifyWindow.ShowDialog();
            // The reload follows ShowDialog, so any save made in the dialog is shown once it
            // closes.
            LoadData();
        });

        this.ModifyCommand = new RelayCommand(o =>
        {
            // Modify does nothing without a selected row.
            if (SelectedItem != null)
            {
                var modifyWindow = new FizetesimodModifyWindow(SelectedItem.fizetesimod_id, fizmodDataprovider);
                modifyWindow.ShowDialog();
                LoadData();
            }
        });
        LoadData();
    }

    protected override void LoadData()
    {
        // GetAll replaces the whole list, and the notification makes the binding pick up the new
        // instance.
        Items = _fizmodDataprovider.GetAll(App.ActualCegId);
        OnPropertyChanged(() => Items);

    }
}
