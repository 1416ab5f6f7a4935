/*
 * Edits one payment method. Its tipus enum is exposed as the int SelectedFiztipus so it can be
 * matched against the list of named types, and it is converted back when saved.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.App.Pages;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;

namespace Zenrira.App.ViewModels;
public class FizetesimodModifyViewModel : ModifyViewModelBase
{
    private readonly IFizmodDataprovider _fizmodDataprovider;

    public t_fizetesimod Item { get; set; }

    public int SelectedFiztipus { get; set; }
    public List<ItemWithName> FizetesimodTipusok { get; set; } = new List<ItemWithName> { };

    public FizetesimodModifyViewModel(Window containerWindow, IFizmodDataprovider fizmodDataprovider, int id) : base(containerWindow)
    {
        _fizmodDataprovider = fizmodDataprovider;
        // Only entries with Id 0 or above are offered; the document search view uses the
        // unfiltered list and treats -1 as no filter.
        FizetesimodTipusok = _fizmodDataprovider.FizetesTipusok.Where(o => o.Id >= 0).ToList();
        Item = id == 0 ? new t_fizetesimod() : _fizmodDataprovider.GetById(App.ActualCegId, id);
        // For a new record this is the default value of the enum cast to int.
        SelectedFiztipus = (int)Item.tipus;
    }

    protected override void SaveCommandExecute(object o)
    {
        // The cast does no range check, so any int stored by the view becomes a FizetesimodTipus
        // value.
        Item.tipus = (FizetesimodTipus)SelectedFiztipus;
        _fizmodDataprovider.Save(App.ActualCegId, Item);
        _containerWindow.Close();
    }
}
