/*
 * Reads t_keszlet and t_keszletegyedi rows through the injected SyrorelContext. The single-row
 * getters never return null. When no row matches, they build an unsaved entity that holds only the
 * requested keys, so callers can read or fill in mennyiseg without a null check. The cegid
 * overload joins t_keszlet with t_cikk and copies each joined row into a KeszletDto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dataproviders;

namespace Zenrira.Dataproviders.Dataproviders
{
    public class KeszletDataprovider : BaseDataprovider, IKeszletDataprovider
    {
        private readonly SyrorelContext _context;

        public KeszletDataprovider(SyrorelContext context)
        {
            _context = context;
        }

        public t_keszlet Get(int cikkid, int raktar)
        {
            // AsNoTracking returns a detached row, so changing it and calling SaveChanges on this
            // context writes nothing unless the row is attached again.
            var keszlet = _context.t_keszlet.AsNoTracking().FirstOrDefault(p => p.cikk_id == cikkid 
            && p.raktar_id == raktar);
            if (keszlet == null)
            {
                // The fallback object is never added to the context and carries only the two keys;
                // unlike the GetEgyedi fallback, mennyiseg is not set here.
                return new t_keszlet { raktar_id = raktar, cikk_id = cikkid };
            }
            return keszlet;
        }
        public t_keszlet Get(int cegid , int cikkid, int raktar)
        {
            throw new System.NotSupportedException();
        }

        public IEnumerable<KeszletDto> Get(int cegid)
        {
            // Not executed here: this IQueryable is nested into the filter below, so EF Core
            // translates it into a subquery of the same SQL statement.
            var cikkek = _context.t_cikk.Where(c => c.ceg_id == cegid);

            List<KeszletDto> data = new List<KeszletDto>();
            // Joins each t_keszlet row to its t_cikk by cikk_id and keeps rows whose cikk belongs
            // to cegid, and ToList runs the query once. A cikk with rows under two raktar values
            // gives two KeszletDto entries with the same cikk_id, not one summed entry.
            var result = _context.t_keszlet
                .Join(
                    _context.t_cikk,
                    k => k.cikk_id,
                    ci => ci.cikk_id,
                    (ke, cik) => new { ke.mennyiseg, ke.cikk_id, cik.cikk_nev }
                )
                .Where(p => cikkek.Any(ci => ci.cikk_id == p.cikk_id))
                .ToList();

            foreach (var item in result)
            {
                data.Add(new KeszletDto {
                    cikk_id = item.cikk_id,
                    mennyiseg = item.mennyiseg, 
                    cikk_nev = item.cikk_nev 
                });
            }
            return data;
        }

        public t_keszletegyedi GetEgyedi(int cikkid, int raktar, string gyariszam)
        {
            var keszletegyedi = _context.t_keszletegyedi.AsNoTracking().FirstOrDefault(p => p.cikk_id == cikkid 
            && p.raktar_id == raktar && p.gyariszam==gyariszam);
            if (keszletegyedi == null)
            {
                // The fallback mirrors Get but also sets mennyiseg to 0; gyariszam must match by
                // equality together with cikkid and raktar.
                return new t_keszletegyedi { raktar_id = raktar, cikk_id = cikkid, gyariszam = gyariszam, mennyiseg = 0 };
            }
            return keszletegyedi;
        }
        public IEnumerable<t_keszletegyedi> GetEgyedi(int cikkid)
        {
            // Returns a deferred query that runs each time it is enumerated, so it must be
            // consumed while the context is still alive.
            return _context.t_keszletegyedi.AsNoTracking().Where(p => p.cikk_id == cikkid );
        }
    }
}
