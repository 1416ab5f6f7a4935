/*
 * Exercises the document layer through the services of a new TestServices per test, so each test
 * starts with one partner, Alfa Kft., and one item, and numbers such as SZ-1 start afresh.
 * Documents are built by _s.Bizonylat from a type, a partner, a payment kind and lines given as
 * (item, quantity, unit price, VAT rate), stored by _s.Save, which returns the header id, and read
 * back through _s.Fej, _s.Keszlet and Szamlalo. Every expected total, rounded payable, stock level
 * and counter below is traced from these inputs.
 */
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Interfaces;
using Zenrira.Nav.Syrorel;
using static Zenrira.Tests.TestServices;

namespace Zenrira.Tests;

/// <summary>
/// Document list and search, new and edited documents, settlement, older documents and storno,
/// called as the 011 view models call them.
/// </summary>
public sealed class DocumentTests : IDisposable
{
    readonly TestServices _s = new();
    readonly int _partner, _cikk;

    public DocumentTests()
    {
        _partner = _s.Partner("Alfa Kft.", adoszam: "11111111-2-13");
        _cikk = _s.Cikk("Csavar");
    }

    public void Dispose() => _s.Dispose();

    IBizonylatManager Manager => _s.Get<IBizonylatManager>();
    /// <summary>
    /// utolsoszam is the last number taken from a counter row. KISZLA, KISZ2SZLA and storno
    /// invoices all draw on the SZAMLA row, and delivery notes on KISZALL. The rows exist before
    /// any save, since the invalid-document test reads 0 from SZAMLA.
    /// </summary>
    int Szamlalo(string szamId) => _s.Db(c => c.t_szam.Single(s => s.szam_id == szamId).utolsoszam);

    [Fact]
    public void Document_list_filters_by_text_type_dates_and_partner()
    {
        int beta = _s.Partner("Béta Bt.", adoszam: "33333333-1-41");
        var szla = _s.Bizonylat("KISZLA", _partner, Keszpenz, (_cikk, 1, 100, 27));
        var szall = _s.Bizonylat("KISZALL", beta, null, (_cikk, 1, 100, 27));
        var ajanlat = _s.Bizonylat("ARAJANLAT", _partner, Atutalas, (_cikk, 1, 100, 27));
        // kelt is set before saving: the invoice today, the offer three days ago and the delivery
        // note ten days ago, which gives the newest-first order SZ-1, AJ-1, SZL-1.
        szall.bizfej.kelt = DateTime.Today.AddDays(-10);
        ajanlat.bizfej.kelt = DateTime.Today.AddDays(-3);
        new[] { szla, szall, ajanlat }.ToList().ForEach(b => _s.Save(b));
        var list = _s.Get<IBizonylatDataprovider>();
        string[] Szamok(BizonylatSearchParam p) => list.List(Ceg, p).Select(b => b.bizszam).ToArray();

        // MainWindow: search text only, newest first.
        Assert.Equal(new[] { "SZ-1", "AJ-1", "SZL-1" }, Manager.List(Ceg, new BizonylatSearchParam { searchtext = "" }).Select(b => b.bizszam));
        // The text is matched against the partner name (Alfa), the document number (SZL) and the
        // partner's tax number (33333333).
        Assert.Equal(new[] { "SZ-1", "AJ-1" }, Szamok(new() { searchtext = "Alfa" }));
        Assert.Equal(new[] { "SZL-1" }, Szamok(new() { searchtext = "SZL" }));
        Assert.Equal(new[] { "SZL-1" }, Szamok(new() { searchtext = "33333333" }));
        // RegebbiBizonylatok: type, date range, payment type, partner (0 = any).
        Assert.Equal(new[] { "SZL-1" }, Szamok(new() { biztipus = "KISZALL", partnerid = 0 }));
        // Five days ago to yesterday contains only the offer; today to today contains only the
        // invoice.
        Assert.Equal(new[] { "AJ-1" }, Szamok(new() { datum1 = DateTime.Today.AddDays(-5), datum2 = DateTime.Today.AddDays(-1) }));
        Assert.Equal(new[] { "SZ-1" }, Szamok(new() { datum1 = DateTime.Today, datum2 = DateTime.Today, partnerid = 0 }));
        // Only the offer was saved with Atutalas; the delivery note has no payment method and the
        // invoice is paid in cash.
        Assert.Equal(new[] { "AJ-1" }, Szamok(new() { fizetesimod_tipus = FizetesimodTipus.Atutalasos }));
        Assert.Equal(new[] { "SZL-1" }, Szamok(new() { partnerid = beta }));
        Assert.Equal(new[] { "SZ-1", "AJ-1" }, Szamok(new() { partnerid = _partner }));
    }

