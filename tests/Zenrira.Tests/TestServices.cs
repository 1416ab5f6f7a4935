using System.Runtime.CompilerServices;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using Zenrira.Nav.Core.Http;

namespace Zenrira.Tests;

/// <summary>
/// The services App.ConfigureServices registers for the non-WPF parts, with SyrorelContext on one
/// open in-memory SQLite connection in place of SQL Server: a fresh database per instance, made by
/// EnsureCreated and the embedded seed script. Hold one per test (xunit makes a class instance per
/// test) and dispose it.
/// </summary>
public sealed class TestServices : IDisposable
{
    public const int Ceg = 1, Keszpenz = 1, Atutalas = 2, Bankkartya = 3;

    readonly SqliteConnection _connection = new("Data Source=:memory:");
    readonly List<IServiceScope> _scopes = new();
    public ServiceProvider Provider { get; }

    /// <summary>No test may reach the real NAV service: its address is set to a closed loopback port.</summary>
    [ModuleInitializer]
    internal static void KeepNavLocal() => HttpUtil.api = "http://127.0.0.1:9";

    /// <param name="tonav">
    /// False sets t_biztipus.tonav to 0, so saving KISZLA / KISZ2SZLA does not call
    /// NavSyrorelManager.SendInvoice (it needs a NAV server); pass true with a NAV stand-in.
    /// </param>
    public TestServices(bool tonav = false)
    {
        _connection.Open();
        var services = new ServiceCollection();
        services.AddMemoryCache();
        Bll.DependencyRegister.Register(services);
        Nav.Syrorel.DependencyRegister.Register(services);
        services.AddDbContext<SyrorelContext>(o => o.UseSqlite(_connection), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
        Dataproviders.DependencyRegister.Register(services);
        Dataproviders.AutomapperConfig.Configure(services);
        services.AddLogging();
        Provider = services.BuildServiceProvider();

        Db(c => c.Database.EnsureCreated());
        Sql(Script("002_seed.sql"));
        if (!tonav)
            Sql("UPDATE t_biztipus SET tonav = 0");
    }

    /// <summary>An embedded DbUp script of Zenrira.Data by its file name.</summary>
    public static string Script(string fileName)
    {
        var assembly = typeof(SyrorelContext).Assembly;
        var name = assembly.GetManifestResourceNames().Single(n => n.EndsWith("." + fileName));
        using var reader = new StreamReader(assembly.GetManifestResourceStream(name)!);
        return reader.ReadToEnd();
    }

    /// <summary>A service resolved in a scope of its own, as a window of the app gets it.</summary>
    public T Get<T>() where T : notnull
    {
        var scope = Provider.CreateScope();
        _scopes.Add(scope);
        return scope.ServiceProvider.GetRequiredService<T>();
    }

    /// <summary>Runs a query on a fresh context, so it reads what is stored.</summary>
    public T Db<T>(Func<SyrorelContext, T> query)
    {
        using var scope = Provider.CreateScope();
        return query(scope.ServiceProvider.GetRequiredService<SyrorelContext>());
    }

    /// <summary>Runs SQL with its values given as named parameters (null is stored as NULL).</summary>
    public void Sql(string sql, params (string name, object value)[] values)
    {
        using var command = _connection.CreateCommand();
        command.CommandText = sql;
        foreach (var (name, value) in values)
            command.Parameters.AddWithValue(name, value ?? DBNull.Value);
        command.ExecuteNonQuery();
    }

    public int Partner(string nev, string varos = "Szeged", string adoszam = "22222222-2-06", int? fizetesimod = null)
    {
        var partner = new t_partner { partner_nev = nev, irsz = "6720", varos = varos, utca = "Tisza Lajos krt. 1.", adoszam = adoszam, fizetesimod_id = fizetesimod, aktiv = true, tip_vevo = true };
        Get<IPartnerDataprovider>().UpdatePartner(Ceg, partner);
        return partner.partner_id;
    }

    public int Cikk(string nev, decimal kiskerar = 1000, byte afakulcs = 27, string vonalkod = null, bool egyedi = false) =>
        Get<ICikkDataprovider>().Save(Ceg, new CikkDto { cikk_nev = nev, cikkszam = nev.ToUpperInvariant(), megyseg = "db", afakulcs = afakulcs, kiskerar = kiskerar, vonalkod = vonalkod, egyedi = egyedi, aktiv = true });

    /// <summary>A new document as BizonylatModifyViewModel fills it: partner data, dates, lines in warehouse 1.</summary>
    public BizonylatDto Bizonylat(string biztipus, int partnerId, int? fizetesimod, params (int cikk, decimal mennyiseg, decimal ar, byte afa)[] lines)
    {
        var partner = Get<IPartnerDataprovider>().GetPartnerById(Ceg, partnerId);
        var biz = new BizonylatDto();
        var fej = biz.bizfej;
        (fej.biztipus, fej.kelt, fej.teljdatum, fej.fizhat, fej.fizetesimod_id) = (biztipus, DateTime.Today, DateTime.Today, DateTime.Today, fizetesimod);
        (fej.partner_id, fej.partner_nev, fej.adoszam, fej.irsz, fej.varos, fej.utca) = (partner.partner_id, partner.partner_nev, partner.adoszam, partner.irsz, partner.varos, partner.utca);
        foreach (var (cikk, mennyiseg, ar, afa) in lines)
            biz.biztet.Add(new t_biztet { cikk_id = cikk, megnevezes = "Cikk " + cikk, megyseg = "db", raktar_id = 1, mennyiseg = mennyiseg, egysegar = ar, eladar = ar, afakulcs = afa });
        return biz;
    }

    /// <summary>Saves through BizonylatManager.Save and fails the test on any error.</summary>
    public int Save(BizonylatDto biz)
    {
        var result = Get<IBizonylatManager>().Save(Ceg, biz);
        Assert.True(result.Success, string.Join("; ", result.Errors));
        return result.Id;
    }

    public t_bizfej Fej(int id) => Db(c => c.t_bizfej.AsNoTracking().Single(b => b.bizfej_id == id));

    public decimal Keszlet(int cikk) => Db(c => c.t_keszlet.Where(k => k.cikk_id == cikk && k.raktar_id == 1).Select(k => k.mennyiseg).ToList().Sum());

    public void Dispose()
    {
        _scopes.ForEach(s => s.Dispose());
        Provider.Dispose();
        _connection.Dispose();
    }
}
