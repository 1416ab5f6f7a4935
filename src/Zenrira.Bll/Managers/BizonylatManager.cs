/*
 * Coordinates documents, each a t_bizfej header with t_biztet lines, between callers and the data
 * providers: loading with a VAT summary and a read-only reason, validating, saving and reversing.
 * Save is the central path. It resolves the payment method, recomputes every line and header total
 * with calcTotals, marks non-transfer payments as settled, runs Verify, hands everything to the
 * save data provider, and for non-draft documents flagged tonav triggers the NAV send.
 * BizonylatStorno builds a reversal by loading a document through Get, negating its quantities and
 * feeding it back through Save. AddKapcsolodoBizonylat and BizonylatCopy change only the passed
 * BizonylatDto in memory; nothing is stored until Save.
 */
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Bll.Models;
using Zenrira.Core.Models;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using Zenrira.Nav.Syrorel.Managers;

namespace Zenrira.Bll.Managers
{
    public class BizonylatManager : IBizonylatManager
    {
        private readonly IBizonylatDataprovider _bizonylatDataprovider;
        private readonly IBizonylatSaveDataprovider _bizonylatSaveDataprovider;
        private readonly ICikkDataprovider _cikkDataprovider;
        private readonly INavSyrorelManager _navSyrorelManager;
        private readonly ISystemprefManager _systemprefManager;
        private readonly IFizmodDataprovider _fizmodDataprovider;

        public BizonylatManager(IBizonylatDataprovider bizDataprovider, IBizonylatSaveDataprovider bizonylatSaveDataprovider, ICikkDataprovider cikkDataprovider, INavSyrorelManager navSyrorelManager, ISystemprefManager systemprefManager, IFizmodDataprovider fizmodDataprovider)
        {
            _bizonylatDataprovider = bizDataprovider;
            _bizonylatSaveDataprovider = bizonylatSaveDataprovider;
            _cikkDataprovider = cikkDataprovider;
            _navSyrorelManager = navSyrorelManager;
            _systemprefManager = systemprefManager;
            _fizmodDataprovider = fizmodDataprovider;
        }

        /// <summary>
        /// Loads header, lines and individual lines by id, then sets whyreadonly to the first
        /// blocking reason, or null when there is none. The VAT summary is built from the line
        /// values as stored; nothing is recalculated here.
        /// </summary>
        public BizonylatDto Get(int cegid, int id)
        {
            t_bizfej fej = _bizonylatDataprovider.Get(cegid, id);
            List<t_biztet> tetelek = _bizonylatDataprovider.GetTetelek(id);
            List<t_biztetegyedi> egyedi = _bizonylatDataprovider.GetEgyediTetelek(id);

            BizonylatDto response = new BizonylatDto(fej, tetelek, egyedi);
            response.whyreadonly = isEditable(fej).FirstOrDefault();
            createAfaReszletezo(response);
            return response;
        }

        /// <summary>
        /// Adds one AfaReszletezoInfo per distinct afakulcs, summing net, VAT and gross over that
        /// rate's lines. For example, lines at 27 with net 100 and 200 plus one at 5 with net 50
        /// give two entries: 27 with net 300 and 5 with net 50. Entries are appended to the list
        /// and AfaNev is left unset.
        /// </summary>
        private void createAfaReszletezo(BizonylatDto bizonylat)
        {
            var osszegzesek = bizonylat.biztet.GroupBy(b => b.afakulcs).Select(g => new
            {
                nettoertek = g.Sum(i => i.nettoertek),
                bruttoertek = g.Sum(i => i.bruttoertek),
                afaertek = g.Sum(i => i.afaertek),
                afakulcs = g.Key
            });

            foreach (var o in osszegzesek)
            {
                bizonylat.afareszletes.Add(new AfaReszletezoInfo
                {
                    AfaErtek = o.afaertek,
                    AfaKulcs = o.afakulcs,
                    NettoErtek = o.nettoertek,
                    BruttoErtek = o.bruttoertek
                });
            }
        }

        /// <summary>
        /// Returns every reason the stored document cannot be edited; an empty list means it is
        /// editable.
        /// </summary>
        public List<string> IsEditable(int cegid, int bizonylatid)
        {
            t_bizfej fej = _bizonylatDataprovider.Get(cegid, bizonylatid);
            return isEditable(fej);
        }

