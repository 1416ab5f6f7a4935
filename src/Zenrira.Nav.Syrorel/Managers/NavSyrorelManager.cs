/*
 * Sends stored sales documents to the NAV online invoice service and writes the returned state
 * back into the database. SendInvoice loads the header and checks the buyer's tax number. It then
 * builds a navSzamla from company settings, header and lines, passes it to a fresh NavMainManager
 * and records the transaction id. Status queries reuse that transaction id and save any non-empty
 * status through the data provider. Every remote call goes through GetManager, which reloads
 * credentials from the settings record with id 1 and overwrites the shared Systempref field.
 */
using System;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Dataproviders.Interfaces;
using Zenrira.Nav.Core;
using Zenrira.Nav.Core.NAVClasses;
using Zenrira.Nav.DTO;
using Zenrira.Nav.Managers;

namespace Zenrira.Nav.Syrorel.Managers
{
    public class NavSyrorelManager : INavSyrorelManager
    {
        /// <summary>
        /// Credential fields filled by GetManager on each call; they hold only the values of the
        /// most recent call.
        /// </summary>
        private string userid, password, xmlkey, xmlexchangekey, taxnumber;
        private readonly INavDataprovider _navDataprovider;
        private readonly IPartnerDataprovider _partnerDataprovider;
        private readonly ISystemprefManager _systemprefManager;
        /// <summary>
        /// Shared between methods: SendInvoice loads it for the document's company, Create reads
        /// seller data from it, and GetManager replaces it with settings record 1.
        /// </summary>
        private SystemprefDto Systempref;

        public NavSyrorelManager(INavDataprovider navDataprovider, IPartnerDataprovider partnerDataprovider, ISystemprefManager systemprefManager)
        {
            _navDataprovider = navDataprovider;
            _partnerDataprovider = partnerDataprovider;
            _systemprefManager = systemprefManager;
        }

        #region nav 3.0

        /// <summary>
        /// Returns null when the document does not exist or is not eligible for sending; otherwise
        /// returns the service response, whether or not that response reports an error.
        /// </summary>
        public SendInvoiceResult SendInvoice(int bizfejid)
        {
            //bizonylat
            var bizfej = _navDataprovider.GetBizfej(bizfejid);
            if (bizfej == null)
            {
                return null;
            }
            Systempref = _systemprefManager.Get(bizfej.ceg_id);

            var partner=_partnerDataprovider.GetPartnerById(bizfej.ceg_id, bizfej.partner_id);

            // A non-blank tax number that fails the format check blocks sending only when the
            // partner's vatstatus is 0; any other status lets the document through.
            if (bizfej != null 
                && !string.IsNullOrEmpty(bizfej.adoszam) 
                && bizfej.adoszam.Trim().Length>0 
                && !Utils.isvatnumberok(bizfej.adoszam))
            {
                //hiba!
                if (partner.vatstatus == 0)
                {
                    throw new ApplicationException("Az adószám formátuma nem megfelelő, a beküldés nem lesz sikeres, kérem javítsa az adószám csere gomb segítségével");
                }
            }

            //csak ha még nem lett nyugtázva a navig, vagy eldobva!
            if (bizfej != null && bizfej.tonav 
                               && (! (bizfej.navtranid != null && !string.IsNullOrEmpty(bizfej.navtranid.Trim()))
                                   || bizfej.navresponse== "ABORTED")  )
            {
                // Reached only for documents flagged tonav that have no non-blank transaction id
                // yet, or whose last status is ABORTED, so an aborted send can be repeated. Create
                // must run before GetManager, because it reads the Systempref loaded for this
                // company, which GetManager then replaces.
                navSzamla szamla = Create(bizfejid);

                //nav küldés            
                var manager = GetManager();
                var resp = manager.SendInvoice(szamla);

                // On success the transaction id is stored and the status cleared to an empty
                // string, which makes the document show up in GetAllInvoiceWithMissingStatus for
                // later polling.
                if (!resp.ErrorResponse.IsAnyError)
                {
                    _navDataprovider.SetTransactionId(bizfejid, resp.TransactionID);
                    _navDataprovider.SetStatus(bizfejid, "");
                }

                return resp;
            }

            return null;
        }

        public ExchangeTokenResult GetExchangetoken()
        {
            var manager = GetManager();
            return manager.GetExchangetoken();
        }

        /// <summary>
        /// The transaction id is trimmed before the query, so a null value throws; the stored
        /// status changes only when the service returns a non-empty one.
        /// </summary>
        public InvoiceStatus QueryInvoiceState(string transid, int bizfejid)
        {
            var manager = GetManager();
            var resp = manager.GetInvoicestatus(transid.Trim());
            if (resp != null && !string.IsNullOrEmpty(resp.invoiceStatus))
            {
                _navDataprovider.SetStatus(bizfejid, resp.invoiceStatus);
            }

            return resp;
        }

        /// <summary>
        /// Polls each sent document of the company that has no final status. It stops at the first
        /// error and returns it, keeping statuses already saved for earlier documents, and returns
        /// null when all queries succeed or none are pending. Transaction ids are passed as stored,
        /// without trimming.
        /// </summary>
        public GeneralErrorResponse QueryAllInvoiceState(int cegid)
        {
            var manager = GetManager();

            var bizfejList = _navDataprovider.GetAllInvoiceWithMissingStatus(cegid);

            foreach (var bf in bizfejList)
            {
                var resp = manager.GetInvoicestatus(bf.navtranid);

                if (resp.ErrorResponse.IsAnyError)
                {
                    return resp.ErrorResponse;
                }

                if (!string.IsNullOrEmpty(resp.invoiceStatus))
                {
                    _navDataprovider.SetStatus(bf.bizfej_id, resp.invoiceStatus);
                }
            }

            return null;
        }