    [Fact]
    public void Every_document_type_is_numbered_from_its_counter_and_moves_stock_by_keszlethatas()
    {
        // Each entry is the type, the expected number and the stock effect. KISZLA and KISZ2SZLA
        // share the SZAMLA counter, so the second invoice is SZ-2 and the counter ends at 2.
        var types = new[] { ("KISZALL", "SZL-1", -1), ("KISZLA", "SZ-1", -1), ("KISZ2SZLA", "SZ-2", 0), ("BESZALL", "BSZL-1", 1), ("BESZLA", "BSZ-1", 1),
                            ("RAKBE", "RB-1", 1), ("RAKKI", "RK-1", -1), ("NYUGTA", "NY-1", -1), ("ARAJANLAT", "AJ-1", 0) };
        decimal keszlet = 0;
        foreach (var (tipus, szam, hatas) in types)
        {
            var fej = _s.Fej(_s.Save(_s.Bizonylat(tipus, _partner, Keszpenz, (_cikk, 2, 100, 27))));
            // Running expected stock, 2 units times the effect per document: -2, -4, -4, -2, 0, 2,
            // 0, -2, -2, so stock may go below zero.
            keszlet += 2 * hatas;
            Assert.Equal((szam, (short)hatas, keszlet), (fej.bizszam, fej.keszlethatas, _s.Keszlet(_cikk)));
        }
        Assert.Equal(2, Szamlalo("SZAMLA"));
        var nevek = _s.Get<IBiztipusDataprovider>().List(Ceg);
        Assert.Equal(9, nevek.Count);
        Assert.Equal(("Számla", "Árajánlat"), (nevek["KISZLA"], nevek["ARAJANLAT"]));
        Assert.Equal("SZÁLLÍTÓLEVÉL", _s.Get<IBiztipusDataprovider>().Get(Ceg, "KISZALL").nyomtatasfejlec);
    }

    [Fact]
    public void New_invoice_gets_line_and_header_totals_and_is_settled_unless_paid_by_transfer()
    {
        int konyv = _s.Cikk("Könyv", afakulcs: 5);
        _s.Save(_s.Bizonylat("RAKBE", _partner, null, (_cikk, 10, 20, 27)));
        (int, decimal, decimal, byte)[] lines = { (_cikk, 3, 33.335m, 27), (konyv, 1, 1105.5m, 5) };

        // Line nets: 3 × 33.335 = 100.005 is stored as 100.01, so midpoints round up, and its VAT
        // of 27.0027 becomes 27.00. The book line of 1105.5 at 5% gives VAT 55.275, which becomes
        // 55.28. The header sums the lines to 1205.51 net, 82.28 VAT and 1287.79 gross.
        int kp = _s.Save(_s.Bizonylat("KISZLA", _partner, Keszpenz, lines));
        var fej = _s.Fej(kp);
        var tetelek = _s.Db(c => c.t_biztet.Where(t => t.bizfej_id == kp).OrderBy(t => t.biztet_id).Select(t => new { t.nettoertek, t.afaertek, t.bruttoertek }).ToList());
        Assert.Equal(new[] { new { nettoertek = 100.01m, afaertek = 27.00m, bruttoertek = 127.01m }, new { nettoertek = 1105.50m, afaertek = 55.28m, bruttoertek = 1160.78m } }, tetelek);
        Assert.Equal(("SZ-1", 1205.51m, 82.28m, 1287.79m), (fej.bizszam, fej.nettoertek, fej.afaertek, fej.bruttoertek));
        // Cash rounds the payable to 5 and is settled at save.
        Assert.Equal((1290m, 1290m, "Készpénz"), (fej.fizetendo, fej.kiegyenlitve, fej.fizetesimod_nev));
        // The RAKBE of 10 minus the 3 sold leaves 7; the book had no stock, so selling one gives
        // -1.
        Assert.Equal((7m, -1m), (_s.Keszlet(_cikk), _s.Keszlet(konyv)));
        var afa = Manager.Get(Ceg, kp).afareszletes.Select(a => (a.AfaKulcs, a.NettoErtek, a.AfaErtek));
        Assert.Equal(new[] { (27m, 100.01m, 27.00m), (5m, 1105.50m, 55.28m) }, afa);

        var kartya = _s.Fej(_s.Save(_s.Bizonylat("KISZLA", _partner, Bankkartya, lines)));
        var utalas = _s.Fej(_s.Save(_s.Bizonylat("KISZLA", _partner, Atutalas, lines)));
        // Card and transfer round the same 1287.79 only to the whole 1288; card is settled at
        // save, transfer stays at 0, and the three invoices take SZ-1 to SZ-3.
        Assert.Equal(("SZ-2", 1288m, 1288m), (kartya.bizszam, kartya.fizetendo, kartya.kiegyenlitve));
        Assert.Equal(("SZ-3", 1288m, 0m, FizetesimodTipus.Atutalasos), (utalas.bizszam, utalas.fizetendo, utalas.kiegyenlitve, utalas.fizetesimod_tipus));
        Assert.Equal(3, Szamlalo("SZAMLA"));
    }