        private List<string> isEditable(t_bizfej fej)
        {
            List<string> result = new List<string>();
            // With a NAV transaction id, a response other than ABORTED means the document was
            // sent, and no response means the send is in progress. ABORTED adds no reason, so such
            // a document is editable unless it is linked.
            if (!string.IsNullOrWhiteSpace(fej.navtranid))
            {
                if (!string.IsNullOrWhiteSpace(fej.navresponse) && fej.navresponse != "ABORTED")
                {
                    result.Add("A NAV-hoz már be van küldve");
                }
                if (string.IsNullOrWhiteSpace(fej.navresponse))
                {
                    result.Add("NAV beküldés folyamatban");
                }
            }
            // Links in either direction block editing: another document is tied to this one, or
            // this one was built from source documents (see AddKapcsolodoBizonylat).
            if (fej.kapcsbizfej_id.HasValue)
                result.Add("Van hozzá bizonylat kapcsolva");
            if (!string.IsNullOrEmpty(fej.forrasbizszamok))
                result.Add("Ez egy kapcsolt bizonylat");

            return result;
        }

        public List<BizonylatListDto> List(int cegid, BizonylatSearchParam searchParam)
        {
            return _bizonylatDataprovider.List(cegid, searchParam);
        }

        /// <summary>
        /// When the provider save is attempted, the result's Errors holds the provider's message
        /// even on success, and Id is bizfej_id as it stands after that save.
        /// </summary>
        public CreateResult Save(int cegid, BizonylatDto bizonylat)
        {

            bool kpsFizetesiMod = false, kiegyenlitett = false;
            // With no payment method, or an id the provider does not find, the document counts as
            // neither cash nor settled, and the stored method name and type are left as they are.
            if (bizonylat.bizfej.fizetesimod_id.HasValue)
            {
                t_fizetesimod fizetesimod = _fizmodDataprovider.GetById(cegid, bizonylat.bizfej.fizetesimod_id.Value);
                if (fizetesimod != null)
                {
                    bizonylat.bizfej.fizetesimod_nev = fizetesimod.fizetesimod_nev;
                    bizonylat.bizfej.fizetesimod_tipus = fizetesimod.tipus;
                    kpsFizetesiMod = fizetesimod.tipus == FizetesimodTipus.Keszpenzes;
                    // Payment types other than transfer (Atutalasos) are recorded as settled with
                    // fizetendo, once calcTotals below has computed it.
                    kiegyenlitett = fizetesimod.tipus != FizetesimodTipus.Atutalasos;
                }
            }
            bizonylat.bizfej.ceg_id = cegid;
            // Must run before kiegyenlitve is copied, because fizetendo is only set inside
            // calcTotals.
            calcTotals(bizonylat, kpsFizetesiMod);
            if (kiegyenlitett)
                bizonylat.bizfej.kiegyenlitve = bizonylat.bizfej.fizetendo;

            // Verify recomputes the totals with the same cash flag, so it checks the values about
            // to be saved. On failure nothing is stored and no NAV send happens.
            CreateResult result = Verify(bizonylat, kpsFizetesiMod);
            if (!result.Success)
                return result;

            OperationResult r = _bizonylatSaveDataprovider.Save(bizonylat.bizfej.ceg_id, bizonylat.bizfej, bizonylat.biztet, bizonylat.biztetegyedi, bizonylat.forrasbizonylatok);
            // The send uses bizfej_id as it stands after the save. A draft has no number and is
            // sent once it is saved as final.
            if (r.Success && bizonylat.bizfej.tonav && !bizonylat.bizfej.draft)
            {
                _navSyrorelManager.SendInvoice(bizonylat.bizfej.bizfej_id);
            }

            return new CreateResult { Success = r.Success, Id = bizonylat.bizfej.bizfej_id, Errors = new List<string> { r.Message } };
        }

