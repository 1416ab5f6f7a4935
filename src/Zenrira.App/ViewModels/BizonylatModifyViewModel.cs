/*
 * Drives the window that creates or edits one bizonylat. SetNewBizonylat or LoadBizonylat must run
 * first, because every command reads Bizonylat, and most of them also read Biztipus. The grid
 * binds to biztetItems, a working copy of the items. recalc writes it back to Bizonylat.biztet,
 * lets the manager verify the whole document, and then refills it from the result. Every item add,
 * edit, delete, copy or source import ends in recalc. Partner selection fills the header fields
 * and decides which price code prices new items. Saving writes the items back once more, may ask
 * for a zero-VAT reason, and on success may offer price follow-ups and a cash-change dialog before
 * the window closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Laky.Core.Wpf.Wpf;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Bll.Models;
using Zenrira.Data.Model;
using Zenrira.App.Pages;
using Zenrira.App.ViewModels.Bizonylat;
using Zenrira.App.Helpers;
using System.Collections.ObjectModel;
using Zenrira.Dataproviders.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Dataproviders.Dtos;
using AutoMapper;

namespace Zenrira.App.ViewModels
{
    public class BizonylatModifyViewModel : ViewModelBase
    {
        private readonly IBizonylatManager _bizonylatManager;
        private readonly IServiceProvider _serviceProvider;
        private readonly ICikkDataprovider _cikkDataprovider;
        private readonly IWindowService _windowService;
        private readonly IBiztipusDataprovider _biztipusDataprovider;
        private readonly IMapper _mapper;
        private readonly IArManager _arManager;
        private readonly IPartnerDataprovider _partnerDataprovider;

        /// <summary>
        /// Set by SetPartnerData or by LoadBizonylat, and null when no partner was found. New items
        /// are priced with this partner's ar_kod, or with "K" while it is null.
        /// </summary>
        private t_partner _selectedPartner { get; set; }
        public ICommand SaveCommand { get; set; }
        public ICommand AddCikkCommand { get; set; }
        public ICommand SelectPartnerCommand { get; set; }
        public ICommand SelectForrasbizonylatCommand { get; set; }
        public ICommand BarcodeCommand { get; set; }
        public ICommand EgyedivonalkodCommand { get; set; }
        public ICommand CikkDeleteCommand { get; set; }
        public ICommand BizonylatCopyCommand { get; set; }
        public ICommand TetelModifyCommand { get; set; }
        public BizonylatDto Bizonylat { get; set; }
        /// <summary>
        /// The grid's working list of items. Bizonylat.biztet is synced from it only in recalc and
        /// saveBizonylat, so edits here are not in the DTO until one of those runs.
        /// </summary>
        public ObservableCollection<biztet> biztetItems { get; set; }
        public biztet SelectedItem { get; set; }
        public t_biztipus Biztipus { get; set; }
        public string Arnev { get; set; }
        public List<t_fizetesimod> fizetesimodok { get; set; }
        /// <summary>
        /// Loaded once in the constructor for App.ActualCegId and searched by kod whenever the
        /// partner changes.
        /// </summary>
        private List<ArnevDto> arnevek;
        /// <summary>
        /// Both flags are computed from Biztipus on every read, so they change only when
        /// SendPropertyNotify announces them after Biztipus is replaced.
        /// </summary>
        public bool kapcsolodo 
        { get => Biztipus != null && !string.IsNullOrWhiteSpace(Biztipus.kapcsolodo);
        }
        public bool autobizszam
        {
            get => Biztipus != null && !string.IsNullOrWhiteSpace(Biztipus.szam_id);
        }

        public BizonylatModifyViewModel(IBizonylatManager bizonylatManager, IServiceProvider serviceProvider,
            ICikkDataprovider cikkDataprovider, IWindowService windowService,
            IBiztipusDataprovider biztipusDataprovider, IFizmodDataprovider fizmodDataprovider,
            IMapper mapper, IArManager arManager, IPartnerDataprovider partnerDataprovider)
        {
            _bizonylatManager = bizonylatManager;
            _serviceProvider = serviceProvider;
            _cikkDataprovider = cikkDataprovider;
            _windowService = windowService;
            _biztipusDataprovider = biztipusDataprovider;
            _mapper = mapper;
            _arManager = arManager;
            // Only active payment modes are kept. If a partner's fizetesimod_id points to an
            // inactive mode, SetPartnerData still copies the id but finds no name or due-day count
            // for it.
            fizetesimodok = fizmodDataprovider.GetAll(App.ActualCegId).Where(p => p.aktiv).ToList();
            _partnerDataprovider = partnerDataprovider;

            arnevek = _arManager.GetArnevek(App.ActualCegId);
            biztetItems = new ObservableCollection<biztet>();
            SaveCommand = new RelayCommand(saveBizonylat);
            AddCikkCommand = new RelayCommand(showCikklistForAdding);
            SelectPartnerCommand = new RelayCommand(partnerSelect);
            SelectForrasbizonylatCommand = new RelayCommand(forrasBizonylatSelect);
            BarcodeCommand = new RelayCommand(SearchBarcode);
            EgyedivonalkodCommand = new RelayCommand(Egyedivonalkod);
            TetelModifyCommand = new RelayCommand(TetelModify);
            CikkDeleteCommand = new RelayCommand(CikkDelete);
            BizonylatCopyCommand = new RelayCommand(BizonylatCopy);
        }
        public void SetNewBizonylat(string biztip)
        {
            Bizonylat = new BizonylatDto();
            Bizonylat.bizfej.biztipus = biztip;
            Bizonylat.bizfej.kelt = DateTime.Today;
            Bizonylat.bizfej.teljdatum = DateTime.Today;
            Bizonylat.bizfej.fizhat = DateTime.Today;
            Biztipus = _biztipusDataprovider.Get(App.ActualCegId,biztip);
            // This is a new collection instance rather than a Clear, so SendPropertyNotify must
            // announce biztetItems for the grid to bind to the new object.
            biztetItems = new ObservableCollection<biztet>();
            SendPropertyNotify();
        }
        /// <summary>
        /// Replaces the whole view state with a stored document: the header and type, the grid
        /// items mapped from t_biztet, and the partner with its price name.
        /// </summary>
        public void LoadBizonylat(int bizfejid) 
        {
            Bizonylat = _bizonylatManager.Get(App.ActualCegId, bizfejid);
            Biztipus = _biztipusDataprovider.Get(App.ActualCegId, Bizonylat.bizfej.biztipus);
            biztetItems = new ObservableCollection<biztet>();
            Bizonylat.biztet.ForEach(t => biztetItems.Add(_mapper.Map<biztet>(t)));
            // The partner may come back null. The lookup below uses ?. for that case, so a missing
            // partner gives "Kisker".
            _selectedPartner = _partnerDataprovider.GetPartnerById(App.ActualCegId, Bizonylat.bizfej.partner_id);
            var arnev = arnevek.FirstOrDefault(k => k.kod == _selectedPartner?.ar_kod);
            // "Kisker" is shown when there is no partner or its ar_kod matches no price name.
            Arnev = arnev == null  ? "Kisker" : arnev.nev;
            SendPropertyNotify();
        }
        /// <summary>
        /// Round trip that keeps the grid and the DTO consistent: grid items are mapped to
        /// t_biztet, Verify(Bizonylat, true) works on the DTO, and the grid is refilled from
        /// whatever Bizonylat.biztet holds afterwards.
        /// </summary>
        public void recalc()
        {
            Bizonylat.biztet = _mapper.Map<IEnumerable<t_biztet>>(biztetItems).ToList();
            _bizonylatManager.Verify(Bizonylat,true);
            // The same collection instance is cleared and refilled, so existing bindings see the
            // change through collection notifications. Item objects held elsewhere, such as
            // SelectedItem, no longer belong to the list.
            biztetItems.Clear();
            Bizonylat.biztet.ForEach(t => biztetItems.Add(_mapper.Map<biztet>(t)));
            this.OnPropertyChanged(() => Bizonylat);
            this.OnPropertyChanged(() => biztetItems);
        }
        /// <summary>
        /// Imports one source document. Its partner is applied to the header first, and then that
        /// id alone is passed on as the source list.
        /// </summary>
        public void SetForrasBizonylat(int id)
        {
           var forrasfej = _bizonylatManager.Get(App.ActualCegId, id);
             SetPartnerData(forrasfej.bizfej.partner_id);
            SetForrasBizonylatok(new List<int> { id});
        }

        /// <summary>
        /// Announces every bound property after the document, type, items or price name have been
        /// replaced as a whole.
        /// </summary>
        private void SendPropertyNotify()
        {
            this.OnPropertyChanged(() => biztetItems);
            this.OnPropertyChanged(() => Biztipus);
            this.OnPropertyChanged(() => Bizonylat.bizfej);
            this.OnPropertyChanged(() => Bizonylat);
            this.OnPropertyChanged(() => kapcsolodo);
            this.OnPropertyChanged(() => autobizszam);
            this.OnPropertyChanged(() => Arnev);
        }
        /// <summary>
        /// The list window comes from the service provider and is shown modally. Its SelectedID is
        /// passed on even when nothing was picked, and addCikkToBizonylat does nothing if GetByPk
        /// returns null for that id.
        /// </summary>
        private void showCikklistForAdding(object o)
        {
            CikkListWindow cikklist = _serviceProvider.GetService<CikkListWindow>();
            cikklist.SelectionMode = true;
            cikklist.ShowDialog();
            addCikkToBizonylat(cikklist.SelectedID);
        }
        private void addCikkToBizonylat(int cikkid)
        {

            var cikk = _cikkDataprovider.GetByPk(App.ActualCegId, cikkid);
            if (cikk != null)
            {
                // For a type with keszlethatas 1 the price starts at 0. Otherwise it is the
                // current price for the partner's ar_kod, or for "K" with no partner. The same
                // value fills eladar and egysegar, so the dialog opens with no discount applied.
                var eladar = Biztipus.keszlethatas == 1 ? 0 : _arManager.GetAktualisAr(App.ActualCegId, _selectedPartner == null ? "K" : _selectedPartner.ar_kod, cikk);
                var tetel = new BizonylatTetelModifyViewModel
                {
                    megnevezes = cikk.cikk_nev,
                    mennyiseg = 1,
                    megyseg = cikk.megyseg,
                    eladar = eladar,
                    egysegar = eladar,
                    afakulcs = cikk.afakulcs
                };
                // The dialog edits the view model in place. The item is added only when its
                // OkCommand set Ok, so closing the window any other way adds nothing.
                BizonylatTetelModifyWindow tetelMW = new BizonylatTetelModifyWindow(tetel);
                tetelMW.ShowDialog();
                if (tetel.Ok)
                {
                    // The new item takes the dialog's values but cikk_id from the looked-up cikk,
                    // and every item added here gets raktar_id 1.
                    biztetItems.Add(new biztet
                    {
                        megnevezes = tetel.megnevezes,
                        cikk_id = cikk.cikk_id,
                        raktar_id = 1,
                        megyseg = tetel.megyseg,
                        afakulcs = tetel.afakulcs,
                        egysegar = tetel.egysegar,
                        eladar = tetel.eladar,
                        mennyiseg = tetel.mennyiseg,
                        kedvezmeny = tetel.kedvezmeny
                    });
                    // Serial numbers are asked for only on items marked egyedi; the dialog gets this
                    // item's serial numbers and its list replaces them.
                    if (cikk.egyedi)
                    {
                        GyariszamModifyWindow gyariszammodifywin = new GyariszamModifyWindow(new GyariszamokModifyViewModel(Bizonylat.biztetegyedi.Where(be=>be.cikk_id==cikk.cikk_id).ToList(), cikk.cikk_id));
                        gyariszammodifywin.ShowDialog();
                        Bizonylat.biztetegyedi=Bizonylat.biztetegyedi.Where(be=>be.cikk_id != cikk.cikk_id).ToList();
                        Bizonylat.biztetegyedi.AddRange(gyariszammodifywin._viewModel.items);
                    }
                    // recalc lets the manager recompute the new item together with the existing
                    // ones before the grid shows it.
                    recalc();
                    this.OnPropertyChanged(() => biztetItems);
                }
            }
        }
        /// <summary>
        /// After the modal list closes, the picked id is applied to the header. The partner's
        /// belso_megjegyzes, if not blank, is then shown once in a message box.
        /// </summary>
        private void partnerSelect(object o)
        {
            PartnerListWindow partnerlist= _serviceProvider.GetService<PartnerListWindow>();
            partnerlist.SelectionMode = true;
            partnerlist.ShowDialog();
            var partner = SetPartnerData(partnerlist.SelectedID);
            if (partner != null && !string.IsNullOrWhiteSpace(partner.belso_megjegyzes))
            {MessageBox.Show(partner.belso_megjegyzes, "Megjegyzés a partnerhez", MessageBoxButton.OK, MessageBoxImage.Information); }
        }
        /// <summary>
        /// Looks the partner up and, when found, copies its name, tax number and address into the
        /// header and refreshes Arnev. If nothing is found, _selectedPartner becomes null and the
        /// header is left as it was. Either way the lookup result is returned.
        /// </summary>
        private t_partner SetPartnerData(int partnerid)
        {
            _selectedPartner = _partnerDataprovider.GetPartnerById(App.ActualCegId, partnerid);
            if (_selectedPartner != null)
            {
                var arnev = arnevek.FirstOrDefault(k => k.kod == _selectedPartner.ar_kod);
                Arnev = arnev == null ? "Kisker" : arnev.nev;
                Bizonylat.bizfej.partner_id = _selectedPartner.partner_id;
                Bizonylat.bizfej.partner_nev = _selectedPartner.partner_nev;
                Bizonylat.bizfej.adoszam = _selectedPartner.adoszam;
                Bizonylat.bizfej.irsz = _selectedPartner.irsz;
                Bizonylat.bizfej.varos = _selectedPartner.varos;
                Bizonylat.bizfej.utca = _selectedPartner.utca;
                // The payment mode is overwritten only when the partner has one, otherwise the
                // header keeps its current mode. The due date is today plus the mode's napok, for
                // example napok 8 gives today + 8 days.
                if (_selectedPartner.fizetesimod_id.HasValue)
                {
                    Bizonylat.bizfej.fizetesimod_id = _selectedPartner.fizetesimod_id;
                    var fizmod = fizetesimodok.FirstOrDefault(f => f.fizetesimod_id == _selectedPartner.fizetesimod_id);
                    if (fizmod != null)
                    {
                        Bizonylat.bizfej.fizetesimod_nev = fizmod.fizetesimod_nev;
                        Bizonylat.bizfej.fizhat = DateTime.Today.AddDays((fizmod.napok));
                    }
                }
                this.OnPropertyChanged(() => Bizonylat.bizfej.partner_nev);
                this.OnPropertyChanged(() => Bizonylat.bizfej);
                this.OnPropertyChanged(() => Bizonylat);
                this.OnPropertyChanged(() => Arnev);
            }
            return _selectedPartner;
        }
         /// <summary>
         /// Source documents are offered only for the partner already on the header. An empty
         /// selection leaves the document unchanged.
         /// </summary>
         private void forrasBizonylatSelect(object o)
        {
            if (Bizonylat.bizfej.partner_id > 0)
            {
                var forrasBizonylatok = _windowService.SelectSzallitolevel(App.ActualCegId, Bizonylat.bizfej.partner_id);
                if (forrasBizonylatok.Count > 0)
                {
                    SetForrasBizonylatok(forrasBizonylatok);
                }
            }
            else
            {
                MessageBox.Show("Kérem válasszon partnert először", "Figyelem");
            }
        }
        /// <summary>
        /// Records the chosen ids on the DTO and lets the manager extend the document with them.
        /// The grid is then rebuilt from Bizonylat.biztet as the manager left it, and recalc
        /// verifies the result.
        /// </summary>
        private void SetForrasBizonylatok(List<int> forrasBizonylatok)
        {
            Bizonylat.forrasbizonylatok = forrasBizonylatok;
            _bizonylatManager.AddKapcsolodoBizonylat(App.ActualCegId, Bizonylat, forrasBizonylatok);
            // A new collection instance is bound here, so biztetItems is announced explicitly at
            // the end.
            biztetItems = new ObservableCollection<biztet>();
            Bizonylat.biztet.ForEach(t => biztetItems.Add(_mapper.Map<biztet>(t)));
            recalc();
            this.OnPropertyChanged(() => Bizonylat);
            this.OnPropertyChanged(() => biztetItems);
        }
        private void saveBizonylat(object o)
        {
            var eredm = MessageBox.Show("Biztosan menti a bizonylatot ?", "Kérdés", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (eredm != MessageBoxResult.Yes) { return; }
            // Save works on Bizonylat.biztet, so the grid's current items are copied into it
            // first.
            Bizonylat.biztet = _mapper.Map<IEnumerable<t_biztet>>(biztetItems).ToList();
            // This must follow the mapping above, because it inspects Bizonylat.biztet for zero
            // VAT rates.
            checkNullasAfa();
   
            CreateResult saveresult;
            try
            {
                // Exceptions are shown and the window stays open. A result with Success false is
                // handled separately below.
                saveresult = _bizonylatManager.Save(App.ActualCegId, Bizonylat);
            }
            catch (Exception ex)
            {
                // Sending to NAV throws after the document is stored (e.g. a malformed tax number).
                MessageBox.Show(ex.Message, "Figyelem", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (saveresult.Success)
            {
                // The two follow-up questions are independent, so a No to the first still offers
                // the second.
                if (Bizonylat.bizfej.keszlethatas == 1)
                {
                    eredm = MessageBox.Show("Vezessük át a beszerzési árakat?", "Kérdés", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (eredm == MessageBoxResult.Yes)
                    {
                        _bizonylatManager.SetBeszerzesiArFromBizonylat(Bizonylat.bizfej.ceg_id, Bizonylat.bizfej.bizfej_id);
                    }
                    eredm = MessageBox.Show("Futassuk az árkarbantartót?", "Kérdés", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (eredm == MessageBoxResult.Yes)
                    {
                        _windowService.ShowArkarbantartoList(App.ActualCegId, Bizonylat.bizfej.bizfej_id);
                    }
                }
                // The cash-change dialog comes before OnWindowCanBeClosed, so it is shown while
                // the editing window still exists.
                showKeszpenzVissza();
                OnWindowCanBeClosed();
            }
            else
            {
                // Only the first error is shown. An empty Errors list would show an empty message.
                MessageBox.Show(saveresult.Errors.FirstOrDefault(), "Figyelem", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// A reason for the zero VAT rate is requested only for the two listed types and only when
        /// at least one item has afakulcs 0. In every other case the header's nullasafa keeps its
        /// current value.
        /// </summary>
        private void checkNullasAfa()
        {
            var afaauditbizonylatok = new List<string> { "KISZLA","KISZ2SZLA" };
            if (Bizonylat.biztet.Any(o => o.afakulcs == 0) && afaauditbizonylatok.Contains(Bizonylat.bizfej.biztipus))
            {
                var nullasafa = _windowService.GetNullasAfaIndoklas();
                Bizonylat.bizfej.nullasafa = nullasafa;
            }

        }
        /// <summary>
        /// Shown only when the header's payment mode is an active cash type and the document type
        /// is one of the two listed. The (int) cast drops the fraction, so fizetendo 1234.6 is
        /// passed as 1234.
        /// </summary>
        private void showKeszpenzVissza()
        {
            var fizmod = fizetesimodok.FirstOrDefault(f => f.fizetesimod_id == Bizonylat.bizfej.fizetesimod_id);
            if (fizmod != null && fizmod.tipus == FizetesimodTipus.Keszpenzes &&
                (Bizonylat.bizfej.biztipus == "KISZLA" || Bizonylat.bizfej.biztipus == "KISZ2SZLA"))
            {
                _windowService.ShowKeszpenzVissza((int)Bizonylat.bizfej.fizetendo);
            }

        }
        private void SearchBarcode(object o)
        {
            BarcodeInputWindow biw = new BarcodeInputWindow(new BarcodeInputViewModel(_cikkDataprovider));
            // The handler is attached per dialog, and each OnBarcodeSelected the dialog raises
            // while open runs the handler below.
            biw._viewModel.OnBarcodeSelected += _viewModel_OnBarcodeSelected;
            biw.ShowDialog();
        }

        /// <summary>
        /// A barcode that found a cikk goes through the same pricing and item dialog as the list.
        /// If no cikk was found but a Keszletegyedi was, and the type has keszlethatas -1, the
        /// scanned code is stored as a serial number with mennyiseg 1, with no grid item added and
        /// no recalc.
        /// </summary>
        private void _viewModel_OnBarcodeSelected(object sender, BarcodeSelectedEventArg e)
        {
            if (e.BarcodeSearch.Cikk != null)
            {
                addCikkToBizonylat(e.BarcodeSearch.Cikk.cikk_id);
            }
            else
            {
                if (Biztipus.keszlethatas == -1 && e.BarcodeSearch.Keszletegyedi != null)
                {
                    Bizonylat.biztetegyedi.Add(new t_biztetegyedi() { cikk_id = e.BarcodeSearch.Keszletegyedi.cikk_id, gyariszam = e.Barcode, mennyiseg = 1 });
                }
            }
        }

        /// <summary>
        /// Opens the serial-number dialog for the selected item's cikk_id. That cikk's serial
        /// numbers are then replaced by the dialog's list, and serial numbers of other cikks are
        /// kept.
        /// </summary>
        private void Egyedivonalkod(object obj)
        {
            if (SelectedItem != null)
            {
                GyariszamModifyWindow gyariszammodifywin = new GyariszamModifyWindow(new GyariszamokModifyViewModel(Bizonylat.biztetegyedi.Where(be=>be.cikk_id==SelectedItem.cikk_id).ToList(), SelectedItem.cikk_id));
                gyariszammodifywin.ShowDialog();
                Bizonylat.biztetegyedi=Bizonylat.biztetegyedi.Where(be=>be.cikk_id != SelectedItem.cikk_id).ToList(); //csak azt szűri ki, amit módosítottunk
                Bizonylat.biztetegyedi.AddRange(gyariszammodifywin._viewModel.items);
              
            }
        }
        private void TetelModify(object obj)
        {
            if (SelectedItem == null) { return; }
            // The dialog edits a mapped copy, so Cancel leaves the grid item untouched. On OK only
            // the listed fields are copied back, and cikk_id never changes here. recalc runs in
            // both cases.
            var uitem = _mapper.Map<BizonylatTetelModifyViewModel>(SelectedItem);
            BizonylatTetelModifyWindow tetelMW = new BizonylatTetelModifyWindow(uitem);
            tetelMW.ShowDialog();
            if (uitem.Ok)
            {
                SelectedItem.megnevezes = uitem.megnevezes;
                SelectedItem.egysegar = uitem.egysegar;
                SelectedItem.mennyiseg = uitem.mennyiseg;
                SelectedItem.megyseg = uitem.megyseg;
                SelectedItem.kedvezmeny = uitem.kedvezmeny;
                SelectedItem.eladar = uitem.eladar;
                SelectedItem.afakulcs = uitem.afakulcs;
            }
            recalc();
        }
        private void CikkDelete(object obj)
        {
            if (SelectedItem != null)
            {
                // Removes the item from the grid only, and recalc then carries the removal into
                // Bizonylat.biztet.
                biztetItems.Remove(SelectedItem);
                recalc();
            }
        }
        private void BizonylatCopy(object obj)
        {

            // A returned id of 0 or less means nothing was chosen, and the document is left as it
            // was.
            var sourceid = _windowService.SelectBizonylat();
            if (sourceid > 0)
            {
                _bizonylatManager.BizonylatCopy(App.ActualCegId, Bizonylat, sourceid);
                biztetItems = new ObservableCollection<biztet>();
                Bizonylat.biztet.ForEach(t => biztetItems.Add(_mapper.Map<biztet>(t)));
                recalc();
                this.OnPropertyChanged(() => Bizonylat);
                this.OnPropertyChanged(() => biztetItems);
            }

        }
    }
}