    [Fact]
    public void Invalid_document_returns_every_error_and_nothing_is_saved()
    {
        var biz = new BizonylatDto();
        biz.bizfej.biztipus = "KISZLA";
        biz.bizfej.kelt = DateTime.Today;
        // A blank name, a zero quantity, a VAT rate of 7 and a missing partner and payment method
        // each add one message; all are collected, in the order asserted below, rather than
        // stopping at the first.
        biz.biztet.Add(new t_biztet { cikk_id = _cikk, megnevezes = " ", mennyiseg = 0, eladar = 10, afakulcs = 7, raktar_id = 1 });
        var ures = _s.Bizonylat("KISZALL", _partner, null);

        var result = Manager.Save(Ceg, biz);

        Assert.False(result.Success);
        Assert.Equal(new[] { "A partner - partnernév kötelező", "A cikk megnevezése kötelező", "A tételek közt nulla mennyiséggel szerepel cikk",
                             "A tételek közt érvénytelen áfakulcs szerepel", "A fizetési mód kötelező" }, result.Errors);
        // A document without lines gets only this message, even though its payment method is null
        // too.
        Assert.Equal(new[] { "Nincs tétel a bizonylaton" }, Manager.Save(Ceg, ures).Errors);
        // Neither failed save left a header, advanced the SZAMLA counter or moved stock.
        Assert.Equal((0, 0, 0m), (_s.Db(c => c.t_bizfej.Count()), Szamlalo("SZAMLA"), _s.Keszlet(_cikk)));
    }

    [Fact]
    public void Resaving_an_edited_document_redoes_stock_and_numbers_a_draft_once_it_is_final()
    {
        int anya = _s.Cikk("Anya");
        var draft = _s.Bizonylat("KISZALL", _partner, Keszpenz, (_cikk, 5, 100, 27));
        draft.bizfej.draft = true;
        int id = _s.Save(draft);
        // A draft gets no number, moves no stock and takes nothing from the KISZALL counter.
        Assert.Equal((null, 0m, 0), (_s.Fej(id).bizszam, _s.Keszlet(_cikk), Szamlalo("KISZALL")));

        var biz = Manager.Get(Ceg, id);
        biz.biztet[0].mennyiseg = 4;
        biz.biztet.Add(new t_biztet { cikk_id = anya, megnevezes = "Anya", mennyiseg = 2, eladar = 50, afakulcs = 27, raktar_id = 1 });
        biz.bizfej.draft = false;
        // Saved as final: 4 × 100 + 2 × 50 = 500 net and 635 gross, already a multiple of 5, so
        // the cash payable and the settled amount are both 635, and the note takes SZL-1.
        _s.Save(biz);
        var fej = _s.Fej(id);
        Assert.Equal(("SZL-1", -4m, -2m, 635m, 635m), (fej.bizszam, _s.Keszlet(_cikk), _s.Keszlet(anya), fej.fizetendo, fej.kiegyenlitve));

        biz = Manager.Get(Ceg, id);
        Assert.True(biz.iseditable);
        biz.biztet.RemoveAll(t => t.cikk_id == anya);
        // Now 1 × 100 = 100 net and 127 gross, which cash rounds down to 125; the stock of both
        // items is recomputed from the remaining line.
        biz.biztet[0].mennyiseg = 1;
        _s.Save(biz);
        fej = _s.Fej(id);
        // Old lines undone, the deleted line gone, the number kept, the settled amount the new payable.
        Assert.Equal(("SZL-1", 1, -1m, 0m, 125m, 125m), (fej.bizszam, Szamlalo("KISZALL"), _s.Keszlet(_cikk), _s.Keszlet(anya), fej.fizetendo, fej.kiegyenlitve));
        Assert.Equal(1, _s.Db(c => c.t_biztet.Count(t => t.bizfej_id == id)));
    }

