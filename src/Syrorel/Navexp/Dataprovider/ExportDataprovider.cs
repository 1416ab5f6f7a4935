using Microsoft.EntityFrameworkCore;
using Zenrira.Data.Model;

namespace Syrorel.Navexp.Dataprovider
{
    public class ExportDataprovider : IExportDataprovider
    {
        private readonly SyrorelContext _context;

        public ExportDataprovider(SyrorelContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The company's final invoices with kelt in the date range when DateFilterActiv, else with
        /// a number between StartSzlaSzam and EndSzlaSzam, in number order. The address comes from
        /// the partner's NAV address parts.
        /// </summary>
        public List<bizonylat_fej> GetSzamlak(screen_filter filter)
        {
            var q = _context.t_bizfej.AsNoTracking()
                .Where(b => b.ceg_id == filter.ceg_id && !b.draft && (b.biztipus == "KISZLA" || b.biztipus == "KISZ2SZLA"));
            if (filter.DateFilterActiv)
            {
                q = q.Where(b => b.kelt >= filter.StartDate.Date && b.kelt < filter.EndDate.Date.AddDays(1));
            }
            else
            {
                // Numbers are not zero-padded (SZ-9, SZ-10): a shorter number is a smaller one. A
                // blank start or end leaves that side open.
                string start = filter.StartSzlaSzam?.Trim() ?? "", end = filter.EndSzlaSzam?.Trim() ?? "";
                q = q.Where(b => (b.bizszam.Length > start.Length || b.bizszam.Length == start.Length && string.Compare(b.bizszam, start) >= 0)
                    && (end == "" || b.bizszam.Length < end.Length || b.bizszam.Length == end.Length && string.Compare(b.bizszam, end) <= 0));
            }

            var rows = q.Join(_context.t_partner.IgnoreQueryFilters(), b => b.partner_id, p => p.partner_id, (b, p) => new { b, p })
                .OrderBy(r => r.b.bizszam.Length).ThenBy(r => r.b.bizszam)
                .ToList();
            var fizmodok = _context.t_fizetesimod.AsNoTracking().Where(f => f.ceg_id == filter.ceg_id).ToList();

            return rows.Select(r => new bizonylat_fej(r.b.bizfej_id, r.b.kelt, r.b.teljdatum ?? r.b.kelt, r.b.fizhat ?? r.b.kelt, r.b.bizszam,
                    r.p.partner_id, r.b.partner_nev, r.b.adoszam, r.p.nav_irsz, r.p.nav_telepules, r.p.nav_kozterulet_neve, r.p.nav_kozterulet_jellege,
                    r.p.nav_hazszam, r.p.nav_kerulet, r.p.nav_lepcsohaz, r.p.nav_epulet, r.p.nav_szint, r.p.nav_ajto,
                    r.b.nettoertek, r.b.afaertek, r.b.bruttoertek, fizmodok.FirstOrDefault(f => f.fizetesimod_id == r.b.fizetesimod_id)))
                .ToList();
        }

        public List<bizonylat_tetel> GetTetelek(List<int> bizfejIds)
        {
            return _context.t_biztet.AsNoTracking()
                .Where(t => bizfejIds.Contains(t.bizfej_id))
                .OrderBy(t => t.biztet_id)
                .ToList()
                .Select(t => new bizonylat_tetel(t.biztet_id, t.megnevezes, t.bizfej_id, t.mennyiseg, t.eladar, t.megyseg, t.afakulcs, t.nettoertek, t.afaertek, t.bruttoertek))
                .ToList();
        }
    }
}
