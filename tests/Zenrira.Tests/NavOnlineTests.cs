/*
 * Runs invoice sending and the NAV queries against a local NavOnlineServer on a free loopback
 * port, with the company's nav_ settings set to the server's technical user. The constructor
 * starts the server and points the static HttpUtil.api at it, and Dispose points it away again
 * before stopping the server. With tonav set, saving a final invoice sends it, which gives the
 * header a transaction id; the status queries then store the answer in navresponse. The tests also
 * cover drafts, storno, token checks, buyer tax numbers and the taxpayer query.
 */
using System.Net;
using System.Net.Sockets;
using NavOnline;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Nav.Core.Http;
using Zenrira.Nav.Syrorel;
using Zenrira.Nav.Syrorel.Managers;
using static Zenrira.Tests.TestServices;

namespace Zenrira.Tests;

/// <summary>
/// The NAV online panel, sending on save and the taxpayer query against the NAV online stand-in
/// (stubs/NavOnline), started on a free loopback port with the technical user the seed's nav_*
/// settings are set to.
/// </summary>
public sealed class NavOnlineTests : IDisposable
{
    readonly TestServices _s = new(tonav: true);
    readonly NavOnlineServer _nav;
    readonly int _partner, _cikk;

    public NavOnlineTests()
    {
        _nav = new NavOnlineServer(new NavTechUser("techuser", "Jelszó-1", "aláíró-kulcs", "0123456789abcdef", "12345678"),
            Path.Combine(AppContext.BaseDirectory, "taxpayers.txt"));
        // Binding port 0 makes the system pick a free port; the probe is stopped so the server can
        // take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _nav.Start(port);
        // HttpUtil.api is static, so every NAV call in the process goes to this server until
        // Dispose changes it back.
        HttpUtil.api = _nav.BaseAddress;
        // Makes the stored credentials match the server's technical user: user name, password and
        // XML key by name, and the fourth value for every other nav_ key.
        _s.Sql("""
            UPDATE t_systempref SET stringvalue = CASE keyname WHEN 'nav_techuser' THEN 'techuser' WHEN 'nav_techuserpass' THEN 'Jelszó-1'
                WHEN 'nav_xmlkey' THEN 'aláíró-kulcs' ELSE '0123456789abcdef' END WHERE keyname LIKE 'nav_%'
            """);
        _partner = _s.Partner("Alfa Kft.", adoszam: "11111111-2-13");
        _cikk = _s.Cikk("Csavar");
    }

    public void Dispose()
    {
        // Points the client at a loopback port that no server is started on, so calls made after
        // this test reach neither this server nor any other.
        HttpUtil.api = "http://127.0.0.1:9";
        _nav.Dispose();
        _s.Dispose();
    }

    INavSyrorelManager Nav => _s.Get<INavSyrorelManager>();
    /// <summary>
    /// A final cash invoice with two lines, at 27% and 5%, which the save sends at once.
    /// </summary>
    int SaveKiszla() => _s.Save(_s.Bizonylat("KISZLA", _partner, Keszpenz, (_cikk, 2, 100, 27), (_cikk, 1, 50, 5)));

    [Fact]
    public void Saved_invoice_is_sent_and_its_status_and_transaction_id_come_back()
    {
        int id = SaveKiszla();

        var fej = _s.Fej(id);
        // Sending fills navtranid with 20 uppercase hex characters, while navresponse stays empty
        // until a status query is made.
        Assert.Matches("^[0-9A-F]{20}$", fej.navtranid);
        Assert.Equal("", fej.navresponse);
        Assert.Equal("CREATE", _nav.OperationOf(fej.navtranid));
        Assert.Equal(fej.navtranid, Nav.QueryInvoiceData(fej.bizszam));
        // An unknown invoice number gives an empty string, not null.
        Assert.Equal("", Nav.QueryInvoiceData("SZ-99"));

        var status = Nav.QueryInvoiceState(fej.navtranid, id);
        Assert.False(status.ErrorResponse.IsAnyError);
        Assert.Equal("DONE", status.invoiceStatus);
        // QueryInvoiceState also writes the status into the header's navresponse.
        Assert.Equal("DONE", _s.Fej(id).navresponse);
    }

    [Fact]
    public void Draft_invoice_is_neither_sent_nor_listed_until_it_is_saved_as_final()
    {
        var draft = _s.Bizonylat("KISZLA", _partner, Keszpenz, (_cikk, 1, 100, 27));
        draft.bizfej.draft = true;
        int id = _s.Save(draft);
        var navData = _s.Get<INavDataprovider>();
        // A draft gets neither a number nor a transaction id, and the NAV list leaves it out.
        Assert.Equal((null, null), (_s.Fej(id).bizszam, _s.Fej(id).navtranid));
        Assert.DoesNotContain(navData.GetList(Ceg, true), b => b.bizfej_id == id);

        var biz = _s.Get<IBizonylatManager>().Get(Ceg, id);
        biz.bizfej.draft = false;
        _s.Save(biz);
        var fej = _s.Fej(id);
        // It takes SZ-1 when saved as final, so the draft used up no number.
        Assert.Equal("SZ-1", fej.bizszam);
        Assert.Equal("CREATE", _nav.OperationOf(fej.navtranid));
        Assert.Contains(navData.GetList(Ceg, true), b => b.bizfej_id == id);
    }