    [Fact]
    public void Delivery_note_linked_into_an_invoice_gives_its_lines_and_is_locked()
    {
        int masik = _s.Partner("Gamma Zrt.");
        // Net 2 × 100 + 300 = 500 and gross 635; this note alone moves the item by -3.
        int note = _s.Save(_s.Bizonylat("KISZALL", _partner, null, (_cikk, 2, 100, 27), (_cikk, 1, 300, 27)));
        int other = _s.Save(_s.Bizonylat("KISZALL", masik, null, (_cikk, 1, 100, 27)));
        var list = _s.Get<IBizonylatDataprovider>();
        // Only unlinked delivery notes of the given partner are offered, so Gamma's note is not.
        Assert.Equal(new[] { note }, list.ListKapcsolhatoSzallito(Ceg, _partner).Select(b => b.bizfej_id));

        var biz = _s.Bizonylat("KISZ2SZLA", _partner, Atutalas);
        biz.forrasbizonylatok = new List<int> { note };
        // Copies the note's two lines into the invoice and fills forrasbizszamok with the note's
        // number.
        Manager.AddKapcsolodoBizonylat(Ceg, biz, biz.forrasbizonylatok);
        Assert.Equal(("SZL-1", 2), (biz.bizfej.forrasbizszamok, biz.biztet.Count));
        int szamla = _s.Save(biz);

        var fej = _s.Fej(note);
        Assert.Equal((szamla, "SZ-1"), (fej.kapcsbizfej_id, fej.kapcsbizszam));
        // 635 is the note's gross, already whole on transfer. Stock -4 is the two notes' 3 + 1,
        // since KISZ2SZLA has no stock effect of its own.
        Assert.Equal((635m, -4m), (_s.Fej(szamla).fizetendo, _s.Keszlet(_cikk)));
        Assert.Equal(new[] { "Van hozzá bizonylat kapcsolva" }, Manager.IsEditable(Ceg, note));
        Assert.Equal("Ez egy kapcsolt bizonylat", Manager.Get(Ceg, szamla).whyreadonly);
        Assert.Empty(list.ListKapcsolhatoSzallito(Ceg, _partner));
        // Partner 0 means any partner, and only the Gamma note is still unlinked.
        Assert.Equal(new[] { other }, list.ListKapcsolhatoSzallito(Ceg, 0).Select(b => b.bizfej_id));
    }

    [Fact]
    public void Storno_negates_the_lines_links_both_documents_and_is_refused_twice_or_when_invalid()
    {
        var eredeti = _s.Bizonylat("KISZLA", _partner, Keszpenz, (_cikk, 3, 100, 27));
        eredeti.bizfej.kelt = DateTime.Today.AddDays(-10);
        int id = _s.Save(eredeti);
        var nav = _s.Get<INavDataprovider>();
        nav.SetTransactionId(id, "TRAN1");
        nav.SetStatus(id, "DONE");

        // The reversal is dated today although the original is ten days old; it takes the next
        // SZAMLA number and the original's lines with negated quantities.
        var res = Manager.BizonylatStorno(Ceg, new BizonylatStornoParam { bizonylatid = id, datum = DateTime.Today });

        Assert.True(res.Success, res.Message);
        var orig = _s.Fej(id);
        var st = _s.Fej(orig.stnextbizfej_id.Value);
        Assert.Equal(("SZ-2", id, "SZ-1"), (orig.stnextbizszam, st.stprevbizfej_id.Value, st.stprevbizszam));
        Assert.Equal((DateTime.Today, null, null), (st.kelt, st.navtranid, st.navresponse));
        // 3 × 100 = 300 net gives -381 gross, which cash rounds to -380.
        Assert.Equal((-300m, -380m, "A SZ-1 számú bizonylat sztornója"), (st.nettoertek, st.fizetendo, st.megjegyzes));
        Assert.Equal(new[] { -3m }, _s.Db(c => c.t_biztet.Where(t => t.bizfej_id == st.bizfej_id).Select(t => t.mennyiseg).ToList()));
        // The reversal's negative quantity puts back the 3 sold, returning stock to 0.
        Assert.Equal(0m, _s.Keszlet(_cikk));

        var again = Manager.BizonylatStorno(Ceg, new BizonylatStornoParam { bizonylatid = id, datum = DateTime.Today });
        Assert.Equal((false, "A bizonylat már volt sztornózva: SZ-2"), (again.Success, again.Message));

        // A reversal that fails validation is reported and leaves the original unlinked.
        int rossz = _s.Save(_s.Bizonylat("KISZLA", _partner, Keszpenz, (_cikk, 1, 100, 27)));
        // Setting an invalid VAT rate directly in the table lets the original save, so only the
        // reversal's validation fails.
        _s.Sql("UPDATE t_biztet SET afakulcs = 7 WHERE bizfej_id = $id", ("$id", rossz));
        var failed = Manager.BizonylatStorno(Ceg, new BizonylatStornoParam { bizonylatid = rossz, datum = DateTime.Today });
        Assert.Equal((false, "A tételek közt érvénytelen áfakulcs szerepel"), (failed.Success, failed.Message));
        // Three headers and counter 3 are SZ-1, its reversal SZ-2 and this invoice SZ-3; the
        // failed reversal added none.
        Assert.Equal((null, 3, 3), (_s.Fej(rossz).stnextbizfej_id, _s.Db(c => c.t_bizfej.Count()), Szamlalo("SZAMLA")));
    }

