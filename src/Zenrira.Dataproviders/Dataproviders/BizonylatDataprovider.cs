/*
 * Reads and updates document headers (t_bizfej) and their lines (t_biztet) through an EF Core
 * context, scoping header queries by company id. Read methods use AsNoTracking, so the returned
 * entities are detached and editing them changes nothing in the database. The list methods build
 * an IQueryable one optional filter at a time and end with an AutoMapper ProjectTo, so the
 * filtering, ordering, Take and column selection all run as one database query. The write methods
 * load a tracked entity, change fields and call SaveChanges; when the header is not found they
 * return without saving.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using Zenrira.Bll.Dto;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders;

public class BizonylatDataprovider : BaseDataprovider, IBizonylatDataprovider
{
    private readonly SyrorelContext _context;

    public BizonylatDataprovider(SyrorelContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Matches on both id and company, so an id that belongs to another company gives null.
    /// </summary>
    public t_bizfej? Get(int cegid, int id)
    {
        return _context.t_bizfej.AsNoTracking().FirstOrDefault(p => p.bizfej_id == id && p.ceg_id == cegid);
    }

    public List<BizonylatListDto> List(int cegid, BizonylatSearchParam param)
    {
        // The projection config is built anew on every call; ProjectTo turns it into the SELECT
        // list instead of loading whole entities.
        var cfg = new MapperConfiguration(cfg => cfg.CreateProjection<t_bizfej, BizonylatListDto>());

        var q = _context.t_bizfej.AsNoTracking().Where(p => p.ceg_id == cegid);

        if (!string.IsNullOrWhiteSpace(param.searchtext))
        {
            q = q.Where(o => o.partner_nev.Contains(param.searchtext)
                                   || o.bizszam.Contains(param.searchtext)
                                   || o.adoszam.Contains(param.searchtext));
        }

        if (param.fizetesimod_tipus != null)
        {
            q = q.Where(b => b.fizetesimod_tipus == param.fizetesimod_tipus);
        }

        // DateTime.MinValue counts as no lower bound, the same as null; otherwise the bound is
        // inclusive.
        if (param.datum1 != null && param.datum1 > DateTime.MinValue)
        {
            q = q.Where(b => b.kelt >= param.datum1.Value);
        }

        if (param.datum2 != null && param.datum2 > DateTime.MinValue)
        {
            // Adding one day and comparing with a strict less-than includes the whole datum2 day:
            // for a datum2 at midnight, any kelt before the next midnight is kept, whatever its
            // time of day.
            q = q.Where(b => b.kelt < param.datum2.Value.AddDays(1));
        }

        // RegebbiBizonylatokViewModel passes 0 when no partner is chosen.
        if (param.partnerid > 0)
        {
            q = q.Where(b => b.partner_id == param.partnerid);
        }

        if (!string.IsNullOrEmpty(param.biztipus))
        {
            q = q.Where(b => b.biztipus == param.biztipus);
        }

        // Ordering comes before Take so that the cap keeps the newest rows; bizfej_id breaks ties
        // between headers with the same kelt.
        q = q.OrderByDescending(c => c.kelt).ThenByDescending(c => c.bizfej_id);
        if (!param.showall)
        {
            q = q.Take(1000);
        }
        return q.ProjectTo<BizonylatListDto>(cfg).ToList();
    }

    public List<BizonylatListDto> ListKapcsolhatoSzallito(int cegid, int partnerid, string searchText = "")
    {
        var cfg = new MapperConfiguration(cfg => cfg.CreateProjection<t_bizfej, BizonylatListDto>());
        // Only KISZALL headers with no kapcsbizfej_id set are returned; there is no row cap here.
        var q = _context.t_bizfej.AsNoTracking().Where(p => p.ceg_id == cegid && p.biztipus == "KISZALL" && p.kapcsbizfej_id == null);
        if (partnerid > 0)
        {
            q = q.Where(p => p.partner_id == partnerid);
        }

        if (!string.IsNullOrWhiteSpace(searchText))
        {
            q = q.Where(b => b.partner_nev.Contains(searchText) || b.bizszam.Contains(searchText));
        }

        // Sorting by teljdatum happens after projection, on the DTO field.
        return q.ProjectTo<BizonylatListDto>(cfg).OrderByDescending(p => p.teljdatum).ToList();
    }

    /// <summary>
    /// Filters by header id only, with no company check; GetEgyediTetelek below works the same way.
    /// </summary>
    public List<t_biztet> GetTetelek(int bizfejid)
    {
        return _context.t_biztet.AsNoTracking().Where(p => p.bizfej_id == bizfejid).ToList();
    }
    public List<t_biztetegyedi> GetEgyediTetelek(int bizfejid)
    {
        return _context.t_biztetegyedi.AsNoTracking().Where(p => p.bizfej_id == bizfejid).ToList();    }

    public KapcsolodoBizonylatInformacio GetBizonylatTetelekByIDs(int cegid, List<int> bizfejid)
    {
        var result = new KapcsolodoBizonylatInformacio();
        // The lines are selected by header id only, while the document numbers also require the
        // company id and are read without AsNoTracking.
        result.tetelek = _context.t_biztet.AsNoTracking().Where(p => bizfejid.Contains(p.bizfej_id)).ToList();
        result.bizonylatszamok =
            _context.t_bizfej.Where(o => o.ceg_id == cegid && bizfejid.Contains(o.bizfej_id)).Select(o => o.bizszam).ToList();
        return result;
    }

    public List<BizonylatListDto> ListUtalasos(int cegid, BizonylatSearchParam param)
    {
        var cfg = new MapperConfiguration(cfg => cfg.CreateProjection<t_bizfej, BizonylatListDto>());

        // The base filter keeps only KISZLA and KISZ2SZLA headers paid by transfer.
        var q = _context.t_bizfej.AsNoTracking().Where(p => p.ceg_id == cegid
                                                            && p.fizetesimod_tipus == FizetesimodTipus.Atutalasos
                                                            && (p.biztipus == "KISZLA" || p.biztipus == "KISZ2SZLA"));

        if (!string.IsNullOrWhiteSpace(param.searchtext))
        {
            q = q.Where(o => o.partner_nev.Contains(param.searchtext)
                                   || o.bizszam.Contains(param.searchtext)
                                   || o.adoszam.Contains(param.searchtext));
        }

        if (param.fizetesimod_id != null && param.fizetesimod_id > 0)
        {
            q = q.Where(b => b.fizetesimod_id == param.fizetesimod_id);
        }

        if (param.csakalajertakat)
        {
            // Overdue means the due date is before today and the settled amount differs from the
            // amount payable.
            q = q.Where(b => b.fizhat < DateTime.Today && b.kiegyenlitve != b.fizetendo);
        }

        if (param.datum1 != null && param.datum1 > DateTime.MinValue)
        {
            q = q.Where(b => b.kelt >= param.datum1.Value);
        }

        if (param.datum2 != null && param.datum2 > DateTime.MinValue)
        {
            q = q.Where(b => b.kelt < param.datum2.Value.AddDays(1));
        }

        if (!param.showall)
        {
            // Without showall, settled headers are dropped and at most 100 rows are kept; this
            // Take runs before the OrderBy by fizhat below, so the due-date order applies only to
            // the rows already taken.
            q = q.Where(b => b.kiegyenlitve != b.fizetendo).Take(100);
        }

        return q.ProjectTo<BizonylatListDto>(cfg).OrderBy(p => p.fizhat).ToList();
    }

    /// <summary>
    /// Links the original to its reversal, so a second storno of the original is refused.
    /// </summary>
    public void SetStornoData(int cegid, int prevbizfejid, int bizfejid, string bizszam)
    {
        // Loaded with tracking so that SaveChanges writes the two field changes.
        var fej = _context.t_bizfej.FirstOrDefault(p => p.ceg_id == cegid && p.bizfej_id == prevbizfejid);
        if (fej is null)
        {
            return;
        }
        fej.stnextbizfej_id = bizfejid;
        fej.stnextbizszam = bizszam;
        _context.SaveChanges();
    }

    /// <summary>
    /// Records the settled amount; kiegydatum is the settlement date, null while only part is paid.
    /// </summary>
    public void Kiegyenlit(int cegid, int bizfejid, decimal ertek, DateTime? kiegydatum)
    {
        var fej = _context.t_bizfej.FirstOrDefault(p => p.ceg_id == cegid && p.bizfej_id == bizfejid);
        if (fej is null)
        {
            return;
        }
        // ertek replaces the stored amount rather than adding to it, so callers pass the running
        // total.
        fej.kiegyenlitve = ertek;
        fej.kiegyen = kiegydatum;
        _context.SaveChanges();
    }

    /// <summary>
    /// Each line's price becomes its item's purchase price (beszar), the margin base of price
    /// maintenance.
    /// </summary>
    public void SetBeszerzesiArFromBizonylat(int cegid, int bizfejid)
    {
        // The lines are read untracked and only the items are tracked; each line costs one item
        // query, and one SaveChanges after the loop writes all changes together. Lines whose item
        // is not found in the company are skipped, and when an item appears on several lines, the
        // last line read sets its price.
        var tetelek = _context.t_biztet.AsNoTracking().Where(p => p.bizfej_id == bizfejid).ToList();
        foreach (var tetel in tetelek)
        {
            var cikk = _context.t_cikk.FirstOrDefault(c => c.ceg_id == cegid && c.cikk_id == tetel.cikk_id);
            if (cikk != null)
            {
                cikk.beszar = tetel.eladar;
            }
        }
        _context.SaveChanges();
    }

    public List<BiztetForArazasDto> GetLast10BeszerzesForArazas(int cegid, int cikkid)
    {
        var cfg = new MapperConfiguration(cfg => cfg.CreateProjection<t_biztet, BiztetForArazasDto>());
        // Lines are joined to their headers to filter by company and by the BESZALL and BESZLA
        // types. They are ordered by header kelt, newest first, and the first 10 are kept before
        // projection.
        return _context.t_biztet
            .Join(_context.t_bizfej, bt => bt.bizfej_id, bf => bf.bizfej_id, (bt, bf) => new { bt, bf })
            .Where(h => h.bt.cikk_id == cikkid && h.bf.ceg_id == cegid && (h.bf.biztipus == "BESZALL" || h.bf.biztipus == "BESZLA"))
            .OrderByDescending(h => h.bf.kelt)
            .Select(h => h.bt)
            .Take(10)
            .ProjectTo<BiztetForArazasDto>(cfg)
            .ToList();
    }
}