        /// <summary>
        /// Collects every validation message rather than stopping at the first; Success is true
        /// only when there are none. The check changes the document, because calcTotals overwrites
        /// the line and header totals.
        /// </summary>
        public CreateResult Verify(BizonylatDto bizonylat, bool kpsFizetesiMod)
        {
            // átszámolunk itt mindent
            decimal[] afakulcsok = { 0, 5, 18, 27 };
            calcTotals(bizonylat, kpsFizetesiMod);
            CreateResult result = new CreateResult();
            if (bizonylat.bizfej.partner_id == 0 || string.IsNullOrWhiteSpace(bizonylat.bizfej.partner_nev))
            {
                result.Errors.Add("A partner - partnernév kötelező");
            }
            if (bizonylat.biztet.Any(bt => string.IsNullOrWhiteSpace(bt.megnevezes)))
            {
                result.Errors.Add("A cikk megnevezése kötelező");
            }
            if (!bizonylat.biztet.Any())
            {
                result.Errors.Add("Nincs tétel a bizonylaton");
            }

            // Zero quantities are rejected, but negative ones pass; the reversal built by
            // BizonylatStorno depends on that.
            if (bizonylat.biztet.Any(bt => bt.mennyiseg == 0))
            {
                result.Errors.Add("A tételek közt nulla mennyiséggel szerepel cikk");
            }


            if (bizonylat.biztet.Any(bt => !afakulcsok.Contains((decimal)bt.afakulcs)))
            {
                result.Errors.Add("A tételek közt érvénytelen áfakulcs szerepel");
            }

            // Only the KISZLA and KISZ2SZLA document types require a payment method, and an id of
            // 0 counts as missing, just like null.
            if ((bizonylat.bizfej.biztipus == "KISZLA" || bizonylat.bizfej.biztipus == "KISZ2SZLA") && (bizonylat.bizfej.fizetesimod_id == 0 || !bizonylat.bizfej.fizetesimod_id.HasValue))
            {
                result.Errors.Add("A fizetési mód kötelező");
            }

            result.Success = (result.Errors.Count == 0);
            return result;
        }

        public void AddVonalkod(int cegid, BizonylatDto biz, string vonalkod)
        {
            BarcodeSearchResult r = _cikkDataprovider.SearchBarcode(cegid, vonalkod);
            if (r.Cikk != null)
            {
            }
        }

        /// <summary>
        /// Appends the lines of the given source documents to biz, zeroing bizfej_id and biztet_id
        /// so they no longer point at the source rows. It then replaces forrasbizszamok with the
        /// source numbers joined by commas; once that is saved, isEditable reports the document as
        /// a linked one.
        /// </summary>
        public void AddKapcsolodoBizonylat(int cegid, BizonylatDto biz, List<int> forrasBizonylatok)
        {
            KapcsolodoBizonylatInformacio kapcinfo = _bizonylatDataprovider.GetBizonylatTetelekByIDs(cegid, forrasBizonylatok);
            foreach (t_biztet tetel in kapcinfo.tetelek)
            {
                tetel.bizfej_id = 0;
                tetel.biztet_id = 0;
                biz.biztet.Add(tetel);
            }

            biz.bizfej.forrasbizszamok = string.Join(",", kapcinfo.bizonylatszamok.ToList());
        }

        /// <summary>
        /// Refuses a document whose stnextbizfej_id is already set. Otherwise it turns the loaded
        /// dto into a new document: it records the previous id and number, zeroes the id, clears
        /// the number and NAV fields, and negates quantities. Save then recomputes the totals as
        /// negative values; for example, a line of 3 × 100 gives net −300.
        /// </summary>
        public OperationResult BizonylatStorno(int cegid, BizonylatStornoParam param)
        {

            var biz = Get(cegid, param.bizonylatid);
            if (biz.bizfej.stnextbizfej_id.HasValue)
            {
                return new OperationResult { Success = false, Message = "A bizonylat már volt sztornózva: " + biz.bizfej.stnextbizszam };
            }
            biz.bizfej.stprevbizfej_id = biz.bizfej.bizfej_id;
            biz.bizfej.stprevbizszam = biz.bizfej.bizszam;
            biz.bizfej.bizfej_id = 0;
            biz.bizfej.megjegyzes = "A " + biz.bizfej.bizszam + " számú bizonylat sztornója";
            biz.bizfej.bizszam = null;
            // The reversal is dated by the caller and has not been sent to NAV yet.
            biz.bizfej.kelt = param.datum;
            biz.bizfej.navtranid = null;
            biz.bizfej.navresponse = null;
            // Line ids are zeroed so the lines are detached from the original rows; the values
            // follow from the flipped quantities in calcTotals.
            biz.biztet.ForEach(bt => { bt.mennyiseg = bt.mennyiseg * -1; bt.biztet_id = 0; });
            biz.biztetegyedi.ForEach(bt => bt.mennyiseg = bt.mennyiseg * -1);

            // save
            CreateResult result = this.Save(cegid, biz);
            if (!result.Success)
                return new OperationResult(false, string.Join(Environment.NewLine, result.Errors));
            // Reached only after a successful Save, so the original is marked reversed only when
            // the reversal was stored. It passes the id and number as they stand after Save.
            _bizonylatDataprovider.SetStornoData(cegid, param.bizonylatid, biz.bizfej.bizfej_id, biz.bizfej.bizszam);

            return new OperationResult();
        }

