/*
 * Exports invoices to the NAV XML format exactly as the export window does: headers are selected
 * by a filter, their lines are loaded by header id, both go into an ExportViewModel, and
 * XMLGenerator turns that into the XML that is parsed here. Each test seeds items, partners and
 * saved documents through TestServices, runs Export and checks the XML element by element. The
 * tests cover the totals and the per-rate VAT breakdown, independence from the current culture,
 * buyers with an incomplete address, and selection by a number range.
 */
using System.Globalization;
using System.Xml.Linq;
using Syrorel.Navexp;
using Syrorel.Navexp.Dataprovider;
using Syrorel.Navexp.Exporter;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using static Zenrira.Tests.TestServices;

namespace Zenrira.Tests;

/// <summary>The NAV XML export of invoices, joined as NavexportViewModel.Export joins it.</summary>
public sealed class ExportTests : IDisposable
{
    /// <summary>
    /// Every element the export writes is in this namespace, and all the lookups below build names
    /// with it, so an element in any other namespace reads as missing.
    /// </summary>
    static readonly XNamespace N = "http://schemas.nav.gov.hu/2013/szamla";
    readonly TestServices _s = new();
    /// <summary>
    /// Ids of the two items made in the constructor, one at 27% and one at 5% VAT, used by every
    /// test of the class.
    /// </summary>
    readonly int _c27, _c5;

    public ExportTests()
    {
        _c27 = _s.Cikk("Csavar", afakulcs: 27);
        _c5 = _s.Cikk("Könyv", afakulcs: 5);
    }

    public void Dispose() => _s.Dispose();

    /// <summary>
    /// Creates the partner through TestServices, then writes the five NAV address columns directly
    /// by SQL; a null argument stores NULL, which CheckAddress treats as a gap in the address.
    /// </summary>
    int Partner(string nev, string irsz = null, string telepules = null, string neve = null, string jellege = null, string hazszam = null)
    {
        int id = _s.Partner(nev);
        _s.Sql("UPDATE t_partner SET nav_irsz = $irsz, nav_telepules = $telepules, nav_kozterulet_neve = $neve, " +
               "nav_kozterulet_jellege = $jellege, nav_hazszam = $hazszam WHERE partner_id = $id",
               ("$irsz", irsz), ("$telepules", telepules), ("$neve", neve), ("$jellege", jellege), ("$hazszam", hazszam), ("$id", id));
        return id;
    }

    /// <summary>
    /// A call with only the name binds to this overload rather than the one with optional
    /// parameters, because C# prefers a candidate that needs no defaulted arguments; it always
    /// gives a complete address.
    /// </summary>
    int Partner(string nev) => Partner(nev, "6720", "Szeged", "Tisza Lajos", "körút", "1.");

    /// <summary>
    /// Saves a document and returns its number; kelt is parsed invariantly, fulfilment is one day
    /// earlier and the deadline eight days later, so 2025-03-05 gives 2025-03-04 and 2025-03-13.
    /// </summary>
    string Save(string tipus, int partner, int? fizmod, string kelt, bool draft = false, params (int, decimal, decimal, byte)[] lines)
    {
        var biz = _s.Bizonylat(tipus, partner, fizmod, lines);
        var d = DateTime.Parse(kelt, CultureInfo.InvariantCulture);
        (biz.bizfej.kelt, biz.bizfej.teljdatum, biz.bizfej.fizhat, biz.bizfej.draft) = (d, d.AddDays(-1), d.AddDays(8), draft);
        return _s.Fej(_s.Save(biz)).bizszam;
    }

    /// <summary>NavexportViewModel.Export without the window: invoices, ExportViewModel, XML.</summary>
    (ExportViewModel evm, XDocument xml) Export(screen_filter f)
    {
        // The lines are read only for the ids of the selected headers, so the filter alone decides
        // which documents and which lines reach the file.
        var provider = new ExportDataprovider(_s.Get<SyrorelContext>());
        var fejek = provider.GetSzamlak(f);
        var tetelek = provider.GetTetelek(fejek.Select(x => x.bizonylat_id).ToList());
        // With the date filter active the number bounds go in as null, so only one of the two
        // ranges ever reaches the view model.
        var evm = new ExportViewModel(_s.Get<ISystemprefManager>().Get(f.ceg_id), f.StartDate, f.EndDate,
            f.DateFilterActiv ? null : f.StartSzlaSzam, f.DateFilterActiv ? null : f.EndSzlaSzam, fejek, tetelek);
        return (evm, XDocument.Parse(XMLGenerator.GenerateXML(evm)));
    }