    [Fact]
    public void Copied_lines_are_added_as_new_lines_of_the_open_document()
    {
        int forras = _s.Save(_s.Bizonylat("KISZLA", _partner, Keszpenz, (_cikk, 2, 100, 27), (_cikk, 1, 50, 5)));
        var biz = _s.Bizonylat("ARAJANLAT", _partner, null, (_cikk, 7, 10, 27));

        Manager.BizonylatCopy(Ceg, biz, forras);

        Assert.Equal(new[] { 7m, 2m, 1m }, biz.biztet.Select(t => t.mennyiseg));
        // The ids are zero, so after saving the new document has three lines and the source still
        // has two.
        Assert.All(biz.biztet, t => Assert.Equal((0, 0), (t.biztet_id, t.bizfej_id)));
        int uj = _s.Save(biz);
        Assert.Equal((3, 2), (_s.Db(c => c.t_biztet.Count(t => t.bizfej_id == uj)), _s.Db(c => c.t_biztet.Count(t => t.bizfej_id == forras))));
        // 7 × 10 + 2 × 100 + 1 × 50 = 320.
        Assert.Equal(320m, _s.Fej(uj).nettoertek);
    }

    [Fact]
    public void Serial_numbers_are_kept_in_serial_stock_and_found_by_barcode()
    {
        int gep = _s.Cikk("Fúrógép", vonalkod: "5991234000017", egyedi: true);
        var be = _s.Bizonylat("BESZALL", _partner, null, (gep, 2, 20000, 27));
        // One t_biztetegyedi row per serial, with quantity 1 each, matching the 2 units of the
        // line.
        be.biztetegyedi.AddRange(new[] { "SN-1", "SN-2" }.Select(sn => new t_biztetegyedi { cikk_id = gep, gyariszam = sn, mennyiseg = 1 }));
        _s.Save(be);
        var ki = _s.Bizonylat("KISZLA", _partner, Keszpenz, (gep, 1, 30000, 27));
        var cikkek = _s.Get<ICikkDataprovider>();
        // The BarcodeInput window: a serial matches no item, only the serial stock.
        var bySerial = cikkek.SearchBarcode(Ceg, "SN-1");
        Assert.Null(bySerial.Cikk);
        ki.biztetegyedi.Add(new t_biztetegyedi { cikk_id = bySerial.Keszletegyedi.cikk_id, gyariszam = "SN-1", mennyiseg = 1 });
        int kiId = _s.Save(ki);

        var byCode = cikkek.SearchBarcode(Ceg, "5991234000017");
        Assert.Equal((gep, null), (byCode.Cikk.cikk_id, byCode.Keszletegyedi));
        var egyedi = _s.Get<IKeszletDataprovider>().GetEgyedi(gep).OrderBy(k => k.gyariszam).Select(k => (k.gyariszam, k.mennyiseg));
        // SN-1 drops to 0 after the sale and SN-2 stays at 1, matching the item stock of 2 - 1 =
        // 1.
        Assert.Equal(new[] { ("SN-1", 0m), ("SN-2", 1m) }, egyedi);
        Assert.Equal((1m, "SN-1"), (_s.Keszlet(gep), Manager.Get(Ceg, kiId).biztetegyedi.Single().gyariszam));
    }