        public string QueryInvoiceData(string szamlaszam)
        {
            var manager = GetManager();

            return manager.GetInvoiceData(szamlaszam);

        }

        public QueryTaxpayerResponse QueryTaxPayer(string adoszam)
        {
            var manager = GetManager();
            return manager.QueryTaxpayer(adoszam);

        }




        /// <summary>
        /// Always uses the settings record with id 1 rather than the document's company, and builds
        /// a new NavMainManager on every call.
        /// </summary>
        private NavMainManager GetManager()
        {
            Systempref = _systemprefManager.Get(1);
            userid = Systempref.nav_techuser;
            password = Systempref.nav_techuserpass;
            xmlkey = Systempref.nav_xmlkey;
            xmlexchangekey = Systempref.nav_exchangekey;
            taxnumber = Systempref.cegadoszam;

            return new NavMainManager(userid, password, xmlkey, xmlexchangekey, taxnumber);
        }

        #endregion


        /// <summary>
        /// Builds the outgoing invoice; seller data comes from Systempref, which must already hold
        /// the settings of the document's company.
        /// </summary>
        private navSzamla Create(int bizfejid)
        {
            navSzamla szamla = new navSzamla();

            //ceg adatok - mindig a cég adatok legyenek! módosítás miatt...
            szamla.Elado.Nev = Systempref.cegnev;
            szamla.Elado.Bankszamlaszam = Systempref.cegbankszla;
            szamla.Elado.Adoszam = Systempref.cegadoszam;
            szamla.Elado.Utca = Systempref.cegutca; //cim
            szamla.Elado.Varos = Systempref.cegvaros;
            szamla.Elado.Iranyitoszam = Systempref.cegirsz.Trim();

            // The header is loaded again by id; it and the partner are expected to exist, since
            // their fields are read directly.
            var bizfej = _navDataprovider.GetBizfej(bizfejid);
            var partner = _partnerDataprovider.GetPartnerById(bizfej.ceg_id, bizfej.partner_id);

            szamla.Vevo.Nev = bizfej.partner_nev;
            szamla.Vevo.Adoszam = bizfej.adoszam;
            szamla.Vevo.Varos = bizfej.varos;
            szamla.Vevo.Utca = bizfej.utca;
            szamla.Vevo.Iranyitoszam = bizfej.irsz?.Trim();
            // The partner's numeric vatstatus is cast straight to CustomerVatStatusEnum.
            szamla.Vevo.CustomerVatStatus= (CustomerVatStatusEnum)partner.vatstatus;

            szamla.Kelt = bizfej.kelt;
            // teljdatum must have a value, or this cast throws.
            szamla.Teljesites = (DateTime)bizfej.teljdatum;
            // A document that references a previous document through stprevbizfej_id is sent as a
            // storno.
            szamla.Storno = bizfej.stprevbizfej_id.HasValue;
            szamla.NullasAfaIndoklas = bizfej.nullasafa;

            // When the new navSzamla has no currency set, HUF with rate 1 is used.
            if (string.IsNullOrEmpty(szamla.Devizanem))
            {
                szamla.Devizanem = "HUF";
                szamla.Arfolyam = 1;
            }


            if (bizfej.stprevbizfej_id.HasValue)
            {
                var stprev=_navDataprovider.GetBizfej(bizfej.stprevbizfej_id.Value);
                if (stprev != null)
                {
                    szamla.EredetiKelt=stprev.kelt;
                    szamla.EredetiSzamlaszam=stprev.bizszam;
                }
            }
            // For a modifying document, the modified document's date and number replace any taken
            // from the storno reference above, and EredetiTetelSzam is its line count, e.g. 3
            // original lines give 3.
            szamla.Modosito = bizfej.modprevbiz.HasValue && bizfej.modprevbiz.Value > 0;
            if (bizfej.modprevbiz.HasValue && bizfej.modprevbiz.Value > 0)
            {
                var modPrev = _navDataprovider.GetBizfej(bizfej.modprevbiz.Value);

                if (modPrev != null)
                {
                    szamla.EredetiKelt = modPrev.kelt;
                    szamla.EredetiSzamlaszam = modPrev.bizszam;
                }

                szamla.EredetiTetelSzam = _navDataprovider.GetBizTet(bizfej.modprevbiz.Value).Count;
            }

            var biztet = _navDataprovider.GetBizTet(bizfejid);

            szamla.Szamlaszam = bizfej.bizszam;

            foreach (var item in biztet)
            {
                navTetel tetel = new navTetel();
                // megnevezes is trimmed, so every line needs a name.
                tetel.Cikknev = item.megnevezes.Trim();
                tetel.Mennyiseg = item.mennyiseg;
                tetel.MEgyseg = item.megyseg;
                // The selling price is rounded to 2 decimals away from zero, e.g. 12.345 becomes
                // 12.35; a zero result falls back to the rounded egysegar.
                tetel.Egysegar = Math.Round(item.eladar, 2, MidpointRounding.AwayFromZero);
                if (tetel.Egysegar == decimal.Zero)
                {
                    tetel.Egysegar = Math.Round(item.egysegar, 2, MidpointRounding.AwayFromZero);
                }

                // afakulcs is a whole percent already, so 27 gives 27.
                tetel.Afa = item.afakulcs;
                szamla.Tetelek.Add(tetel);
            }

            return szamla;
        }
    }
}
