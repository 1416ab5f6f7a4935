/*
 * Covers the master data that documents draw on, going through the same data providers and
 * managers the edit windows use. Partners are searched by name, city or street and then edited.
 * Items are listed with stock, priced by each price code and deleted, either for good or only
 * marked as deleted. Payment methods are added and edited with a check on which company owns them,
 * and system settings are saved and read back. Each test starts from the seed of a fresh
 * TestServices, which is disposed after it.
 */
using Microsoft.EntityFrameworkCore;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using static Zenrira.Tests.TestServices;

namespace Zenrira.Tests;

/// <summary>Partners, items and prices, payment methods, settings.</summary>
public sealed class MasterDataTests : IDisposable
{
    readonly TestServices _s = new();

    public void Dispose() => _s.Dispose();

    [Fact]
    public void Partner_is_created_edited_and_found_by_name_city_or_street()
    {
        int id = _s.Partner("Alfa Kft.", varos: "Pécs", fizetesimod: Atutalas);
        _s.Partner("Béta Bt.");
        var partnerek = _s.Get<IPartnerDataprovider>();
        // Each search takes a fresh provider from TestServices, so results come from the stored
        // data rather than from one instance's state.
        string[] Keres(string text) => _s.Get<IPartnerDataprovider>().GetPartnerList(Ceg, text).Select(p => p.partner_nev).ToArray();

        // An empty text lists every partner of the company, in name order.
        Assert.Equal(new[] { "Alfa Kft.", "Béta Bt." }, Keres(""));
        Assert.Equal(new[] { "Alfa Kft." }, Keres("Pécs"));
        // The street search matches both partners, so a hit does not depend on the name.
        Assert.Equal(2, Keres("Tisza").Length);

        // PartnerEditWindow: load, change, save through UpdatePartner as for a new one.
        var partner = partnerek.GetPartnerById(Ceg, id);
        partner.partner_nev = "Alfa és Társa Kft.";
        partner.vatstatus = 2;
        // The loaded entity goes back through UpdatePartner, the same call used to create a new
        // partner.
        partnerek.UpdatePartner(Ceg, partner);

        Assert.Equal(new[] { "Alfa és Társa Kft." }, Keres("Társa"));
        // The old name no longer matches, so the rename replaced the name rather than adding one.
        Assert.Empty(Keres("Alfa Kft."));
        var stored = _s.Get<IPartnerManager>().Get(Ceg, id);
        // Fields that the edit did not touch, such as city and payment method, keep their stored
        // values.
        Assert.Equal(("Pécs", 2, Atutalas), (stored.varos, stored.vatstatus, stored.fizetesimod_id));
    }

    [Fact]
    public void Item_is_saved_listed_with_stock_priced_by_code_and_deleted_softly_when_used()
    {
        var cikkek = _s.Get<ICikkDataprovider>();
        int used = cikkek.Save(Ceg, new CikkDto { cikk_nev = "Csavar M6", cikkszam = "CS-M6", megyseg = "db", afakulcs = 27, aktiv = true, kiskerar = 10, nagykerar = 8, ar1 = 9, ar3 = 7 });
        int unused = _s.Cikk("Csavar M8");
        int inactive = cikkek.Save(Ceg, new CikkDto { cikk_nev = "Csavar régi", megyseg = "db", afakulcs = 27, aktiv = false });
        // A receipt of 5 + 2 pieces gives the first item a stock of 7 and ties it to a document.
        _s.Save(_s.Bizonylat("RAKBE", _s.Partner("Szállító Kft."), null, (used, 5, 6, 27), (used, 2, 6, 27)));
        List<CikkListDto> Lista(bool inaktiv = false) => _s.Get<ICikkDataprovider>().GetList(Ceg, new CikkSearchParam { searchtext = "Csavar", showinactive = inaktiv });

        var lista = Lista();
        // The inactive item is hidden without showinactive; a null stock counts as 0, and the item
        // saved without a code lists its name in capitals.
        Assert.Equal(new[] { ("Csavar M6", "CS-M6", 7m), ("Csavar M8", "CSAVAR M8", 0m) }, lista.Select(c => (c.cikk_nev, c.cikkszam, c.mennyiseg ?? 0)));
        Assert.Equal(3, Lista(true).Count);

        // Prices by the partner's price code, as BizonylatModifyViewModel adds an item.
        var ar = _s.Get<IArManager>();
        var dto = cikkek.GetByPk(Ceg, used);
        // Seven price codes give kiskerar 10, nagykerar 8, ar1 9 and ar3 7, and 0 for every price
        // left unset.
        Assert.Equal(new[] { 10m, 8m, 9m, 0m, 7m, 0m, 0m }, ar.GetArnevek(Ceg).Select(a => ar.GetAktualisAr(Ceg, a.kod, dto)));
        // With no price code the kiskerar price of 10 is used.
        Assert.Equal(10m, ar.GetAktualisAr(Ceg, null, dto));

        Assert.True(_s.Get<ICikkDataprovider>().Delete(Ceg, used));
        Assert.True(_s.Get<ICikkDataprovider>().Delete(Ceg, unused));
        // An id that does not exist gives false rather than throwing.
        Assert.False(_s.Get<ICikkDataprovider>().Delete(Ceg, 999));
        Assert.Equal(new[] { "Csavar régi" }, Lista(true).Select(c => c.cikk_nev));
        // A soft-deleted item is no longer found by its key.
        Assert.Null(_s.Get<ICikkDataprovider>().GetByPk(Ceg, used));
        // IgnoreQueryFilters gets past the filter that hides deleted rows: the used item remains
        // with torolve set, while the unused one is gone entirely.
        Assert.Equal(new[] { (used, true) }, _s.Db(c => c.t_cikk.IgnoreQueryFilters().Where(c => c.cikk_id != inactive).Select(c => new { c.cikk_id, c.torolve }).ToList()).Select(c => (c.cikk_id, c.torolve)));
    }