        public bool BizonylatKiegyenlites(int cegid, BizonylatKiegyenlitesParam param)
        {
            t_bizfej fej = _bizonylatDataprovider.Get(cegid, param.bizonylatid);

            return true;
        }

        /// <summary>
        /// For each line: net = round(eladar × mennyiseg, 2), VAT = round(net × afakulcs / 100, 2)
        /// and gross = net + VAT, all rounding half away from zero. Header totals are the sums of
        /// the line values. For example, 33.33 × 3 gives net 99.99; at 27, 26.9973 rounds to VAT
        /// 27.00, giving gross 126.99.
        /// </summary>
        private void calcTotals(BizonylatDto bizonylat, bool keszpenzesFizetesiMod)
        {

            // foreach biztet calc & round eladár x mennyiség
            foreach (t_biztet tetel in bizonylat.biztet)
            {
                tetel.nettoertek = Math.Round(tetel.eladar * tetel.mennyiseg, 2, MidpointRounding.AwayFromZero);
                tetel.afaertek = Math.Round(tetel.nettoertek * ((decimal)tetel.afakulcs / 100), 2, MidpointRounding.AwayFromZero);
                tetel.bruttoertek = tetel.nettoertek + tetel.afaertek;
            }
            bizonylat.bizfej.nettoertek = bizonylat.biztet.Sum(b => b.nettoertek);
            bizonylat.bizfej.afaertek = bizonylat.biztet.Sum(b => b.afaertek);
            bizonylat.bizfej.bruttoertek = bizonylat.biztet.Sum(b => b.bruttoertek);

            // Cash payments round fizetendo to the nearest multiple of 5; other payments round to
            // a whole unit. A gross of 126.99 gives 125 in cash (126.99 / 5 = 25.398 rounds to 25)
            // and 127 otherwise. A gross of 127.50 in cash gives 130, since 25.5 rounds away from
            // zero.
            if (keszpenzesFizetesiMod)
            {
                bizonylat.bizfej.fizetendo = Math.Round(bizonylat.bizfej.bruttoertek / 5, 0, MidpointRounding.AwayFromZero) * 5;
            }
            else
            {
                bizonylat.bizfej.fizetendo = Math.Round(bizonylat.bizfej.bruttoertek, 0, MidpointRounding.AwayFromZero);
            }
        }

        public void SetBeszerzesiArFromBizonylat(int cegid, int bizfejid)
        {
            _bizonylatDataprovider.SetBeszerzesiArFromBizonylat(cegid, bizfejid);
        }

        /// <summary>
        /// Appends the lines of document bizfejid to biz with their ids zeroed. Unlike
        /// AddKapcsolodoBizonylat, it records no source numbers, so isEditable does not treat the
        /// copy as linked.
        /// </summary>
        public void BizonylatCopy(int cegid, BizonylatDto biz, int bizfejid)
        {
            List<t_biztet> tetelek = _bizonylatDataprovider.GetTetelek(bizfejid);
            foreach (t_biztet tetel in tetelek)
            {
                tetel.bizfej_id = 0;
                tetel.biztet_id = 0;
                biz.biztet.Add(tetel);
            }
        }
    }
}