    [Fact]
    public void All_pending_query_stores_every_status_and_stops_at_an_unknown_transaction()
    {
        int first = SaveKiszla(), second = SaveKiszla();

        // Null means every pending invoice was queried without an error, and each status was
        // stored.
        Assert.Null(Nav.QueryAllInvoiceState(Ceg));
        Assert.Equal(("DONE", "DONE"), (_s.Fej(first).navresponse, _s.Fej(second).navresponse));

        int third = SaveKiszla();
        // An unknown transaction id makes the server answer with an error.
        _s.Sql("UPDATE t_bizfej SET navtranid = 'ISMERETLEN' WHERE bizfej_id = $id", ("$id", third));
        var error = Nav.QueryAllInvoiceState(Ceg);
        Assert.Equal(("ERROR", "INVALID_REQUEST"), (error.Result.funcCode, error.Result.errorCode));
        // The failing invoice keeps an empty navresponse.
        Assert.Equal("", _s.Fej(third).navresponse);
    }

    [Fact]
    public void Storno_is_sent_as_STORNO()
    {
        int id = SaveKiszla();

        var result = _s.Get<IBizonylatManager>().BizonylatStorno(Ceg, new BizonylatStornoParam { bizonylatid = id, datum = DateTime.Today });

        Assert.True(result.Success, result.Message);
        // The storno is a separate header reached through stnextbizfej_id, with its own
        // transaction id.
        var storno = _s.Fej(_s.Fej(id).stnextbizfej_id.Value);
        Assert.NotEqual(_s.Fej(id).navtranid, storno.navtranid);
        Assert.Equal("STORNO", _nav.OperationOf(storno.navtranid));
        Assert.Equal("DONE", Nav.QueryInvoiceState(storno.navtranid, storno.bizfej_id).invoiceStatus);
    }

    [Fact]
    public void Token_check_passes_and_fails_with_a_wrong_password()
    {
        var ok = Nav.GetExchangetoken();
        Assert.False(ok.ErrorResponse.IsAnyError);
        // A token is 32 lowercase hex characters.
        Assert.Matches("^[0-9a-f]{32}$", ok.ExchToken);

        // RendszerparameterWindow saves the settings through the manager, which also refreshes its cache.
        var prefs = _s.Get<ISystemprefManager>();
        var dto = prefs.Get(Ceg);
        dto.nav_techuserpass = "rossz";
        // The manager's Save also refreshes the cached settings, so the next token request uses
        // the wrong password.
        prefs.Save(Ceg, dto);

        var bad = Nav.GetExchangetoken();
        Assert.True(bad.ErrorResponse.IsAnyError);
        Assert.Equal("INVALID_SECURITY_USER", bad.ErrorResponse.Result.errorCode);
        // On failure the token is an empty string, not null.
        Assert.Equal("", bad.ExchToken);
    }

    [Fact]
    public void Malformed_buyer_tax_number_stops_the_send_only_for_a_domestic_company()
    {
        // The same seven-digit tax number for two partners; the second is changed to vatstatus 2
        // below.
        int hazai = _s.Partner("Gamma Kft.", adoszam: "1234567"), magan = _s.Partner("Kiss Anna", adoszam: "1234567");
        _s.Sql("UPDATE t_partner SET vatstatus = 2 WHERE partner_id = $id", ("$id", magan));
        var manager = _s.Get<IBizonylatManager>();

        // For the company partner the save throws ApplicationException, pointing to the tax number
        // replacement, after the header is already stored.
        var ex = Assert.Throws<ApplicationException>(() => manager.Save(Ceg, _s.Bizonylat("KISZLA", hazai, Keszpenz, (_cikk, 1, 100, 27))));
        Assert.Contains("adószám csere", ex.Message);
        // The stored invoice was never sent, so it has no transaction id.
        Assert.Null(_s.Db(c => c.t_bizfej.Single(b => b.partner_id == hazai)).navtranid);

        // With vatstatus 2 the same malformed number does not stop the send.
        int sent = _s.Save(_s.Bizonylat("KISZLA", magan, Keszpenz, (_cikk, 1, 100, 27)));
        Assert.Equal("DONE", Nav.QueryInvoiceState(_s.Fej(sent).navtranid, sent).invoiceStatus);
    }

    [Fact]
    public void Changed_tax_number_is_stored_and_the_invoice_then_goes_out()
    {
        int hazai = _s.Partner("Gamma Kft.", adoszam: "1234567");
        Assert.Throws<ApplicationException>(() => _s.Get<IBizonylatManager>().Save(Ceg, _s.Bizonylat("KISZLA", hazai, Keszpenz, (_cikk, 1, 100, 27))));
        int id = _s.Db(c => c.t_bizfej.Single(b => b.partner_id == hazai).bizfej_id);

        // The NAV panel's "Adószám csere" button.
        var navData = _s.Get<INavDataprovider>();
        // Replaces the tax number on the invoice header, as the panel's button does.
        navData.SetAdoszam(id, "12312312-2-42");

        Assert.Equal("12312312-2-42", navData.GetBizfej(id).adoszam);
        // Sending again with the corrected number succeeds as a CREATE.
        Assert.False(Nav.SendInvoice(id).ErrorResponse.IsAnyError);
        Assert.Equal("CREATE", _nav.OperationOf(_s.Fej(id).navtranid));
    }

    [Fact]
    public void Taxpayer_query_gives_name_and_address_of_a_known_number_only()
    {
        // The known number's name and address come from the server's taxpayers.txt.
        var known = Nav.QueryTaxPayer("22222222");
        Assert.Equal(("Példa Szolgáltató Bt.", "6720", "Szeged", "Kárász utca 5"), (known.taxpayername, known.postalcode, known.city, known.utca));

        var unknown = Nav.QueryTaxPayer("99999999");
        // An unknown number gives a result whose fields are null, not an exception.
        Assert.Null(unknown.taxpayername);
        Assert.Null(unknown.city);
    }
}