    [Fact]
    public void Transfer_invoice_is_settled_only_by_the_full_amount()
    {
        // 1000 net at 27% gives a payable of 1270; the cash invoice saved next is not listed by
        // ListUtalasos.
        int utalas = _s.Save(_s.Bizonylat("KISZLA", _partner, Atutalas, (_cikk, 1, 1000, 27)));
        _s.Save(_s.Bizonylat("KISZLA", _partner, Keszpenz, (_cikk, 1, 1000, 27)));
        var provider = _s.Get<IBizonylatDataprovider>();
        // As BizonylatKiegyenlitesViewModel: the date is given only when the amount equals fizetendo.
        void Kiegyenlit(decimal ertek)
        {
            var item = provider.ListUtalasos(Ceg, new BizonylatSearchParam()).Single();
            provider.Kiegyenlit(Ceg, item.bizfej_id, ertek, item.fizetendo == ertek ? DateTime.Today : null);
        }

        Assert.Equal((utalas, 1270m, 0m), provider.ListUtalasos(Ceg, new BizonylatSearchParam()).Select(b => (b.bizfej_id, b.fizetendo, b.kiegyenlitve)).Single());
        Kiegyenlit(500);
        var part = provider.ListUtalasos(Ceg, new BizonylatSearchParam()).Single();
        Assert.Equal((500m, false), (part.kiegyenlitve, part.iskiegyenlitve));
        // The second call stores 1270, not 500 + 1270, so the settled amount is replaced. With the
        // date given, the invoice counts as settled and leaves the default list.
        Kiegyenlit(1270);
        Assert.Empty(provider.ListUtalasos(Ceg, new BizonylatSearchParam()));
        var done = provider.ListUtalasos(Ceg, new BizonylatSearchParam { showall = true }).Single();
        Assert.Equal((1270m, true, DateTime.Today), (done.kiegyenlitve, done.iskiegyenlitve, done.kiegyen));

        // With more than 100 open ones, the dates are applied before the first 100 are taken.
        for (int i = 0; i < 100; i++)
            _s.Save(_s.Bizonylat("KISZLA", _partner, Atutalas, (_cikk, 1, 1000, 27)));
        // Moves every header, the earlier two included, to yesterday, so only the invoice saved
        // after this is dated today.
        _s.Sql("UPDATE t_bizfej SET kelt = @kelt", ("@kelt", DateTime.Today.AddDays(-1)));
        int mai = _s.Save(_s.Bizonylat("KISZLA", _partner, Atutalas, (_cikk, 1, 1000, 27)));
        Assert.Equal(new[] { mai }, provider.ListUtalasos(Ceg, new BizonylatSearchParam { datum1 = DateTime.Today }).Select(b => b.bizfej_id));
    }

    [Fact]
    public void Incoming_prices_become_purchase_prices_for_price_maintenance()
    {
        _s.Save(_s.Bizonylat("KISZALL", _partner, null, (_cikk, 1, 1000, 27)));
        int beszla = _s.Save(_s.Bizonylat("BESZLA", _partner, Atutalas, (_cikk, 10, 640, 27)));
        // Saving the incoming invoice does not set beszar.
        Assert.Null(_s.Get<ICikkDataprovider>().GetByPk(Ceg, _cikk).beszar);

        Manager.SetBeszerzesiArFromBizonylat(Ceg, beszla);

        var cikkek = _s.Get<ICikkDataprovider>();
        var cikk = cikkek.GetByPk(Ceg, _cikk);
        // The incoming unit price of 640 is taken; the earlier sale at 1000 is not.
        Assert.Equal(640m, cikk.beszar);
        // ArkarbantartoWindow: the last purchases and the saved prices.
        Assert.Equal(new[] { (beszla, 640m) }, _s.Get<IBizonylatDataprovider>().GetLast10BeszerzesForArazas(Ceg, _cikk).Select(b => (b.bizfej_id, b.eladar)));
        cikk.kiskerar = 800;
        cikkek.Save(Ceg, cikk);
        cikk = _s.Get<ICikkDataprovider>().GetByPk(Ceg, _cikk);
        // Saving the retail price leaves the purchase price unchanged.
        Assert.Equal((800m, 640m), (cikk.kiskerar, cikk.beszar));
    }
}