    /// <summary>
    /// Date filter over March 2025, used by the tests that select invoices by date.
    /// </summary>
    static screen_filter March => new() { ceg_id = Ceg, DateFilterActiv = true, StartDate = new(2025, 3, 1), EndDate = new(2025, 3, 31) };

    /// <summary>
    /// Parses an amount with the invariant culture; a missing element fails the test with a
    /// NullReferenceException.
    /// </summary>
    static decimal D(XElement e, string name) => decimal.Parse(e.Element(N + name)!.Value, CultureInfo.InvariantCulture);
    /// <summary>
    /// Invoice numbers in document order, taken from every szlasorszam element.
    /// </summary>
    static string[] Szamok(XDocument x) => x.Descendants(N + "szlasorszam").Select(e => e.Value).ToArray();

    [Fact]
    public void Two_invoices_at_two_rates_give_their_szamla_afarovat_totals_dates_and_amounts_and_nothing_else()
    {
        int alfa = Partner("Alfa Kft."), beta = Partner("Béta Bt.", "1134", "Budapest", "Váci", "út", "7/B");
        // 2 x 1000.50 + 1 x 100 at 27%, 3 x 33.335 (100.01) at 5%; 1 x 250 at 27%, 4 x 12.50 at 5%.
        Assert.Equal("SZ-1", Save("KISZLA", alfa, Atutalas, "2025-03-05", false, (_c27, 2, 1000.5m, 27), (_c5, 3, 33.335m, 5), (_c27, 1, 100, 27)));
        // KISZLA and KISZ2SZLA draw on one number series, so the second invoice gets SZ-2.
        Assert.Equal("SZ-2", Save("KISZ2SZLA", beta, Keszpenz, "2025-03-20", false, (_c27, 1, 250, 27), (_c5, 4, 12.5m, 5)));
        // Left out: a draft, a delivery note, a receipt, an invoice of April.
        Save("KISZLA", alfa, Atutalas, "2025-03-10", true, (_c27, 1, 10, 27));
        Save("KISZALL", alfa, null, "2025-03-10", false, (_c27, 1, 10, 27));
        Save("NYUGTA", alfa, Keszpenz, "2025-03-10", false, (_c27, 1, 10, 27));
        Save("KISZLA", alfa, Atutalas, "2025-04-01", false, (_c27, 1, 10, 27));

        // Under a culture with a decimal comma.
        var culture = CultureInfo.CurrentCulture;
        // InvariantCulture itself is read-only, so a clone is changed; a decimal comma makes any
        // culture-dependent formatting visible to the pattern check further down.
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = comma;
        (ExportViewModel evm, XDocument xml) = (null, null);
        // The finally block restores the culture even if Export throws, so later tests are not run
        // under the comma culture.
        try { (evm, xml) = Export(March); }
        finally { CultureInfo.CurrentCulture = culture; }

        var root = xml.Root!;
        Assert.Equal(N + "szamlak", root.Name);
        // Only the two final March invoices are counted: the draft, the delivery note, the receipt
        // and the April invoice are all left out.
        Assert.Equal("2", root.Element(N + "export_szla_db")!.Value);
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), root.Element(N + "export_datuma")!.Value);
        // The file's time bounds come from the filter dates, and its number bounds are the first
        // and last exported invoices.
        Assert.Equal(new[] { "2025-03-01", "2025-03-31", "SZ-1", "SZ-2" },
            new[] { "kezdo_ido", "zaro_ido", "kezdo_szla_szam", "zaro_szla_szam" }.Select(n => root.Element(N + n)!.Value));
        Assert.Equal(new[] { "SZ-1", "SZ-2" }, Szamok(xml));
        // Empty because both partners have all five address parts.
        Assert.Empty(evm.CheckAddress());

        var szamlak = root.Elements(N + "szamla").ToList();
        // For example, the first invoice at 27% is 2 x 1000.50 + 100 = 2101 net, 567.27 VAT and
        // 2668.27 gross; at 5% it is 3 x 33.335 = 100.005, rounded to 100.01, plus 5.00 VAT; the
        // totals are 2201.01, 572.27 and 2773.28.
        var expected = new[]
        {
            (kelt: "2025-03-05", telj: "2025-03-04", fizhat: "2025-03-13", fizmod: "AT", nev: "Alfa Kft.", cim: "6720 Szeged Tisza Lajos körút 1.", tetel: 3,
             rates: new[] { (27m, 2101m, 567.27m, 2668.27m), (5m, 100.01m, 5m, 105.01m) }, total: (2201.01m, 572.27m, 2773.28m)),
            (kelt: "2025-03-20", telj: "2025-03-19", fizhat: "2025-03-28", fizmod: "KP", nev: "Béta Bt.", cim: "1134 Budapest Váci út 7/B", tetel: 2,
             rates: new[] { (27m, 250m, 67.5m, 317.5m), (5m, 50m, 2.5m, 52.5m) }, total: (300m, 70m, 370m)),
        };
        // Zip stops at the shorter sequence, so the count check after the loop is what catches an
        // extra or missing szamla.
        foreach (var (szamla, e) in szamlak.Zip(expected))
        {
            var fejlec = szamla.Element(N + "fejlec")!;
            Assert.Equal((e.kelt, e.telj), (fejlec.Element(N + "szladatum")!.Value, fejlec.Element(N + "teljdatum")!.Value));
            var nk = szamla.Element(N + "nem_kotelezo")!;
            Assert.Equal(("HUF", e.fizhat, e.fizmod), (nk.Element(N + "penznem")!.Value, nk.Element(N + "fiz_hatarido")!.Value, nk.Element(N + "fiz_mod")!.Value));
            var vevo = szamla.Element(N + "vevo")!;
            Assert.Equal((e.nev, "22222222-2-06"), (vevo.Element(N + "nev")!.Value, vevo.Element(N + "adoszam")!.Value));
            // The address children are joined with spaces in the order postcode, town, street and
            // number.
            Assert.Equal(e.cim, string.Join(" ", vevo.Element(N + "cim")!.Elements().Select(c => c.Value)));
            Assert.Equal(e.tetel, szamla.Elements(N + "termek_szolgaltatas_tetelek").Count());

            var osszesites = szamla.Element(N + "osszesites")!;
            Assert.Equal(e.rates, osszesites.Elements(N + "afarovat")
                .Select(a => (D(a, "adokulcs"), D(a, "nettoar"), D(a, "adoertek"), D(a, "bruttoar"))));
            var veg = osszesites.Element(N + "vegosszeg")!;
            Assert.Equal(e.total, (D(veg, "nettoarossz"), D(veg, "afaertekossz"), D(veg, "bruttoarossz")));
        }
        Assert.Equal(2, szamlak.Count);

        // Every amount with a point whatever the culture, every date as yyyy-MM-dd.
        var amounts = new[] { "menny", "nettoar", "nettoegysar", "adokulcs", "adoertek", "bruttoar", "nettoarossz", "afaertekossz", "bruttoarossz" };
        // Allows an optional minus sign and an optional fraction after a point, so an amount with
        // a comma or a thousands separator fails.
        Assert.All(root.Descendants().Where(x => amounts.Contains(x.Name.LocalName)), x => Assert.Matches(@"^-?\d+(\.\d+)?$", x.Value));
        // The 100.005 net amount at 5% must come out rounded as 100.01.
        Assert.Contains(root.Descendants(N + "nettoar"), x => x.Value.StartsWith("100.01"));
        var dates = new[] { "export_datuma", "kezdo_ido", "zaro_ido", "szladatum", "teljdatum", "fiz_hatarido" };
        Assert.All(root.Descendants().Where(x => dates.Contains(x.Name.LocalName)), x => Assert.Matches(@"^\d{4}-\d{2}-\d{2}$", x.Value));
    }

    [Fact]
    public void CheckAddress_lists_each_partner_without_a_complete_NAV_address_once()
    {
        int alfa = Partner("Alfa Kft.");
        // A partner with no address at all.
        int gamma = Partner("Gamma Zrt.", null, null, null, null, null);
        // A street type of blanks only and no house number also make the address incomplete.
        int delta = Partner("Delta Kft.", "4025", "Debrecen", "Piac", "   ", null);
        Save("KISZLA", alfa, Atutalas, "2025-03-02", false, (_c27, 1, 100, 27));
        Save("KISZLA", gamma, Atutalas, "2025-03-03", false, (_c27, 1, 100, 27));
        Save("KISZ2SZLA", gamma, Atutalas, "2025-03-04", false, (_c5, 1, 100, 5));
        Save("KISZLA", delta, Atutalas, "2025-03-05", false, (_c27, 1, 100, 27));

        var (evm, xml) = Export(March);

        // The partner with two invoices is listed once, the complete partner not at all, in the
        // order of the invoices.
        Assert.Equal(new[] { (gamma, "Gamma Zrt."), (delta, "Delta Kft.") }, evm.CheckAddress().Select(p => (p.PartnerID, p.PartnerNev)));
        // Without the check the file still holds them, with the address elements empty.
        Assert.Equal(4, Szamok(xml).Length);
        // The second buyer in number order is the first invoice with no address; its address holds
        // four child elements, all of them empty.
        Assert.Equal(new[] { "", "", "", "" }, xml.Descendants(N + "vevo").ElementAt(1).Element(N + "cim")!.Elements().Select(c => c.Value));
    }

    [Fact]
    public void Number_range_selects_final_invoices_between_the_numbers_in_number_order_whatever_their_date()
    {
        int alfa = Partner("Alfa Kft.");
        // Setting the counter to 7 makes the next final invoice SZ-8.
        _s.Sql("UPDATE t_szam SET utolsoszam = 7 WHERE szam_id = 'SZAMLA'");
        Assert.Equal(new[] { "SZ-8", "SZ-9", "SZ-10", "SZ-11" }, new[]
        {
            Save("KISZLA", alfa, Atutalas, "2024-12-30", false, (_c27, 1, 100, 27)),
            Save("KISZ2SZLA", alfa, Atutalas, "2024-12-31", false, (_c27, 1, 100, 27)),
            Save("KISZLA", alfa, Atutalas, "2025-01-02", false, (_c27, 1, 100, 27)),
            Save("KISZLA", alfa, Atutalas, "2025-01-03", false, (_c27, 1, 100, 27)),
        });
        // A draft and a delivery note dated inside the range of numbered invoices, which must not
        // appear in any range.
        Save("KISZLA", alfa, Atutalas, "2025-01-02", true, (_c27, 1, 100, 27));
        Save("KISZALL", alfa, null, "2025-01-02", false, (_c27, 1, 100, 27));

        // DateFilterActiv keeps its default here, and the March dates match none of these
        // invoices, so only the numbers select.
        screen_filter Range(string start, string end) => new() { ceg_id = Ceg, StartSzlaSzam = start, EndSzlaSzam = end, StartDate = new(2025, 3, 1), EndDate = new(2025, 3, 31) };

        var (evm, xml) = Export(Range("SZ-9", "SZ-10"));
        // As text, "SZ-10" sorts before "SZ-9", so this range gives both only if the numbers are
        // compared as numbers.
        Assert.Equal(new[] { "SZ-9", "SZ-10" }, Szamok(xml));
        Assert.Equal(2, evm.SzamlaDarabszam);
        Assert.Equal(("SZ-9", "SZ-10"), (xml.Root!.Element(N + "kezdo_szla_szam")!.Value, xml.Root.Element(N + "zaro_szla_szam")!.Value));
        Assert.Equal(new[] { "SZ-8", "SZ-9", "SZ-10", "SZ-11" }, Szamok(Export(Range("SZ-1", "SZ-99")).xml));
        Assert.Equal(new[] { "SZ-11" }, Szamok(Export(Range("SZ-11", "SZ-11")).xml));
        // A range above the last issued number gives an empty file.
        Assert.Empty(Szamok(Export(Range("SZ-12", "SZ-20")).xml));
        // A blank end is open-ended; the file's end number is the last invoice's.
        var open = Export(Range("SZ-10", " ")).xml;
        Assert.Equal(new[] { "SZ-10", "SZ-11" }, Szamok(open));
        Assert.Equal("SZ-11", open.Root!.Element(N + "zaro_szla_szam")!.Value);
    }
}
