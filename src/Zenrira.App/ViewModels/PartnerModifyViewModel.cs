/*
 * Edit form for one partner: id 0 starts an empty t_partner, any other id loads it for the current
 * company. It also supplies three lookup lists: the company's payment methods, three fixed partner
 * types and the price names from IArManager. Save sends the record to UpdatePartner for new and
 * existing partners alike, then closes the window.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;

namespace Zenrira.App.ViewModels;
public class PartnerModifyViewModel : ModifyViewModelBase
{
    private readonly IPartnerDataprovider _partnerDataprovider;
    private readonly IArManager _arManager;

    public t_partner item { get; set; }
    public List<t_fizetesimod> fizetesimodok { get; set; }
    public List<VatStatusType> partnertipusok { get; set; } = [];
    public List<ArnevDto> Arnevek { get; set; }

    public PartnerModifyViewModel(Window containerWindow, IPartnerDataprovider partnerDataprovider, IFizmodDataprovider fizmodDataprovider, IArManager arManager, int itemId) : base(containerWindow)
    {
        item = (itemId == 0) ? new t_partner() : partnerDataprovider.GetPartnerById(App.ActualCegId, itemId);
        _partnerDataprovider = partnerDataprovider;
        _arManager = arManager;
        fizetesimodok = fizmodDataprovider.GetAll(App.ActualCegId).ToList();
        // Fixed options built in code with ids 0 to 2: domestic company, other (foreign) and
        // private person.
        partnertipusok.Add(new VatStatusType() { tipus_id = 0, tipus_nev = "Belföldi Cég" });
        partnertipusok.Add(new VatStatusType() { tipus_id = 1, tipus_nev = "Egyéb (Külföldi)" });
        partnertipusok.Add(new VatStatusType() { tipus_id = 2, tipus_nev = "Magánszemély" });
        Arnevek = _arManager.GetArnevek(App.ActualCegId);
    }

    protected override void SaveCommandExecute(object o)
    {
        // The same call is used whether item came from the provider or was created new with id 0.
        _partnerDataprovider.UpdatePartner(App.ActualCegId, item);
        _containerWindow.Close();
    }
}

/// <summary>
/// Id and label pair used as an option in the partner type list.
/// </summary>
public class VatStatusType
{
    public int tipus_id { get; set; }
    public string tipus_nev { get; set; }
}