    [Fact]
    public void Payment_methods_are_listed_added_and_edited()
    {
        var fizmod = _s.Get<IFizmodDataprovider>();
        // The seed has three methods, one of each type, and only the transfer method has 8 days to
        // pay.
        Assert.Equal(new[] { ("Készpénz", FizetesimodTipus.Keszpenzes, (short)0), ("Átutalás", FizetesimodTipus.Atutalasos, (short)8), ("Bankkártya", FizetesimodTipus.Bankkartya, (short)0) },
            fizmod.GetAll(Ceg).Select(f => (f.fizetesimod_nev, f.tipus, f.napok)).OrderBy(f => f.tipus));

        // FizetesimodModifyWindow: a new one, then an edit of it.
        var uj = new t_fizetesimod { fizetesimod_nev = "Utánvét", tipus = FizetesimodTipus.Keszpenzes, napok = 0, aktiv = true };
        // Save fills in uj.fizetesimod_id, which the next lines look up.
        fizmod.Save(Ceg, uj);
        var edit = _s.Get<IFizmodDataprovider>();
        // A second provider instance loads the saved method by its id, just as the modify window
        // does.
        var item = edit.GetById(Ceg, uj.fizetesimod_id);
        (item.tipus, item.napok, item.aktiv) = (FizetesimodTipus.Atutalasos, 15, false);
        edit.Save(Ceg, item);

        var stored = _s.Get<IFizmodDataprovider>().GetAll(Ceg).Single(f => f.fizetesimod_id == uj.fizetesimod_id);
        Assert.Equal(("Utánvét", FizetesimodTipus.Atutalasos, (short)15, false), (stored.fizetesimod_nev, stored.tipus, stored.napok, stored.aktiv));

        // Another company's payment method is not taken over.
        _s.Sql("INSERT INTO t_ceg (ceg_nev, aktiv, torolve) VALUES ('Másik Kft.', 1, 0)");
        // Assumes that the company just inserted got id 2.
        _s.Sql("INSERT INTO t_fizetesimod (ceg_id, fizetesimod_nev, tipus, napok, aktiv, torolve) VALUES (2, 'Csekk', 1, 30, 1, 0)");
        int masik = _s.Db(c => c.t_fizetesimod.Single(f => f.ceg_id == 2).fizetesimod_id);
        // Saving a method that belongs to company 2 under Ceg throws InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => _s.Get<IFizmodDataprovider>().Save(Ceg, new t_fizetesimod { fizetesimod_id = masik, fizetesimod_nev = "Csekk", aktiv = true }));
        var other = _s.Db(c => c.t_fizetesimod.AsNoTracking().Single(f => f.fizetesimod_id == masik));
        // The other company's row keeps its own company and its 30 days.
        Assert.Equal((2, (short)30), (other.ceg_id, other.napok));
    }

    [Fact]
    public void System_parameters_load_and_save_round_trip()
    {
        var pref = _s.Get<ISystemprefManager>().Get(Ceg);
        // Values from the seed; the technical user starts out empty.
        Assert.Equal(("Minta Kereskedelmi Kft.", "12345678-2-42", "1051", ""), (pref.cegnev, pref.cegadoszam, pref.cegirsz, pref.nav_techuser));

        pref.cegnev = "Teszt Bolt Kft.";
        pref.nav_techuser = "techuser1";
        _s.Get<ISystemprefManager>().Save(Ceg, pref);

        var stored = _s.Db(c => c.t_systempref.Where(p => p.ceg_id == Ceg).ToDictionary(p => p.keyname, p => p.stringvalue));
        // The save keeps the same ten keys and leaves cegvaros untouched, so a partial edit does
        // not wipe the other settings.
        Assert.Equal((10, "Teszt Bolt Kft.", "techuser1", "Budapest"), (stored.Count, stored["cegnev"], stored["nav_techuser"], stored["cegvaros"]));
        Assert.Equal("Teszt Bolt Kft.", _s.Get<ISystemprefManager>().Get(Ceg).cegnev);
    }
}
